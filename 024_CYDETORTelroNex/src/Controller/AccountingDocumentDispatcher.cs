/*
 * Routes requests to open, edit or create business documents, each identified by a short type code
 * and a numeric key, to callbacks that other parts of the program register through the Register
 * methods. The static constructor subscribes Open, Edit and New with DocumentDispatcher, and each
 * registered callback lives in its own static field until a later registration replaces it. Every
 * handler first checks the user's network user type and returns true only when a callback here
 * actually ran. False therefore means an unknown code, an unregistered callback or a user type
 * that is not allowed. Open can also redirect some receivable and payable documents to the sales
 * or purchase document they came from, by reading their source columns from the database.
 */
using System;
using System.Windows.Forms;
using System.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Controller
{
    /// <summary>
    /// All members are static, so the dispatcher's whole state is the set of delegate fields below,
    /// shared by every caller in the process.
    /// </summary>
    public class AccountingDocumentDispatcher
    {
        #region Class Constructor
        /// <summary>
        /// Runs once, before the first access to any static member, so the three handlers are
        /// subscribed to DocumentDispatcher as a side effect of the first Register call or the
        /// first direct call to Open, Edit or New. Until something touches this class,
        /// DocumentDispatcher holds no handler from it.
        /// </summary>
        static AccountingDocumentDispatcher()
        {
            // Open, Edit and New match the three event handler signatures; their bool result
            // reports whether a callback registered here handled the request.
            DocumentDispatcher.AddOpenDocumentEventHandler(new OpenDocumentEventHandler(Open));
            DocumentDispatcher.AddEditDocumentEventHandler(new EditDocumentEventHandler(Edit));
            DocumentDispatcher.AddNewDocumentEventHandler(new NewDocumentEventHandler(New));
        }
        #endregion

        #region Private Static Fields
        /// <summary>
        /// Viewer callbacks for general-ledger documents. Each starts null and stays null until its
        /// Register method is called; Open treats a null field as not handled and ends by returning
        /// false.
        /// </summary>
        private static ViewDocumentDelegate myViewCashBookEntry = null;
        private static ViewDocumentDelegate myViewJournalEntry = null;
        private static ViewDocumentDelegate myViewForeignCurrencyRevaluation = null;
        private static ViewDocumentDelegate myViewUnrealizedGainLoss = null;

        /// <summary>
        /// Viewer callbacks for receivable documents, used by Open only for Full or AccountOnly
        /// users.
        /// </summary>
        private static ViewDocumentDelegate myViewARInvoice = null;
        private static ViewDocumentDelegate myViewARPayment = null;
        private static ViewDocumentDelegate myViewARCN = null;
        private static ViewDocumentDelegate myViewARDN = null;
        private static ViewDocumentDelegate myViewARRefund = null;
        private static ViewDocumentDelegate myViewARAPContra = null;
        private static ViewDocumentDelegate myViewARDeposit = null;
        /// <summary>
        /// Edit callbacks use the ViewDocumentDelegate signature (settings plus document key); only
        /// the field they are stored in separates them from the viewers, and only Edit reads them.
        /// </summary>
        private static ViewDocumentDelegate myEditARPayment = null;
        private static ViewDocumentDelegate myEditARRefund = null;
        private static ViewDocumentDelegate myEditARDeposit = null;
        /// <summary>
        /// New callbacks take only the settings, since no document key exists yet; only New reads
        /// them.
        /// </summary>
        private static NewDocumentDelegate myNewARPayment = null;
        private static NewDocumentDelegate myNewARRefund = null;
        private static NewDocumentDelegate myNewARDeposit = null;

        /// <summary>
        /// Payable counterparts of the receivable fields above, with the same split into view, edit
        /// and new. There is no payable contra field: the CT code uses myViewARAPContra.
        /// </summary>
        private static ViewDocumentDelegate myViewAPInvoice = null;
        private static ViewDocumentDelegate myViewAPPayment = null;
        private static ViewDocumentDelegate myViewAPCN = null;
        private static ViewDocumentDelegate myViewAPDN = null;
        private static ViewDocumentDelegate myViewAPRefund = null;
        private static ViewDocumentDelegate myViewAPDeposit = null;
        private static ViewDocumentDelegate myEditAPPayment = null;
        private static ViewDocumentDelegate myEditAPRefund = null;
        private static ViewDocumentDelegate myEditAPDeposit = null;
        private static NewDocumentDelegate myNewAPPayment = null;
        private static NewDocumentDelegate myNewAPRefund = null;
        private static NewDocumentDelegate myNewAPDeposit = null;

        /// <summary>
        /// Sales document viewers. These and every field below are reachable only through Open's
        /// final branch, which requires a Full or StockOnly user.
        /// </summary>
        private static ViewDocumentDelegate myViewQuotation = null;
        private static ViewDocumentDelegate myViewSalesOrder = null;
        private static ViewDocumentDelegate myViewDeliveryOrder = null;
        private static ViewDocumentDelegate myViewInvoice = null;
        private static ViewDocumentDelegate myViewCashSale = null;
        private static ViewDocumentDelegate myViewCreditNote = null;
        private static ViewDocumentDelegate myViewDebitNote = null;
        private static ViewDocumentDelegate myViewCancelSO = null;
        private static ViewDocumentDelegate myViewDeliveryReturn = null;
        private static ViewDocumentDelegate myViewConsignment = null;
        private static ViewDocumentDelegate myViewBonusPointAdjustment = null;
        private static ViewDocumentDelegate myViewBonusPointRedemption = null;

        /// <summary>
        /// Purchase document viewers; PI, CP and PR are also the targets of drill-down from PB and
        /// PC documents.
        /// </summary>
        private static ViewDocumentDelegate myViewRequestQuotation = null;
        private static ViewDocumentDelegate myViewPurchaseOrder = null;
        private static ViewDocumentDelegate myViewGoodsReceived = null;
        private static ViewDocumentDelegate myViewPurchaseInvoice = null;
        private static ViewDocumentDelegate myViewCashPurchase = null;
        private static ViewDocumentDelegate myViewPurchaseReturn = null;
        private static ViewDocumentDelegate myViewCancelPO = null;
        private static ViewDocumentDelegate myViewGoodsReturn = null;
        private static ViewDocumentDelegate myViewSupplierConsignment = null;

        /// <summary>
        /// Stock document viewers, opened by the two-letter codes SA, SI, SR, ST, AS, AO, UC, UT
        /// and WO.
        /// </summary>
        private static ViewDocumentDelegate myViewStockAdjustment = null;
        private static ViewDocumentDelegate myViewStockIssue = null;
        private static ViewDocumentDelegate myViewStockReceive = null;
        private static ViewDocumentDelegate myViewStockTransfer = null;
        private static ViewDocumentDelegate myViewStockAssembly = null;
        private static ViewDocumentDelegate myViewStockAssemblyOrder = null;
        private static ViewDocumentDelegate myViewStockUOMConversion = null;
        private static ViewDocumentDelegate myViewStockUpdateCost = null;
        private static ViewDocumentDelegate myViewStockWriteOff = null;

        /// <summary>
        /// Point-of-sale viewers, matched by OS and by the full word PosPosting.
        /// </summary>
        private static ViewDocumentDelegate myViewPointOfSale = null;
        private static ViewDocumentDelegate myViewPointOfSalePosting = null;

        /// <summary>
        /// Viewer for the GI code, the last code Open checks.
        /// </summary>
        private static ViewDocumentDelegate myViewGiftRule = null;
        #endregion

        #region Register
        /// <summary>
        /// Every Register method overwrites its field rather than combining delegates, so the
        /// latest registration wins and passing null returns that document type to unhandled. The
        /// first call to any of them also runs the static constructor.
        /// </summary>
        public static void RegisterViewCashBookEntry(ViewDocumentDelegate aDelegate)
        {
            myViewCashBookEntry = aDelegate;
        }

        public static void RegisterViewJournalEntry(ViewDocumentDelegate aDelegate)
        {
            myViewJournalEntry = aDelegate;
        }

        public static void RegisterViewForeignCurrencyRevaluation(ViewDocumentDelegate aDelegate)
        {
            myViewForeignCurrencyRevaluation = aDelegate;
        }

        public static void RegisterViewUnrealizedGainLoss(ViewDocumentDelegate aDelegate)
        {
            myViewUnrealizedGainLoss = aDelegate;
        }

        public static void RegisterViewARInvoice(ViewDocumentDelegate aDelegate)
        {
            myViewARInvoice = aDelegate;
        }

        public static void RegisterViewARPayment(ViewDocumentDelegate aDelegate)
        {
            myViewARPayment = aDelegate;
        }

        public static void RegisterViewARCN(ViewDocumentDelegate aDelegate)
        {
            myViewARCN = aDelegate;
        }

        public static void RegisterViewARDN(ViewDocumentDelegate aDelegate)
        {
            myViewARDN = aDelegate;
        }

        public static void RegisterViewARRefund(ViewDocumentDelegate aDelegate)
        {
            myViewARRefund = aDelegate;
        }

        /// <summary>
        /// One callback serves the CT code for both ledgers; there is no separate payable contra
        /// registration.
        /// </summary>
        public static void RegisterViewARAPContra(ViewDocumentDelegate aDelegate)
        {
            myViewARAPContra = aDelegate;
        }

        /// <summary>
        /// Registers what Edit calls for RP. It is independent of myViewARPayment, so a type can be
        /// viewable without being editable, or the reverse.
        /// </summary>
        public static void RegisterEditARPayment(ViewDocumentDelegate aDelegate)
        {
            myEditARPayment = aDelegate;
        }

        public static void RegisterEditARRefund(ViewDocumentDelegate aDelegate)
        {
            myEditARRefund = aDelegate;
        }

        public static void RegisterEditARDeposit(ViewDocumentDelegate aDelegate)
        {
            myEditARDeposit = aDelegate;
        }

        /// <summary>
        /// Registers what New calls for RP; separate from both the viewer and the editor.
        /// </summary>
        public static void RegisterNewARPayment(NewDocumentDelegate aDelegate)
        {
            myNewARPayment = aDelegate;
        }

        public static void RegisterNewARRefund(NewDocumentDelegate aDelegate)
        {
            myNewARRefund = aDelegate;
        }

        public static void RegisterNewARDeposit(NewDocumentDelegate aDelegate)
        {
            myNewARDeposit = aDelegate;
        }

        /// <summary>
        /// Viewer for RS; editing and creating RS documents go through the separate edit and new
        /// registrations above.
        /// </summary>
        public static void RegisterViewARDeposit(ViewDocumentDelegate aDelegate)
        {
            myViewARDeposit = aDelegate;
        }

        public static void RegisterViewAPInvoice(ViewDocumentDelegate aDelegate)
        {
            myViewAPInvoice = aDelegate;
        }

        public static void RegisterViewAPPayment(ViewDocumentDelegate aDelegate)
        {
            myViewAPPayment = aDelegate;
        }

        public static void RegisterViewAPCN(ViewDocumentDelegate aDelegate)
        {
            myViewAPCN = aDelegate;
        }

        public static void RegisterViewAPDN(ViewDocumentDelegate aDelegate)
        {
            myViewAPDN = aDelegate;
        }

        public static void RegisterViewAPRefund(ViewDocumentDelegate aDelegate)
        {
            myViewAPRefund = aDelegate;
        }

        public static void RegisterViewAPDeposit(ViewDocumentDelegate aDelegate)
        {
            myViewAPDeposit = aDelegate;
        }

        /// <summary>
        /// Registers what Edit calls for PP; it mirrors RegisterEditARPayment on the payable side.
        /// </summary>
        public static void RegisterEditAPPayment(ViewDocumentDelegate aDelegate)
        {
            myEditAPPayment = aDelegate;
        }

        public static void RegisterEditAPRefund(ViewDocumentDelegate aDelegate)
        {
            myEditAPRefund = aDelegate;
        }

        public static void RegisterEditAPDeposit(ViewDocumentDelegate aDelegate)
        {
            myEditAPDeposit = aDelegate;
        }

        /// <summary>
        /// Registers what New calls for PP; it mirrors RegisterNewARPayment on the payable side.
        /// </summary>
        public static void RegisterNewAPPayment(NewDocumentDelegate aDelegate)
        {
            myNewAPPayment = aDelegate;
        }

        public static void RegisterNewAPRefund(NewDocumentDelegate aDelegate)
        {
            myNewAPRefund = aDelegate;
        }

        public static void RegisterNewAPDeposit(NewDocumentDelegate aDelegate)
        {
            myNewAPDeposit = aDelegate;
        }

        public static void RegisterViewQuotation(ViewDocumentDelegate aDelegate)
        {
            myViewQuotation = aDelegate;
        }

        public static void RegisterViewSalesOrder(ViewDocumentDelegate aDelegate)
        {
            myViewSalesOrder = aDelegate;
        }

        public static void RegisterViewDeliveryOrder(ViewDocumentDelegate aDelegate)
        {
            myViewDeliveryOrder = aDelegate;
        }

        /// <summary>
        /// The invoice viewer is also where Open lands when it drills down from an RI document
        /// whose source type is IV.
        /// </summary>
        public static void RegisterViewInvoice(ViewDocumentDelegate aDelegate)
        {
            myViewInvoice = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for RI documents whose source type is CS.
        /// </summary>
        public static void RegisterViewCashSale(ViewDocumentDelegate aDelegate)
        {
            myViewCashSale = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for RC documents whose source type is CN.
        /// </summary>
        public static void RegisterViewCreditNote(ViewDocumentDelegate aDelegate)
        {
            myViewCreditNote = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for RD documents whose source type is DN.
        /// </summary>
        public static void RegisterViewDebitNote(ViewDocumentDelegate aDelegate)
        {
            myViewDebitNote = aDelegate;
        }

        public static void RegisterViewCancelSO(ViewDocumentDelegate aDelegate)
        {
            myViewCancelSO = aDelegate;
        }

        public static void RegisterViewDeliveryReturn(ViewDocumentDelegate aDelegate)
        {
            myViewDeliveryReturn = aDelegate;
        }

        public static void RegisterViewConsignment(ViewDocumentDelegate aDelegate)
        {
            myViewConsignment = aDelegate;
        }

        public static void RegisterViewBonusPointAdjustment(ViewDocumentDelegate aDelegate)
        {
            myViewBonusPointAdjustment = aDelegate;
        }

        public static void RegisterViewBonusPointRedemption(ViewDocumentDelegate aDelegate)
        {
            myViewBonusPointRedemption = aDelegate;
        }

        public static void RegisterViewRequestQuotation(ViewDocumentDelegate aDelegate)
        {
            myViewRequestQuotation = aDelegate;
        }

        public static void RegisterViewPurchaseOrder(ViewDocumentDelegate aDelegate)
        {
            myViewPurchaseOrder = aDelegate;
        }

        public static void RegisterViewGoodsReceived(ViewDocumentDelegate aDelegate)
        {
            myViewGoodsReceived = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for PB documents whose source type is PI.
        /// </summary>
        public static void RegisterViewPurchaseInvoice(ViewDocumentDelegate aDelegate)
        {
            myViewPurchaseInvoice = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for PB documents whose source type is CP.
        /// </summary>
        public static void RegisterViewCashPurchase(ViewDocumentDelegate aDelegate)
        {
            myViewCashPurchase = aDelegate;
        }

        /// <summary>
        /// Also the drill-down target for PC documents whose source type is PR.
        /// </summary>
        public static void RegisterViewPurchaseReturn(ViewDocumentDelegate aDelegate)
        {
            myViewPurchaseReturn = aDelegate;
        }

        public static void RegisterViewCancelPO(ViewDocumentDelegate aDelegate)
        {
            myViewCancelPO = aDelegate;
        }

        public static void RegisterViewGoodsReturn(ViewDocumentDelegate aDelegate)
        {
            myViewGoodsReturn = aDelegate;
        }

        public static void RegisterViewSupplierConsignment(ViewDocumentDelegate aDelegate)
        {
            myViewSupplierConsignment = aDelegate;
        }

        public static void RegisterViewStockAdjustment(ViewDocumentDelegate aDelegate)
        {
            myViewStockAdjustment = aDelegate;
        }

        public static void RegisterViewStockIssue(ViewDocumentDelegate aDelegate)
        {
            myViewStockIssue = aDelegate;
        }

        public static void RegisterViewStockReceive(ViewDocumentDelegate aDelegate)
        {
            myViewStockReceive = aDelegate;
        }

        public static void RegisterViewStockTransfer(ViewDocumentDelegate aDelegate)
        {
            myViewStockTransfer = aDelegate;
        }

        public static void RegisterViewStockAssembly(ViewDocumentDelegate aDelegate)
        {
            myViewStockAssembly = aDelegate;
        }

        public static void RegisterViewStockAssemblyOrder(ViewDocumentDelegate aDelegate)
        {
            myViewStockAssemblyOrder = aDelegate;
        }

        public static void RegisterViewStockUOMConversion(ViewDocumentDelegate aDelegate)
        {
            myViewStockUOMConversion = aDelegate;
        }

        public static void RegisterViewStockUpdateCost(ViewDocumentDelegate aDelegate)
        {
            myViewStockUpdateCost = aDelegate;
        }

        public static void RegisterViewStockWriteOff(ViewDocumentDelegate aDelegate)
        {
            myViewStockWriteOff = aDelegate;
        }

        public static void RegisterViewPointOfSale(ViewDocumentDelegate aDelegate)
        {
            myViewPointOfSale = aDelegate;
        }

        public static void RegisterViewPointOfSalePosting(ViewDocumentDelegate aDelegate)
        {
            myViewPointOfSalePosting = aDelegate;
        }

        public static void RegisterViewGiftRule(ViewDocumentDelegate aDelegate)
        {
            myViewGiftRule = aDelegate;
        }
        #endregion

        #region Document Events Processors
        /// <summary>
        /// Shows an existing document by calling the viewer registered for docType with docKey, and
        /// returns true only when a viewer ran. docType is compared by exact, case-sensitive string
        /// equality, so an unknown, differently cased or null code falls through every branch and
        /// yields false. drillDownToSourceDocument lets RI, RC, RD, PB and PC documents open the
        /// sales or purchase document they were generated from instead of their own form.
        /// </summary>
        public static bool Open(DBSetting dbSetting, string docType, long docKey, bool drillDownToSourceDocument)
        {
            // Without settings nothing can be queried or shown, so the request is reported as
            // unhandled before any user lookup.
            if (dbSetting == null)
                return false;

            // Authentication for these settings. Its NetworkUserType gates every branch, and its
            // AccessRight decides whether drill-down is allowed.
            UserAuthentication authentication = UserAuthentication.GetOrCreate(dbSetting);
            // True for Full and AccountOnly users. Every accounting code handled before the final
            // branch needs this before its own viewer is called.
            bool agentOrAdmin = (authentication.NetworkUserType == LicenseControl.NetworkUserType.Full
                || authentication.NetworkUserType == LicenseControl.NetworkUserType.AccountOnly);
            // True for Full and StockOnly users. It gates drill-down and the whole group of sales,
            // purchase, stock and point-of-sale codes. A Full user passes both checks, so only the
            // partial user types are limited.
            bool adminOrStore = (authentication.NetworkUserType == LicenseControl.NetworkUserType.Full
                || authentication.NetworkUserType == LicenseControl.NetworkUserType.StockOnly);

            // PV and OR share one cash book viewer. The code itself is not passed on, so the
            // viewer receives only the settings and the key.
            if (docType == "PV" || docType == "OR")
            {
                if (myViewCashBookEntry != null && agentOrAdmin)
                {
                    myViewCashBookEntry(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "JE")
            {
                if (myViewJournalEntry != null && agentOrAdmin)
                {
                    myViewJournalEntry(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "FR")
            {
                if (myViewForeignCurrencyRevaluation != null && agentOrAdmin)
                {
                    myViewForeignCurrencyRevaluation(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "UR")
            {
                if (myViewUnrealizedGainLoss != null && agentOrAdmin)
                {
                    myViewUnrealizedGainLoss(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RI")
            {
                // Drill-down is tried only when Ctrl is not held at the moment of the call, the
                // user has the sales drill-down right, the caller asked for it, and the user is
                // Full or StockOnly. Holding Ctrl therefore forces the AR invoice to open as
                // itself. If any condition fails, control goes straight to the AR viewer below.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && authentication.AccessRight.IsAccessible("SYS_BHV_DIRECT_DRILLDOWN") && drillDownToSourceDocument
                    && adminOrStore)
                {
                    // The AR invoice row supplies SourceType and SourceKey. docKey is a long, so
                    // the query text contains only its digits.
                    DataRow row = dbSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM ARInvoice WHERE DocKey=" + docKey.ToString());
                    // If no row is found, drill-down is skipped and the AR viewer is tried.
                    if (row != null)
                    {
                        // Only IV and CS sources are followed. Any other SourceType, including an
                        // empty one, leaves the AR invoice to open as itself.
                        if (row["SourceType"].ToString() == "IV")
                        {
                            if (authentication.AccessRight.IsAccessible("INV_SALES_IV_VIEW"))
                            {
                                // Worked example: a Full user opens RI key 5, whose row holds
                                // SourceType IV and SourceKey 12, and has INV_SALES_IV_VIEW
                                // granted. Control reaches this line with iv_DocKey 12.
                                long iv_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                                // The COUNT check confirms the source invoice row exists; if it is
                                // gone, Open is not called at all. The nested call passes false,
                                // so it cannot drill down again. If the IV viewer is registered it
                                // returns true here; otherwise control falls through to the AR
                                // viewer.
                                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM IV WHERE DocKey=" + iv_DocKey.ToString())) > 0
                                    && Open(dbSetting, "IV", iv_DocKey, false))
                                    return true;
                            }
                        }
                        else if (row["SourceType"].ToString() == "CS")
                        {
                            // Same path as the IV case for cash sales, gated by INV_SALES_CS_VIEW.
                            if (authentication.AccessRight.IsAccessible("INV_SALES_CS_VIEW"))
                            {
                                long cs_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM CS WHERE DocKey=" + cs_DocKey.ToString())) > 0
                                    && Open(dbSetting, "CS", cs_DocKey, false))
                                    return true;
                            }
                        }
                    }
                }

                // Reached when drill-down was off, found nothing or failed. A StockOnly user can
                // drill into the sales document above but is refused here, so for that user an RI
                // without a usable source yields false.
                if (myViewARInvoice != null && agentOrAdmin)
                {
                    myViewARInvoice(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RP")
            {
                if (myViewARPayment != null && agentOrAdmin)
                {
                    myViewARPayment(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RC")
            {
                // AR credit notes use the same drill-down gate as RI, but only a CN source is
                // followed.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && authentication.AccessRight.IsAccessible("SYS_BHV_DIRECT_DRILLDOWN") && drillDownToSourceDocument
                    && adminOrStore)
                {
                    DataRow row = dbSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM ARCN WHERE DocKey=" + docKey.ToString());
                    // Here the null row and the source type are tested together, so any other case
                    // falls through to myViewARCN.
                    if (row != null && row["SourceType"].ToString() == "CN")
                    {
                        if (authentication.AccessRight.IsAccessible("INV_SALES_CN_VIEW"))
                        {
                            long cn_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                            // Confirms the CN row exists and opens it without further drill-down.
                            // A false result continues on to the AR credit note viewer.
                            if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM CN WHERE DocKey=" + cn_DocKey.ToString())) > 0
                                && Open(dbSetting, "CN", cn_DocKey, false))
                                return true;
                        }
                    }
                }

                if (myViewARCN != null && agentOrAdmin)
                {
                    myViewARCN(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RD")
            {
                // AR debit notes follow the same pattern, with DN sources and the
                // INV_SALES_DN_VIEW right.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && authentication.AccessRight.IsAccessible("SYS_BHV_DIRECT_DRILLDOWN") && drillDownToSourceDocument
                    && adminOrStore)
                {
                    DataRow row = dbSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM ARDN WHERE DocKey=" + docKey.ToString());
                    if (row != null && row["SourceType"].ToString() == "DN")
                    {
                        if (authentication.AccessRight.IsAccessible("INV_SALES_DN_VIEW"))
                        {
                            long dn_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                            if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM DN WHERE DocKey=" + dn_DocKey.ToString())) > 0
                                && Open(dbSetting, "DN", dn_DocKey, false))
                                return true;
                        }
                    }
                }

                // Fallback when the DN source is absent, not permitted, missing from its table or
                // has no viewer.
                if (myViewARDN != null && agentOrAdmin)
                {
                    myViewARDN(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RF")
            {
                if (myViewARRefund != null && agentOrAdmin)
                {
                    myViewARRefund(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "CT")
            {
                // CT is the shared contra document and uses the single contra field for both
                // ledgers.
                if (myViewARAPContra != null && agentOrAdmin)
                {
                    myViewARAPContra(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "RS")
            {
                if (myViewARDeposit != null && agentOrAdmin)
                {
                    myViewARDeposit(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PB")
            {
                // Purchase-side drill-down checks its own right,
                // SYS_BHV_DIRECT_DRILLDOWN_PURCHASE, so sales and purchase drill-down can be
                // granted separately. The Ctrl, flag and user-type conditions are the same as for
                // RI.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && authentication.AccessRight.IsAccessible("SYS_BHV_DIRECT_DRILLDOWN_PURCHASE") && drillDownToSourceDocument
                    && adminOrStore)
                {
                    // APInvoice supplies the source. PI and CP sources are followed, each behind
                    // its own view right.
                    DataRow row = dbSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM APInvoice WHERE DocKey=" + docKey.ToString());
                    if (row != null)
                    {
                        if (row["SourceType"].ToString() == "PI")
                        {
                            if (authentication.AccessRight.IsAccessible("INV_PURCHASE_PI_VIEW"))
                            {
                                long pi_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                                // As in the IV case, the nested call passes false, and a missing
                                // row or unregistered viewer leads to the AP invoice viewer.
                                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM PI WHERE DocKey=" + pi_DocKey.ToString())) > 0
                                    && Open(dbSetting, "PI", pi_DocKey, false))
                                    return true;
                            }
                        }
                        else if (row["SourceType"].ToString() == "CP")
                        {
                            if (authentication.AccessRight.IsAccessible("INV_PURCHASE_CP_VIEW"))
                            {
                                long cp_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM CP WHERE DocKey=" + cp_DocKey.ToString())) > 0
                                    && Open(dbSetting, "CP", cp_DocKey, false))
                                    return true;
                            }
                        }
                    }
                }

                // Reached when drill-down is off, found nothing or did not open the source.
                if (myViewAPInvoice != null && agentOrAdmin)
                {
                    myViewAPInvoice(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PP")
            {
                if (myViewAPPayment != null && agentOrAdmin)
                {
                    myViewAPPayment(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PC")
            {
                // AP credit notes drill down only to PR sources, behind INV_PURCHASE_PR_VIEW.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control
                    && authentication.AccessRight.IsAccessible("SYS_BHV_DIRECT_DRILLDOWN_PURCHASE") && drillDownToSourceDocument
                    && adminOrStore)
                {
                    DataRow row = dbSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM APCN WHERE DocKey=" + docKey.ToString());
                    if (row != null && row["SourceType"].ToString() == "PR")
                    {
                        if (authentication.AccessRight.IsAccessible("INV_PURCHASE_PR_VIEW"))
                        {
                            long pr_DocKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                            // Opens the PR without further drill-down. If that does not succeed,
                            // myViewAPCN is tried.
                            if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM PR WHERE DocKey=" + pr_DocKey.ToString())) > 0
                                && Open(dbSetting, "PR", pr_DocKey, false))
                                return true;
                        }
                    }
                }

                if (myViewAPCN != null && agentOrAdmin)
                {
                    myViewAPCN(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PD")
            {
                // PD has no drill-down branch, unlike RD on the receivable side, so it always goes
                // straight to its viewer.
                if (myViewAPDN != null && agentOrAdmin)
                {
                    myViewAPDN(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PF")
            {
                if (myViewAPRefund != null && agentOrAdmin)
                {
                    myViewAPRefund(dbSetting, docKey);
                    return true;
                }
            }
            else if (docType == "PS")
            {
                if (myViewAPDeposit != null && agentOrAdmin)
                {
                    myViewAPDeposit(dbSetting, docKey);
                    return true;
                }
            }
            else if (adminOrStore)
            {
                // Reached for every code not matched above, but only for Full or StockOnly users,
                // so an AccountOnly user gets false for all of these. A StockOnly user asking for
                // an accounting code never gets here, because that code's own branch already
                // matched and refused.
                if (docType == "QT")
                {
                    if (myViewQuotation != null)
                    {
                        myViewQuotation(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "SO")
                {
                    if (myViewSalesOrder != null)
                    {
                        myViewSalesOrder(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "DO")
                {
                    if (myViewDeliveryOrder != null)
                    {
                        myViewDeliveryOrder(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "IV")
                {
                    // Also called through the nested Open from the RI drill-down. There
                    // adminOrStore is recomputed and still true, because drill-down itself
                    // required it.
                    if (myViewInvoice != null)
                    {
                        myViewInvoice(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "CS")
                {
                    if (myViewCashSale != null)
                    {
                        myViewCashSale(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "DN")
                {
                    if (myViewDebitNote != null)
                    {
                        myViewDebitNote(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "CN")
                {
                    if (myViewCreditNote != null)
                    {
                        myViewCreditNote(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "XS")
                {
                    if (myViewCancelSO != null)
                    {
                        myViewCancelSO(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "DR")
                {
                    if (myViewDeliveryReturn != null)
                    {
                        myViewDeliveryReturn(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "CG")
                {
                    if (myViewConsignment != null)
                    {
                        myViewConsignment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PA")
                {
                    if (myViewBonusPointAdjustment != null)
                    {
                        myViewBonusPointAdjustment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "BR")
                {
                    if (myViewBonusPointRedemption != null)
                    {
                        myViewBonusPointRedemption(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "RQ")
                {
                    if (myViewRequestQuotation != null)
                    {
                        myViewRequestQuotation(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PO")
                {
                    if (myViewPurchaseOrder != null)
                    {
                        myViewPurchaseOrder(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "GR")
                {
                    if (myViewGoodsReceived != null)
                    {
                        myViewGoodsReceived(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PI")
                {
                    if (myViewPurchaseInvoice != null)
                    {
                        myViewPurchaseInvoice(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "CP")
                {
                    if (myViewCashPurchase != null)
                    {
                        myViewCashPurchase(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PR")
                {
                    if (myViewPurchaseReturn != null)
                    {
                        myViewPurchaseReturn(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "XP")
                {
                    if (myViewCancelPO != null)
                    {
                        myViewCancelPO(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "GT")
                {
                    if (myViewGoodsReturn != null)
                    {
                        myViewGoodsReturn(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "SG")
                {
                    if (myViewSupplierConsignment != null)
                    {
                        myViewSupplierConsignment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "SA")
                {
                    if (myViewStockAdjustment != null)
                    {
                        myViewStockAdjustment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "SI")
                {
                    if (myViewStockIssue != null)
                    {
                        myViewStockIssue(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "SR")
                {
                    if (myViewStockReceive != null)
                    {
                        myViewStockReceive(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "ST")
                {
                    if (myViewStockTransfer != null)
                    {
                        myViewStockTransfer(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "AS")
                {
                    if (myViewStockAssembly != null)
                    {
                        myViewStockAssembly(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "AO")
                {
                    if (myViewStockAssemblyOrder != null)
                    {
                        myViewStockAssemblyOrder(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "UC")
                {
                    if (myViewStockUOMConversion != null)
                    {
                        myViewStockUOMConversion(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "UT")
                {
                    if (myViewStockUpdateCost != null)
                    {
                        myViewStockUpdateCost(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "WO")
                {
                    if (myViewStockWriteOff != null)
                    {
                        myViewStockWriteOff(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "OS")
                {
                    // OS and PosPosting are separate codes with separate viewers.
                    if (myViewPointOfSale != null)
                    {
                        myViewPointOfSale(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PosPosting")
                {
                    // PosPosting is matched as a full word, unlike the two-letter codes around it;
                    // different casing does not match.
                    if (myViewPointOfSalePosting != null)
                    {
                        myViewPointOfSalePosting(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "GI")
                {
                    if (myViewGiftRule != null)
                    {
                        myViewGiftRule(dbSetting, docKey);
                        return true;
                    }
                }
            }

            // Reached when no branch matched, the matching callback was null, or the user-type
            // check failed.
            return false;
        }

        /// <summary>
        /// Edits an existing document. Only the six payment, refund and deposit codes RP, RF, RS,
        /// PP, PF and PS are handled, and only for Full or AccountOnly users. Unlike Open, no
        /// access right is checked and there is no drill-down.
        /// </summary>
        public static bool Edit(DBSetting dbSetting, string docType, long docKey)
        {
            // Same null-settings guard as Open; it runs before the user lookup.
            if (dbSetting == null)
                return false;
            UserAuthentication authentication = UserAuthentication.GetOrCreate(dbSetting);
            // The user-type test wraps all branches, so a StockOnly user gets false without the
            // code being examined.
            if (authentication.NetworkUserType == LicenseControl.NetworkUserType.Full
                || authentication.NetworkUserType == LicenseControl.NetworkUserType.AccountOnly)
            {
                if (docType == "RP")
                {
                    // Uses only the edit registration; a registered RP viewer does not make RP
                    // editable.
                    if (myEditARPayment != null)
                    {
                        myEditARPayment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "RF")
                {
                    if (myEditARRefund != null)
                    {
                        myEditARRefund(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "RS")
                {
                    if (myEditARDeposit != null)
                    {
                        myEditARDeposit(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PP")
                {
                    if (myEditAPPayment != null)
                    {
                        myEditAPPayment(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PF")
                {
                    if (myEditAPRefund != null)
                    {
                        myEditAPRefund(dbSetting, docKey);
                        return true;
                    }
                }
                else if (docType == "PS")
                {
                    if (myEditAPDeposit != null)
                    {
                        myEditAPDeposit(dbSetting, docKey);
                        return true;
                    }
                }
            }

            // Covers an unknown code, an unregistered editor and a disallowed user type alike.
            return false;
        }

        /// <summary>
        /// Starts a new document of the given type. It uses the same six codes and the same
        /// user-type gate as Edit, and the callback gets only the settings because no key exists
        /// yet.
        /// </summary>
        public static bool New(DBSetting dbSetting, string docType)
        {
            if (dbSetting == null)
                return false;
            UserAuthentication authentication = UserAuthentication.GetOrCreate(dbSetting);
            // Same Full or AccountOnly gate as Edit, applied before any code is compared.
            if (authentication.NetworkUserType == LicenseControl.NetworkUserType.Full
                || authentication.NetworkUserType == LicenseControl.NetworkUserType.AccountOnly)
            {
                if (docType == "RP")
                {
                    if (myNewARPayment != null)
                    {
                        // Once the creator has run, true is returned; its own outcome is not
                        // reported here.
                        myNewARPayment(dbSetting);
                        return true;
                    }
                }
                else if (docType == "RF")
                {
                    if (myNewARRefund != null)
                    {
                        myNewARRefund(dbSetting);
                        return true;
                    }
                }
                else if (docType == "RS")
                {
                    if (myNewARDeposit != null)
                    {
                        myNewARDeposit(dbSetting);
                        return true;
                    }
                }
                else if (docType == "PP")
                {
                    if (myNewAPPayment != null)
                    {
                        myNewAPPayment(dbSetting);
                        return true;
                    }
                }
                else if (docType == "PF")
                {
                    if (myNewAPRefund != null)
                    {
                        myNewAPRefund(dbSetting);
                        return true;
                    }
                }
                else if (docType == "PS")
                {
                    if (myNewAPDeposit != null)
                    {
                        myNewAPDeposit(dbSetting);
                        return true;
                    }
                }
            }

            // False covers an unknown code, an unregistered creator and a disallowed user type
            // alike, so callers cannot tell these apart from the result.
            return false;
        }
        #endregion
    }
}
