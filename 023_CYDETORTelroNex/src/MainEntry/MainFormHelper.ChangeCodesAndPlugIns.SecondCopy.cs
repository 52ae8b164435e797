/*
 * Routes main-menu commands to forms and document commands, passing the shared myDBSetting to
 * every form or command it reaches. The change-code entries and the plug-in manager first check an
 * access right, then show a modal form that is disposed once it closes, while two entries only
 * open web pages. A plug-in menu item carries a Type in its Tag, and reflection reads that type's
 * menu attribute, access right, constructor and form ancestry to decide whether to show it as a
 * dialog, launch it by name or just construct it. NewFunction and ListFunction compare a localized
 * title against a chain of localized strings; the first match either starts a new document or
 * opens the matching entry screen, and an unmatched title does nothing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.PlugIn;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.MainEntry
{
    /// <summary>
    /// Main menu methods.
    /// </summary>
    public partial class MainFormHelper: ISimpleThreadFormLauncher
    {
        #region Main Menu Methods

        #region Others Menu

        #region Change Code

        /// <summary>
        /// Change the Sales Agent code of existing Debtor account(s).
        /// </summary>
        public void ChangeSalesAgent()
        {
            // When the access check fails the method returns before any form is created, so
            // nothing is shown.
            if (!CanAccess("TOOLS_CC_SALES_AGENT"))
                return;

            // A form shown with ShowDialog is only hidden when it closes, not disposed, so the
            // using block disposes it after ShowDialog returns; ShowDialog blocks until the user
            // closes the form.
            using (CYDETOR.TelroNex.Tools.ChangeCode.FormChangeSalesAgent myFormChangeSalesAgent = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangeSalesAgent(myDBSetting))
                myFormChangeSalesAgent.ShowDialog();
        }

        /// <summary>
        /// Change the Purchase Agent code of existing Creditor account(s).
        /// </summary>
        public void ChangePurchaseAgent()
        {
            // Same guard as the sales agent entry, but with the purchase agent access right; a
            // denied check leaves without creating the form.
            if (!CanAccess("TOOLS_CC_PURCHASE_AGENT"))
                return;

            // The modal form is disposed by the using block once the user closes it, so each call
            // builds a fresh form from myDBSetting.
            using (CYDETOR.TelroNex.Tools.ChangeCode.FormChangePurchaseAgent myFormChangePurchaseAgent = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangePurchaseAgent(myDBSetting))
                myFormChangePurchaseAgent.ShowDialog();
        }

        /// <summary>
        /// Change the Payment Method code of existing Debtor and Creditor account(s).
        /// </summary>
       public void ChangePaymentMethod()
        {
            // Guards the payment method change with its own access right; no form is built when
            // access is denied.
            if (!CanAccess("TOOLS_CC_PAYMENTMETHOD"))
                return;

            // The form is created, shown modally and disposed in one step, so no instance outlives
            // the call.
            using (CYDETOR.TelroNex.Tools.ChangeCode.FormChangePaymentMethod myFormChangePaymentMethod = new CYDETOR.TelroNex.Tools.ChangeCode.FormChangePaymentMethod(myDBSetting))
                myFormChangePaymentMethod.ShowDialog();
        }

        #endregion Change Code

        #region Others

        /// <summary>
        /// Open TelroNex online forum.
        /// </summary>
        public void OpenTelroNexForum()
        {
            // Process.Start with a web address hands it to the shell, which opens it in the
            // default browser; the call returns without waiting for the page.
            System.Diagnostics.Process.Start("http://vendorweb.example/forum");
        }

        /// <summary>
        /// Open youtube website to allow users to learn TelroNex Accounting.
        /// </summary>
        public void OpenLearningTelroNexOnYouTube()
        {
            // The query string in the address makes the browser open a search results page rather
            // than the site's home page.
            System.Diagnostics.Process.Start("http://www.youtube.com/results?search_query=telronex+accounting&search_type=&aq=f");
        }

        #endregion Others

        #region PlugIn
        /// <summary>
        /// Open PlugIn Manager.
        /// </summary>
        /// <returns>True if new plugins have been added / existing plugins deleted.</returns>
        public bool PlugInManager()
        {
            // Returning false on denied access tells the caller that the main menu needs no
            // refresh, since the manager was never opened.
            if (!CanAccess("TOOLS_PLUGINS_OPEN"))
                return false;

            // The manager form gets myDBSetting, and the using block disposes it only after its
            // result has been read below.
            using (CYDETOR.TelroNex.PlugIn.FormPlugInManager myFormPlugInManager = new CYDETOR.TelroNex.PlugIn.FormPlugInManager(myDBSetting))
            {
                // ShowDialog blocks here until the user closes the manager, so any plug-in changes
                // are complete before the flag is read.
                myFormPlugInManager.ShowDialog();
                // The flag is read inside the using block, before the form is disposed. The caller
                // uses true to rebuild the main menu, for example after plug-ins were added or
                // removed.
                return myFormPlugInManager.NeedRefreshMainMenu;
            }
        }

        /// <summary>
        /// Invoke the PlugIn Menu Item (including hot key checking).
        /// </summary>
        /// <param name="e">Item click item.</param>
        public void InvokePlugInsMenuItem(ItemClickEventArgs e)
        {
            // The clicked item must be a BarButtonItem whose Tag holds a plug-in MenuItem; any
            // other item or Tag makes these casts throw. ReferenceType is the plug-in class this
            // item opens.
            Type classToInvoke = ((CYDETOR.TelroNex.PlugIn.MenuItem)((BarButtonItem)e.Item).Tag).ReferenceType;
            // Stays null when the class has no MenuItemAttribute. The show-as-dialog branch below
            // treats null as "not a dialog".
            MenuItemAttribute menuItemAttribute = null;

            //Retrieve the Customize Menu Items Attribute
            Type attributeType = typeof(MenuItemAttribute);
            // Passing false reads only attributes declared directly on the plug-in class, so an
            // attribute placed on a base class is ignored.
            object[] menuItemAttributes = classToInvoke.GetCustomAttributes(attributeType, false);
            // A class without the attribute skips the access check entirely and goes on to
            // construction.
            if (menuItemAttributes.Length > 0)
            {
                // Only the first attribute found is used; any further ones are ignored.
                menuItemAttribute = (MenuItemAttribute)(menuItemAttributes[0]);
                // An empty OpenAccessRight means no right is required. Otherwise the item is
                // opened only if the current user's access rights allow that right, and a denied
                // check returns before the class is constructed.
                if (menuItemAttribute.OpenAccessRight.Length > 0 && !myUserAuthentication.AccessRight.IsAccessible(menuItemAttribute.OpenAccessRight, true))
                    return;
            }

            //Constructor the invoke class object
            ConstructorInfo myConstructor = classToInvoke.GetConstructor(new Type[] { myDBSetting.GetType() });
            // The plug-in class must have a public constructor that takes one argument of
            // myDBSetting's runtime type; without one an error message is shown and nothing is
            // opened.
            if (myConstructor == null)
            {
                // The message text comes from the localizer, so it follows the current language.
                AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_InvalidConstructorFound));
                // Stops here so the null constructor is never invoked below.
                return;
            }

            // XtraForm derives from Form, so both types are checked in order to tell which form
            // family the plug-in belongs to.
            Type xtraFormType = typeof(XtraForm);
            // Walking upward from a class derived from XtraForm meets XtraForm before Form. A
            // plain Form subclass reaches Form, so checkType ends on whichever of the two comes
            // first.
            Type formType = typeof(Form);
            // Starts from the plug-in class itself, so a class that is Form or XtraForm matches at
            // once.
            Type checkType = classToInvoke;
            // Each step moves to the base type. A class that derives from neither ends at object,
            // whose BaseType is null, and that is how checkType becomes null for non-form classes.
            while (checkType != null && !checkType.Equals(formType) && !checkType.Equals(xtraFormType))
                checkType = checkType.BaseType;
            // A non-null checkType means the plug-in is a form; null means it is some other class.
            if (checkType != null)
            {
                // Only an attribute with ShowAsDialog set opens the form modally here. The cast
                // below is chosen by which ancestor the loop stopped on. Without the attribute, or
                // with ShowAsDialog false, the form is not constructed here at all: LaunchAppForm
                // gets only the assembly-qualified type name.
                if (menuItemAttribute != null && menuItemAttribute.ShowAsDialog)
                {
                    //Just open as is
                    if (checkType.Equals(formType))
                        ((Form)myConstructor.Invoke(new object[] { myDBSetting })).ShowDialog();
                    else
                        ((XtraForm)myConstructor.Invoke(new object[] { myDBSetting })).ShowDialog();
                }
                else
                    LaunchAppForm(classToInvoke.AssemblyQualifiedName);
            }
            else
                myConstructor.Invoke(new object[] { myDBSetting });
        }

        #endregion PlugIn 

        #region New Function
        /// <summary>
        /// Starts a new record or document for the given title. Each branch compares the title with
        /// a localized string, so the title must be text produced by the localizer in the current
        /// language. The first equal string wins, and an unmatched title falls through and does
        /// nothing. Cash receipt and cash payment go to the same cash book command with a different
        /// CashBookType, while cash transaction calls it without a type. Account maintenance, bank
        /// reconciliation, the two analyses and POS open their screens instead of creating a
        /// document.
        /// </summary>
        public void NewFunction(string title)
        {
            // string.Compare returns 0 only for equal strings under the current culture, and the
            // comparison is case-sensitive. For example, a title equal to the localized Invoice
            // text fails the Item through CashSale checks and then calls the invoice command's
            // NewDocument.
            if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Item)) == 0)
                NewItem();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Debtor)) == 0) 
                CYDETOR.TelroNex.ARAP.Debtor.FormDebtorCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Creditor)) == 0) 
                CYDETOR.TelroNex.ARAP.Creditor.FormCreditorCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Quotation)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.Quotation.FormQuotationCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.SalesOrder.FormSalesOrderCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder.FormDeliveryOrderCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Invoice)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.Invoice.FormInvoiceCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashSale)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormCashSaleCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CreditNote)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.CreditNote.FormCreditNoteCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DebitNote)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.DebitNote.FormDebitNoteCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelSO)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormCancelSOCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn.FormDeliveryReturnCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Consignment)) == 0) 
                CYDETOR.TelroNex.Invoicing.Sales.Consignment.FormConsignmentCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation.FormRequestQuotationCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNoteCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoiceCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormCashPurchaseCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelPO)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormCancelPOCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn.FormGoodsReturnCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment)) == 0) 
                CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice)) == 0) 
                CYDETOR.TelroNex.ARAP.ARInvoice.FormARInvoiceCmd.NewDocument(myDBSetting);
            else if (string.Compare(title,Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote)) == 0) 
                CYDETOR.TelroNex.ARAP.ARCN.FormARCNCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote)) == 0) 
                CYDETOR.TelroNex.ARAP.ARDN.FormARDNCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARPayment)) == 0)
                CYDETOR.TelroNex.ARAP.ARPayment.FormARPaymentCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARRefund)) == 0) 
                CYDETOR.TelroNex.ARAP.ARRefund.FormARRefundCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra)) == 0) 
                CYDETOR.TelroNex.ARAP.Contra.FormContraCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit)) == 0) 
                CYDETOR.TelroNex.ARAP.ARDeposit.FormARDepositCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APInvoice)) == 0) 
                CYDETOR.TelroNex.ARAP.APInvoice.FormAPInvoiceCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote)) == 0)
                CYDETOR.TelroNex.ARAP.APCN.FormAPCNCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote)) == 0)
                CYDETOR.TelroNex.ARAP.APDN.FormAPDNCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APPayment)) == 0) 
                CYDETOR.TelroNex.ARAP.APPayment.FormAPPaymentCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APRefund)) == 0) 
                CYDETOR.TelroNex.ARAP.APRefund.FormAPRefundCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDeposit)) == 0) 
                CYDETOR.TelroNex.ARAP.APDeposit.FormAPDepositCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment)) == 0) 
                CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockIssue)) == 0) 
                CYDETOR.TelroNex.Stock.StockIssue.FormStockIssueCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockReceive)) == 0) 
                CYDETOR.TelroNex.Stock.StockReceive.FormStockReceiveCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer)) == 0) 
                CYDETOR.TelroNex.Stock.StockTransfer.FormStockTransferCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff)) == 0) 
                CYDETOR.TelroNex.Stock.StockWriteOff.FormStockWriteOffCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion)) == 0) 
                CYDETOR.TelroNex.Stock.StockUOMConversion.FormStockUOMConversionCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost)) == 0) 
                CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly)) == 0)
                CYDETOR.TelroNex.Manufacturing.StockAssembly.FormStockAssemblyCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt)) == 0) 
                CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.NewDocument(myDBSetting, CYDETOR.TelroNex.GL.CashBook.CashBookType.Receipt);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPayment)) == 0) 
                CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.NewDocument(myDBSetting, CYDETOR.TelroNex.GL.CashBook.CashBookType.Payment);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry)) == 0) 
                CYDETOR.TelroNex.GL.JournalEntry.FormJournalEntryCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance)) == 0)
                AccountMaintenance();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation)) == 0)
                BankReconciliation();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis)) == 0)
                MultiDimensionalSalesAnalysis();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis)) == 0)
                MultiDimensionalPurchaseAnalysis();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.StockAssemblyOrder)) == 0)
                CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.CashTransaction)) == 0)// "Cash Transaction"
                CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.NewDocument(myDBSetting);
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.POS)) == 0)
                POSFrontEnd();
            
        }
        #endregion New Function
        #region For Listing
        /// <summary>
        /// Opens the entry or listing screen for the given title through this class's own menu
        /// methods, using the same localized-title matching and first-match order as NewFunction.
        /// Cash receipt, cash payment and cash transaction all open the same cash book entry
        /// screen, and POS has no branch here, so that title does nothing. Any access checks are
        /// left to the called methods.
        /// </summary>
        public void ListFunction(string title)
        {
            // The title is compared in the same order as NewFunction, so a title matched there
            // reaches the corresponding listing here, except for POS.
            if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Item)) == 0)
                ItemMaintenance();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Debtor)) == 0)
                DebtorMaint();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Creditor)) == 0)
                CreditorMaint();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Quotation)) == 0)
                Quotation();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder)) == 0)
                SalesOrder();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder)) == 0)
                DeliveryOrder();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Invoice)) == 0)
                Invoice();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashSale)) == 0)
                CashSale();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CreditNote)) == 0)
                CreditNote();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DebitNote)) == 0)
                DebitNote();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelSO)) == 0)
                CancelSO();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn)) == 0)
                DeliveryReturn();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Consignment)) == 0)
                Consignment();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation)) == 0)
                RequestQuotation();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder)) == 0)
                PurchaseOrder();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote)) == 0)
                GoodsReceive();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice)) == 0)
                PurchaseInvoice();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase)) == 0)
                CashPurchase();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn)) == 0)
                PurchaseReturn();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelPO)) == 0)
                CancelPO();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn)) == 0)
                GoodsReturn();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment)) == 0)
                SupplierConsignment();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice)) == 0)
                ARInvoiceEntry();
            else if(String.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote)) == 0)
                ARCreditNoteEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote)) == 0)
                ARDebitNoteEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARPayment)) == 0)
                ARReceivePayment();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARRefund)) == 0)
                ARRefundEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra)) == 0)
                ARAPContraEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit)) == 0)
                ARDepositEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APInvoice)) == 0)
                APInvoiceEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote)) == 0)
                APCreditNoteEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote)) == 0)
                APDebitNoteEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APPayment)) == 0)
                APPayment();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APRefund)) == 0)
                APRefundEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDeposit)) == 0)
                APDepositEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment)) == 0)
                StockAdjustment();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockIssue)) == 0)
                StockIssue();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockReceive)) == 0)
                StockReceive();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer)) == 0)
                StockTransfer();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff)) == 0)
                StockWriteOff();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion)) == 0)
                StockUOMConversion();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost)) == 0)
                StockUpdateCost();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly)) == 0)
                StockAssembly();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt)) == 0)
                CashBookEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPayment)) == 0)
                CashBookEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry)) == 0)
                JournalEntry();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance)) == 0)
                AccountMaintenance();
            else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation)) == 0)
                BankReconciliation();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis)) == 0)
                MultiDimensionalSalesAnalysis();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis)) == 0)
                MultiDimensionalPurchaseAnalysis();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.StockAssemblyOrder)) == 0)
                StockAssemblyOrder();
            else if (string.Compare(title, Localizer.GetString(MainEntryStringId.CashTransaction)) == 0)// "Cash Transaction"
                CashBookEntry();
        }
        #endregion For Listing

        #endregion
        #endregion
    }
}
