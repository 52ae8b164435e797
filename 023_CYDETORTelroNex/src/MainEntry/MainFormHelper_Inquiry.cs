/*
 * Collects the main form's menu entry points for printing listings, running inquiries, system
 * tools and some maintenance screens. Most methods follow one pattern. They test a permission key
 * with CanAccess, sometimes also require myIsStockNetworkUserType or myIsAccountNetworkUserType,
 * and then pass the target form's assembly-qualified type name to LaunchAppForm. Backup, restore
 * and company profile instead build their form here and show it modally, and POSFrontEnd starts an
 * external executable. Shared state comes from the class fields myDBSetting, myUserAuthentication
 * and the two user-type flags.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Application;
using System.Windows.Forms;
using System.Diagnostics;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.GSTProcessor;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.GeneralMaint.Area;
using CYDETOR.TelroNex.GeneralMaint.DebtorType;
using CYDETOR.TelroNex.GeneralMaint.CreditorType;
using CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionListing;
using CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionDetailListing;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage;
using CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial;
using CYDETOR.TelroNex.Stock.CheckItemPackageDetail;
using CYDETOR.TelroNex.GeneralMaint.UsersMaintenance;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.GL.Budget;
using CYDETOR.TelroNex.GL.YearToDate;
using CYDETOR.TelroNex.ARAP.OutstandingAPDeposit;
using CYDETOR.TelroNex.GL.StockValueMaint;
using CYDETOR.TelroNex.GL.BankBook2;
using CYDETOR.TelroNex.GeneralMaint.CompanyProfile;
using CYDETOR.TelroNex.GL.AccType;
using CYDETOR.TelroNex.GeneralMaint.Footer;
using CYDETOR.TelroNex.Stock.ItemGroup;
using CYDETOR.TelroNex.Stock.ItemType;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : CYDETOR.Application.ISimpleThreadFormLauncher
    {

        #region Print Listing...

        #region Print General Maint Listing
        /// <summary>
        /// Opens the area print-search form only when the GM_AREA_REPORT_OPEN check passes. Unlike
        /// many later print methods, it does not read either network user-type flag.
        /// </summary>
        public void PrintArea()
        {
            // When CanAccess returns false, the method simply ends, so this method itself shows
            // the user nothing.
            if (!CanAccess("GM_AREA_REPORT_OPEN"))
                return;

            // The form is named by its type rather than created here, so building and showing it
            // is left to LaunchAppForm. Because typeof is resolved at compile time, renaming or
            // moving the form class is caught by the compiler instead of failing at launch.
            this.LaunchAppForm(typeof(FormAreaPrintSearch).AssemblyQualifiedName);
        }

        /// <summary>
        /// Uses the same gate-then-launch sequence as PrintArea, keyed on
        /// GM_DEBTORTYPE_REPORT_OPEN.
        /// </summary>
        public void PrintDebtorType()
        {
            if (!CanAccess("GM_DEBTORTYPE_REPORT_OPEN"))
                return;

            this.LaunchAppForm(typeof(FormDebtorTypePrintSearch).AssemblyQualifiedName);
        }

        /// <summary>
        /// Uses the same sequence for the creditor type print search, keyed on
        /// GM_CREDITORTYPE_REPORT_OPEN.
        /// </summary>
        public void PrintCreditorType()
        {
            if (!CanAccess("GM_CREDITORTYPE_REPORT_OPEN"))
                return;

            this.LaunchAppForm(typeof(FormCreditorTypePrintSearch).AssemblyQualifiedName);
        }


        /// <summary>
        /// The member listing adds a second gate: besides passing the permission key, the user must
        /// have the stock network user-type flag set to true.
        /// </summary>
        public void PrintMember()
        {
            if (!CanAccess("GM_MEMBER_REPORT_OPEN"))
                return;

            // This flag is read only after CanAccess has passed, so CanAccess is still called for
            // users the flag would reject. Swapping the two checks would skip that call for them.
            if (!myIsStockNetworkUserType)
                return;

            // Runs only when both checks above have passed.
            this.LaunchAppForm(typeof(FormMemberListingReport).AssemblyQualifiedName);
        }
        #endregion

        #region Print GL Listing
        /// <summary>
        /// The GL listing launchers here have no CanAccess call and no user-type check, so nothing
        /// in this method limits who can open the cash book listing.
        /// </summary>
        public void PrintCashTransactionListing()
        {
            this.LaunchAppForm(typeof(FormCashBookPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Like the cash book listing, this launches directly with no gate in this method.
        /// </summary>
        public void PrintJournalVoucherListing()
        {
            this.LaunchAppForm(typeof(FormJournalEntryPrintListing).AssemblyQualifiedName);
        }

        #endregion

        #region Print ARAP Listing
        /// <summary>
        /// The ARAP listing launchers, from here through PrintAPDepositListing, also skip
        /// permission and user-type checks and go straight to LaunchAppForm.
        /// </summary>
        public void PrintDebtorListing()
        {
            this.LaunchAppForm(typeof(FormDebtorPrintListing).AssemblyQualifiedName);
        }

        public void PrintARInvoiceListing()
        {
            this.LaunchAppForm(typeof(FormARInvoicePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// This method is declared private, so unlike most of its neighbours it can only be called
        /// from inside MainFormHelper.
        /// </summary>
        private void PrintARPaymentListing()
        {
            this.LaunchAppForm(typeof(FormARPaymentPrintListing).AssemblyQualifiedName);
        }

        public void PrintARRefundListing()
        {
            this.LaunchAppForm(typeof(FormARRefundPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Also private, like PrintARPaymentListing, so only members of this class can reach the AR
        /// credit note listing.
        /// </summary>
        private void PrintARCNListing()
        {
            this.LaunchAppForm(typeof(FormARCNPrintListing).AssemblyQualifiedName);
        }

        public void PrintARDNListing()
        {
            this.LaunchAppForm(typeof(FormARDNPrintListing).AssemblyQualifiedName);
        }

        public void PrintARAPContraListing()
        {
            this.LaunchAppForm(typeof(FormARAPContraPrintListing).AssemblyQualifiedName);
        }

        public void PrintARDepositListing()
        {
            this.LaunchAppForm(typeof(FormARDepositPrintListing).AssemblyQualifiedName);
        }

        public void PrintCreditorListing()
        {
            this.LaunchAppForm(typeof(FormCreditorPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPInvoiceListing()
        {
            this.LaunchAppForm(typeof(FormAPInvoicePrintListing).AssemblyQualifiedName);
        }

        public void PrintAPPaymentListing()
        {
            this.LaunchAppForm(typeof(FormAPPaymentPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPRefundListing()
        {
            this.LaunchAppForm(typeof(FormAPRefundPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPCNListing()
        {
            this.LaunchAppForm(typeof(FormAPCNPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPDNListing()
        {
            this.LaunchAppForm(typeof(FormAPDNPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPDepositListing()
        {
            this.LaunchAppForm(typeof(FormAPDepositPrintListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Stock Listing
        /// <summary>
        /// The stock and GST listing launchers also have no gate in this method.
        /// </summary>
        public void PrintItemPackageListing()
        {
            this.LaunchAppForm(typeof(FormItemPackagePrintListing).AssemblyQualifiedName);
        }

        public void PrintGSTCapitalGoodsListing()
        {
            this.LaunchAppForm(typeof(FormGSTCapitalGoodsPrintListing).AssemblyQualifiedName);
        }
        #endregion

        //Tools
        #region POS Front End
        public void POSFrontEnd()
        {
            // Returns at once if POSHelper.IsPOSPlugInsInstalled returns false, before any file
            // path is built or checked.
            if (!POSHelper.IsPOSPlugInsInstalled())
                return;

            // Starts from the Program Files folder as the running process sees it. For a 32-bit
            // process on 64-bit Windows this is the x86 folder; for a 64-bit process it is the
            // native one.
            string filePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Path.Combine appends the relative executable path. For example, a folder of
            // C:\Program Files gives C:\Program Files\TelroNex\POS\TelroNex POS.exe.
            filePath = Path.Combine(filePath, @"TelroNex\POS\TelroNex POS.exe");
            // If no file exists at the combined path, the fixed x86 location is used as it stands,
            // with no second existence check.
            if (!File.Exists(filePath))
                filePath = @"C:\Program Files (x86)\TelroNex\POS\TelroNex POS.exe";

            // Process.Start can throw, for example when the file is not found. The empty catch
            // absorbs any exception, so a launch that fails returns quietly with no message to the
            // user.
            try
            {
                // Starting by file path launches the executable as its own process and returns
                // without waiting for it to exit.
                Process.Start(filePath);
            }
            catch { }
        }
        #endregion

        #region Print Sales Listing

        #region Print Sales - Quotation Listing
        /// <summary>
        /// For the sales quotation listing, the order is the permission key, then the stock network
        /// flag, then the launch. The four quotation methods differ only in key suffix and target
        /// form: LISTING, DTLLIST, OUTLIST and OUTDTL pair with the plain, detail, outstanding and
        /// outstanding-detail print forms.
        /// </summary>
        public void PrintQTListing()
        {
            if (!CanAccess("INV_SALES_QT_LISTING_REPORT_OPEN"))
                return;

            // Sales document listings from quotation through consignment all require this flag
            // after the permission check. Returning here is as silent as returning after
            // CanAccess.
            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormQuotationPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the DTLLIST key with the quotation detail listing form.
        /// </summary>
        public void PrintQTDetailListing()
        {
            if (!CanAccess("INV_SALES_QT_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormQuotationPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the OUTLIST key with the outstanding quotation listing form.
        /// </summary>
        public void PrintOutstandingQT()
        {
            if (!CanAccess("INV_SALES_QT_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormQuotationPrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the OUTDTL key with the outstanding quotation detail form.
        /// </summary>
        public void PrintOutstandingQTDetail()
        {
            if (!CanAccess("INV_SALES_QT_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormQuotationPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion
        
        #region Print Sales - Sales Order Listing

        /// <summary>
        /// The sales order listings follow the quotation layout with SO in the key. Each key is a
        /// literal string, so a mistyped key is not caught by the compiler and only shows up when
        /// CanAccess evaluates it.
        /// </summary>
        public void PrintSOListing()
        {
            if (!CanAccess("INV_SALES_SO_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSalesOrderPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the SO DTLLIST key with the sales order detail listing form.
        /// </summary>
        public void PrintSODetailListing()
        {
            if (!CanAccess("INV_SALES_SO_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSalesOrderPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the SO OUTLIST key with the outstanding sales order listing form.
        /// </summary>
        public void PrintOutstandingSO()
        {
            if (!CanAccess("INV_SALES_SO_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSalesOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the SO OUTDTL key with the outstanding sales order detail form.
        /// </summary>
        public void PrintOutstandingSODetail()
        {
            if (!CanAccess("INV_SALES_SO_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSalesOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Delivery Order Listing
        /// <summary>
        /// Delivery orders repeat the four-variant layout, with DO in the keys.
        /// </summary>
        public void PrintDOListing()
        {
            if (!CanAccess("INV_SALES_DO_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryOrderPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the DO DTLLIST key with the delivery order detail listing form.
        /// </summary>
        public void PrintDODetailListing()
        {
            if (!CanAccess("INV_SALES_DO_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryOrderPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the DO OUTLIST key with the outstanding delivery order listing form.
        /// </summary>
        public void PrintOutstandingDO()
        {
            if (!CanAccess("INV_SALES_DO_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the DO OUTDTL key with the outstanding delivery order detail form.
        /// </summary>
        public void PrintOutstandingDODetail()
        {
            if (!CanAccess("INV_SALES_DO_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Invoice Listing
        /// <summary>
        /// Invoices have only listing and detail-listing entries. The same applies to the cash
        /// sale, credit note, debit note, delivery return, cancel SO and consignment groups that
        /// follow; none has outstanding variants here.
        /// </summary>
        public void PrintIVListing()
        {
            if (!CanAccess("INV_SALES_IV_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormInvoicePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for invoices, keyed on INV_SALES_IV_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintIVDetailListing()
        {
            if (!CanAccess("INV_SALES_IV_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormInvoicePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Cash Sale Listing
        /// <summary>
        /// Cash sale listings use CS in both method names and keys, under the same two gates.
        /// </summary>
        public void PrintCSListing()
        {
            if (!CanAccess("INV_SALES_CS_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCashSalePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for cash sales, keyed on INV_SALES_CS_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintCSDetailListing()
        {
            if (!CanAccess("INV_SALES_CS_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCashSalePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Credit Note Listing
        /// <summary>
        /// Credit note listings use CN in the key, under the same two gates.
        /// </summary>
        public void PrintCNListing()
        {
            if (!CanAccess("INV_SALES_CN_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCreditNotePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for credit notes, keyed on INV_SALES_CN_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintCNDetailListing()
        {
            if (!CanAccess("INV_SALES_CN_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCreditNotePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Debit Note Listing
        /// <summary>
        /// Debit note listings use DN in the key, under the same two gates.
        /// </summary>
        public void PrintDNListing()
        {
            if (!CanAccess("INV_SALES_DN_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDebitNotePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for debit notes, keyed on INV_SALES_DN_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintDNDetailListing()
        {
            if (!CanAccess("INV_SALES_DN_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDebitNotePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Delivery Return Listing
        /// <summary>
        /// Delivery return listings use DR in the key, under the same two gates.
        /// </summary>
        public void PrintDRListing()
        {
            if (!CanAccess("INV_SALES_DR_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryReturnPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for delivery returns, keyed on INV_SALES_DR_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintDRDetailListing()
        {
            if (!CanAccess("INV_SALES_DR_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormDeliveryReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Cancel SO
        /// <summary>
        /// Cancel SO listings use XS in both method names and permission keys, while the form types
        /// are named CancelSO.
        /// </summary>
        public void PrintXSListing()
        {
            if (!CanAccess("INV_SALES_XS_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCancelSOPrintListing).AssemblyQualifiedName);
        }
        /// <summary>
        /// Detail variant for cancel SO, keyed on INV_SALES_XS_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintXSDetailListing()
        {
            if (!CanAccess("INV_SALES_XS_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCancelSOPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Consignment Listing
        /// <summary>
        /// Sales consignment keys use CSGN; the purchase-side supplier consignment methods further
        /// down reuse this segment under the INV_PURCHASE_ prefix.
        /// </summary>
        public void PrintConsignmentListing()
        {
            if (!CanAccess("INV_SALES_CSGN_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormConsignmentPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for consignment, keyed on INV_SALES_CSGN_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintConsignmentDetailListing()
        {
            if (!CanAccess("INV_SALES_CSGN_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormConsignmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Bonus Point Redemption Listing
        /// <summary>
        /// The bonus point redemption and adjustment listings have neither a permission check nor
        /// the stock network flag here, unlike the sales document listings around them.
        /// </summary>
        public void PrintBonusPointRedemptionListing()
        {
            this.LaunchAppForm(typeof(FormBonusPointRedemptionPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Launches the redemption detail listing form with no gate in this method.
        /// </summary>
        public void PrintBonusPointRedemptionDetailListing()
        {
            this.LaunchAppForm(typeof(FormBonusPointRedemptionPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Sales - Bonus Point Adjustment Listing
        /// <summary>
        /// The bonus point adjustment listings are also launched without any CanAccess or user-type
        /// check.
        /// </summary>
        public void PrintBonusPointAdjustmentListing()
        {
            this.LaunchAppForm(typeof(FormBonusPointAdjustmentPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Launches the adjustment detail listing form with no gate in this method.
        /// </summary>
        public void PrintBonusPointAdjustmentDetailListing()
        {
            this.LaunchAppForm(typeof(FormBonusPointAdjustmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion


        #endregion

        #region Print Purchase Listing

        #region Print Purchase - Request Quotation Listing
        /// <summary>
        /// The purchase listings mirror the sales layout with the INV_PURCHASE_ prefix. Request
        /// quotation, purchase order and goods received note each have four variants, and every one
        /// is gated by the permission key and then the stock network flag.
        /// </summary>
        public void PrintRQListing()
        {
            if (!CanAccess("INV_PURCHASE_RQ_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormRequestQuotationPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the RQ DTLLIST key with the request quotation detail listing form.
        /// </summary>
        public void PrintRQDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_RQ_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormRequestQuotationPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the RQ OUTLIST key with the outstanding request quotation listing form.
        /// </summary>
        public void PrintOutstandingRQ()
        {
            if (!CanAccess("INV_PURCHASE_RQ_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormRequestQuotationPrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the RQ OUTDTL key with the outstanding request quotation detail form.
        /// </summary>
        public void PrintOutstandingRQDetail()
        {
            if (!CanAccess("INV_PURCHASE_RQ_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormRequestQuotationPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Purchase Order Listing
        /// <summary>
        /// Purchase orders repeat the four-variant layout, with PO in the keys.
        /// </summary>
        public void PrintPOListing()
        {
            if (!CanAccess("INV_PURCHASE_PO_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseOrderPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the PO DTLLIST key with the purchase order detail listing form.
        /// </summary>
        public void PrintPODetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PO_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseOrderPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the PO OUTLIST key with the outstanding purchase order listing form.
        /// </summary>
        public void PrintOutstandingPO()
        {
            if (!CanAccess("INV_PURCHASE_PO_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the PO OUTDTL key with the outstanding purchase order detail form.
        /// </summary>
        public void PrintOutstandingPODetail()
        {
            if (!CanAccess("INV_PURCHASE_PO_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Goods Received Note Listing
        /// <summary>
        /// Goods received notes use GR in their keys and complete the last four-variant purchase
        /// group.
        /// </summary>
        public void PrintGRListing()
        {
            if (!CanAccess("INV_PURCHASE_GR_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReceivedNotePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the GR DTLLIST key with the goods received note detail listing form.
        /// </summary>
        public void PrintGRDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_GR_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReceivedNotePrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the GR OUTLIST key with the outstanding goods received note listing form.
        /// </summary>
        public void PrintOutstandingGR()
        {
            if (!CanAccess("INV_PURCHASE_GR_OUTLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReceivedNotePrintOutstandingListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Pairs the GR OUTDTL key with the outstanding goods received note detail form.
        /// </summary>
        public void PrintOutstandingGRDetail()
        {
            if (!CanAccess("INV_PURCHASE_GR_OUTDTL_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReceivedNotePrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Purchase Invoice Listing
        /// <summary>
        /// From purchase invoice onward, each purchase document has only listing and detail-listing
        /// entries.
        /// </summary>
        public void PrintPIListing()
        {
            if (!CanAccess("INV_PURCHASE_PI_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseInvoicePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for purchase invoices, keyed on INV_PURCHASE_PI_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintPIDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PI_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseInvoicePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Cash Purchase Listing
        /// <summary>
        /// Cash purchase listings use CP in the key, under the same two gates.
        /// </summary>
        public void PrintCPListing()
        {
            if (!CanAccess("INV_PURCHASE_CP_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCashPurchasePrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for cash purchases, keyed on INV_PURCHASE_CP_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintCPDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_CP_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCashPurchasePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Purchase Return Listing
        /// <summary>
        /// Purchase return listings use PR in the key, under the same two gates.
        /// </summary>
        public void PrintPRListing()
        {
            if (!CanAccess("INV_PURCHASE_PR_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseReturnPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for purchase returns, keyed on INV_PURCHASE_PR_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintPRDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PR_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormPurchaseReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Goods Return Listing
        /// <summary>
        /// Goods return listings use GT in the key, which keeps them apart from the GR goods
        /// received note keys above.
        /// </summary>
        public void PrintGTListing()
        {
            if (!CanAccess("INV_PURCHASE_GT_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReturnPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for goods returns, keyed on INV_PURCHASE_GT_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintGTDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_GT_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormGoodsReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region Print Purchase - Cancel PO
        /// <summary>
        /// Cancel PO listings use XP in names and keys, matching the XS naming on the sales side.
        /// </summary>
        public void PrintXPListing()
        {
            if (!CanAccess("INV_PURCHASE_XP_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCancelPOPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for cancel PO, keyed on INV_PURCHASE_XP_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintXPDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_XP_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormCancelPOPrintDetailListing).AssemblyQualifiedName);
        }

        #endregion

        #region Print Purchase - Supplier Consignment Listing
        /// <summary>
        /// Supplier consignment uses the CSGN segment under the purchase prefix, under the same two
        /// gates.
        /// </summary>
        public void PrintSupplierConsignmentListing()
        {
            if (!CanAccess("INV_PURCHASE_CSGN_LISTING_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSupplierConsignmentPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Detail variant for supplier consignment, keyed on INV_PURCHASE_CSGN_DTLLIST_REPORT_OPEN.
        /// </summary>
        public void PrintSupplierConsignmentDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_CSGN_DTLLIST_REPORT_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormSupplierConsignmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #endregion

        #endregion

        #region Manufacturing Inquiry

        /// <summary>
        /// Both gates are combined in one condition. Because || short-circuits, CanAccess is
        /// evaluated first and myIsStockNetworkUserType is read only when access is granted, which
        /// matches the order of the two-if form used in the listing methods.
        /// </summary>
        public void BOMMaterialUsageInquiry()
        {
            if (!CanAccess("INQ_BOM_USAGE_OPEN") || !myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(FormBOMMaterialUsage).AssemblyQualifiedName);
        }

        #region BOM Material Inquiry
        /// <summary>
        /// Uses the same combined gate as BOMMaterialUsageInquiry, keyed on INQ_BOM_MATERIAL_OPEN.
        /// </summary>
        public void CheckBOMMaterialInquiry()
        {
            if (!CanAccess("INQ_BOM_MATERIAL_OPEN") || !myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(FormCheckBOMMaterial).AssemblyQualifiedName);
        }
        #endregion
        #endregion

        #region Stock Inquiry

        #region Check Item Package Detail Inquiry
        /// <summary>
        /// The stock inquiry uses the same combined gate, keyed on INQ_ITEM_PKG_DETAIL_OPEN.
        /// </summary>
        public void CheckItemPackageDetailInquiry()
        {
            if (!CanAccess("INQ_ITEM_PKG_DETAIL_OPEN") || !myIsStockNetworkUserType)
                return;
            this.LaunchAppForm(typeof(FormCheckItemPackageDetail).AssemblyQualifiedName);
        }
        #endregion

        #endregion


        #region System

        #region Set Password
        /// <summary>
        /// Has no CanAccess gate; the only refusal comes from the ADMIN check below.
        /// </summary>
        public void SetPassword()
        {
            // Refuses only when both conditions hold: the login ID is exactly ADMIN, and the
            // module control for this database reports an accountant licence. String == is ordinal
            // and case-sensitive, so "admin" would not match. Because && short-circuits, the
            // ModuleControl lookup runs only for an ADMIN login.
            if (myUserAuthentication.LoginUserID == "ADMIN" && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).IsAccountantLicense)
            {
                // Shows the localized error and returns before FormSetPassword is reached.
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaint.GeneralMaintStringId.CannotSetPasswordForAccountantLicense));
                return;
            }
            // The user ID passed is the logged-in user's own, so this entry point offers no way to
            // choose another account.
            FormSetPassword.SetPassword(myDBSetting, myUserAuthentication.LoginUserID);
        }
        #endregion

        #region Backup
        /// <summary>
        /// Unlike the screens opened through LaunchAppForm, backup builds its form here and shows
        /// it modally, which blocks the caller until the dialog closes.
        /// </summary>
        public void Backup()
        {
            if (!CanAccess("TOOLS_BACKUP_OPEN"))
                return;

            // The backup form is given the active database description. When none is set, the user
            // sees a localized error and no form is created.
            if (DatabaseManagement.ActiveDatabaseInfo == null)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(MainEntryStringId.ActiveDatabaseInfoIsNotSet));
                return;
            }

            // The using block disposes the form once ShowDialog returns. This is needed because
            // WinForms does not dispose a form shown with ShowDialog when it closes.
            using (FormBackup form = new FormBackup(myDBSetting, DatabaseManagement.ActiveDatabaseInfo))
            {
                form.ShowDialog();
            }
        }
        #endregion

        #region Restore
        /// <summary>
        /// Restore checks only its permission key. It does not look at
        /// DatabaseManagement.ActiveDatabaseInfo, and its wizard receives only myDBSetting.
        /// </summary>
        public void Restore()
        {
            if (!this.CanAccess("TOOLS_RESTORE_OPEN"))
                return;

            // As with backup, the wizard runs modally and the using block disposes it after it
            // closes.
            using (FormRestoreWizard form = new FormRestoreWizard(myDBSetting))
            {
                form.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// The GL maintenance and analysis screens from here to BankBookAnalysis gate on the
        /// account network flag instead of the stock one.
        /// </summary>
        public void BudgetMaintenance()
        {
            if (!CanAccess("GL_BUDGET_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(Form_Budget).AssemblyQualifiedName);
        }

        /// <summary>
        /// The year-to-date balance screen uses the same permission-then-account-flag order, keyed
        /// on GL_YTD_OPEN.
        /// </summary>
        public void YTDBalanceMaintenance()
        {
            if (!CanAccess("GL_YTD_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormYearToDate).AssemblyQualifiedName);
        }

        /// <summary>
        /// Although its key is an AP report key, the outstanding AP deposit screen also requires
        /// the account network flag.
        /// </summary>
        public void OutstandingAPDeposit()
        {
            if (!CanAccess("AP_REPORT_OUTDEPOSIT_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormOutstandingAPDeposit).AssemblyQualifiedName);
        }

        /// <summary>
        /// The stock value maintenance screen is keyed on GL_STKVALUE_OPEN and, despite its stock
        /// subject, checks the account flag, not the stock flag.
        /// </summary>
        public void StockValueMaintenance()
        {
            if (!CanAccess("GL_STKVALUE_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormStockValueMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// The bank book analysis screen uses the same two gates and launches the
        /// FormBankBookManagerAnalysis2 form type.
        /// </summary>
        public void BankBookAnalysis()
        {
            if (!CanAccess("GL_BANKBOOK_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormBankBookManagerAnalysis2).AssemblyQualifiedName);
        }
        #endregion

        #region Company Profile Maintenance
        /// <summary>
        /// Company profile maintenance has only the permission gate and no user-type flag. Like
        /// backup and restore, it shows its form modally instead of going through LaunchAppForm.
        /// </summary>
        public void CompanyProfileMaintenance()
        {
            if (!CanAccess("GM_COMPANYPROFILE_OPEN"))
                return;	//No access

            // The form is disposed by the using block after ShowDialog returns, before the profile
            // is reloaded below.
            using (FormCompanyProfileMaintenance form = new FormCompanyProfileMaintenance(myDBSetting))
            {
                form.ShowDialog();
            }
            // This step runs after the modal dialog has closed, however it was closed. Moving it
            // before ShowDialog would load the profile before the user had a chance to change it.
            Settings.GeneralSetting generalSetting = Settings.GeneralSetting.GetOrCreate(myDBSetting);
            generalSetting.LoadCompanyProfile();
        }
        #endregion
        #region Account Type Maintenance
        /// <summary>
        /// Account type maintenance is gated by its key and then the account network flag.
        /// </summary>
        public void AccountTypeMaintenance()
        {
            if (!CanAccess("GM_ACCTYPE_OPEN"))
                return;

            if (!myIsAccountNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormAccTypeMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region Footer Maintenance
        /// <summary>
        /// Footer maintenance needs only the permission key and reads neither user-type flag.
        /// </summary>
        public void FooterMaintenance()
        {
            if (!CanAccess("GM_FOOTER_OPEN"))
                return;	//No access

            this.LaunchAppForm(typeof(FormFooterMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region Item Group Maintenance
        /// <summary>
        /// Item group maintenance needs the permission key and then the stock network flag.
        /// </summary>
        public void ItemGroupMaintenance()
        {
            if (!CanAccess("STK_GROUP_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormItemGroupMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region Item Type Maintenance
        /// <summary>
        /// Item type maintenance uses the same two gates as item group and launches the form type
        /// FormItemTypeMaint.
        /// </summary>
        public void ItemTypeMaintenance()
        {
            if (!CanAccess("STK_ITEMTYPE_OPEN"))
                return;

            if (!myIsStockNetworkUserType)
                return;

            this.LaunchAppForm(typeof(FormItemTypeMaint).AssemblyQualifiedName);
        }
        #endregion
    }
}
