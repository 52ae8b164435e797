/*
 * Runs the Tools menu and quick-create commands for the main form. Each change-code method checks
 * an access-right id through CanAccess and, only if allowed, opens its change form as a modal
 * dialog built with myDBSetting and disposes it on close. PlugInManager reports whether the main
 * menu must be rebuilt. InvokePlugInsMenuItem takes a plug-in type from a clicked bar item, checks
 * its attribute's access right, finds a constructor that takes the database setting, and then
 * shows it as a dialog, launches it as an app form, or only constructs it. NewFunction matches a
 * localized function title to the command that creates a new document of that kind.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.Application;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Invoicing.Sales.CancelSO;
using CYDETOR.TelroNex.Invoicing.Purchase.CancelPO;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.ARAP.Creditor;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.Contra;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.PlugIn;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.MainEntry
{
  public partial class MainFormHelper : CYDETOR.Application.ISimpleThreadFormLauncher
  {
    #region Tools Menu

    /// <summary>
    /// The access check comes before the form is built, so a denied user causes no form to be
    /// constructed. The using block disposes the form once ShowDialog returns, whatever the user
    /// did in it.
    /// </summary>
    public void ChangeTaxType()
    {
      if (!CanAccess("TOOLS_CC_TAXTYPE"))
        return;
      using (Tools.ChangeCode.FormChangeTaxType myForm = new Tools.ChangeCode.FormChangeTaxType(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// The right is passed as the enum member's name through ToString. Renaming that member changes
    /// the string that is checked, whereas the literal ids in the other methods must be kept in
    /// step by hand.
    /// </summary>
    public void ChangeWithholdingTaxCode()
    {
      if (!CanAccess(Authentication.AccessRightStringId.TOOLS_CC_WITHHOLDING_TAX_CODE.ToString()))
        return;
      using (Tools.ChangeCode.FormChangeWithholdingTaxCode myForm = new Tools.ChangeCode.FormChangeWithholdingTaxCode(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// Like every change-code method here, it returns nothing and never reports a denial itself.
    /// Whatever feedback a denied user gets comes from CanAccess.
    /// </summary>
    public void ChangeCurrencyCode()
    {
      if (!CanAccess("TOOLS_CC_CURRENCY_CODE"))
        return;
      using (Tools.ChangeCode.FormChangeCurrency myForm = new Tools.ChangeCode.FormChangeCurrency(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// Each change form gets the same myDBSetting as its only argument, so all of them work against
    /// the database this helper was set up with.
    /// </summary>
    public void ChangeUserID()
    {
      if (!CanAccess("TOOLS_CC_USER_ID"))
        return;
      using (Tools.ChangeCode.FormChangeUserID myForm = new Tools.ChangeCode.FormChangeUserID(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// The id string has to match an access right known to CanAccess. A misspelt literal is not
    /// caught at compile time here.
    /// </summary>
    public void ChangeBranchCode()
    {
      if (!CanAccess("TOOLS_CC_BRANCH_CODE"))
        return;
      using (Tools.ChangeCode.FormChangeBranch myForm = new Tools.ChangeCode.FormChangeBranch(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// Opens the dialog for changing an account number, behind the TOOLS_CC_ACCNO right.
    /// </summary>
    public void ChangeAccountCode()
    {
      if (!CanAccess("TOOLS_CC_ACCNO"))
        return;
      using (Tools.ChangeCode.FormChangeAccNo myForm = new Tools.ChangeCode.FormChangeAccNo(myDBSetting))
        myForm.ShowDialog();
    }

    public void ChangeProjectCode()
    {
      if (!CanAccess("TOOLS_CC_PROJNO"))
        return;
      using (Tools.ChangeCode.FormChangeProjNo myForm = new Tools.ChangeCode.FormChangeProjNo(myDBSetting))
        myForm.ShowDialog();
    }

    public void ChangeDeptCode()
    {
      if (!CanAccess("TOOLS_CC_DEPTNO"))
        return;
      using (Tools.ChangeCode.FormChangeDeptNo myForm = new Tools.ChangeCode.FormChangeDeptNo(myDBSetting))
        myForm.ShowDialog();
    }

    public void ChangeMemberNo()
    {
      if (!CanAccess("TOOLS_CC_MEMBERNO"))
        return;
      using (Tools.ChangeCode.FormChangeMemberNo myForm = new Tools.ChangeCode.FormChangeMemberNo(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// The sales agent and purchase agent changes are separate dialogs with separate rights, so a
    /// user can be allowed one and not the other.
    /// </summary>
    public void ChangeSalesAgent()
    {
      if (!CanAccess("TOOLS_CC_SALES_AGENT"))
        return;
      using (Tools.ChangeCode.FormChangeSalesAgent myForm = new Tools.ChangeCode.FormChangeSalesAgent(myDBSetting))
        myForm.ShowDialog();
    }
    public void ChangePurchaseAgent()
    {
      if (!CanAccess("TOOLS_CC_PURCHASE_AGENT"))
        return;
      using (Tools.ChangeCode.FormChangePurchaseAgent myForm = new Tools.ChangeCode.FormChangePurchaseAgent(myDBSetting))
        myForm.ShowDialog();
    }

    public void ChangePaymentMethod()
    {
      if (!CanAccess("TOOLS_CC_PAYMENTMETHOD"))
        return;
      using (Tools.ChangeCode.FormChangePaymentMethod myForm = new Tools.ChangeCode.FormChangePaymentMethod(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// Uses the enum-derived id, like the withholding tax code change, rather than a literal.
    /// </summary>
    public void ChangeTariffCode()
    {
      if (!CanAccess(Authentication.AccessRightStringId.TOOLS_CC_TARIFF_CODE.ToString()))
        return;
      using (Tools.ChangeCode.FormChangeTariffCode myForm = new Tools.ChangeCode.FormChangeTariffCode(myDBSetting))
        myForm.ShowDialog();
    }

    /// <summary>
    /// Hands the address string to Process.Start, which opens it with the shell's default handler.
    /// No access right is checked here, unlike the change-code methods.
    /// </summary>
    public void OpenTelroNexForum()
    {
      System.Diagnostics.Process.Start("http://forum.example/forum");
    }

    /// <summary>
    /// Opens a search address the same way, also without an access check.
    /// </summary>
    public void OpenLearningTelroNexOnYouTube()
    {
      System.Diagnostics.Process.Start("http://www.youtube.com/results?search_query=telronex+accounting&search_type=&aq=f");
    }

    /// <summary>
    /// Returns false when access is denied, so a caller that rebuilds the menu on true leaves it
    /// alone. Otherwise it returns the manager form's own flag after the user closes it.
    /// </summary>
    public bool PlugInManager()
    {
      if (!CanAccess("TOOLS_PLUGINS_OPEN"))
        return false;
      using (FormPlugInManager myForm = new FormPlugInManager(myDBSetting))
      {
        myForm.ShowDialog();
        // The flag is read inside the using block, so it is taken before the form is disposed.
        return myForm.NeedRefreshMainMenu;
      }
    }

    /// <summary>
    /// Expects e.Item to be a BarButtonItem whose Tag holds a PlugIn.MenuItem. Any other item type
    /// or tag object fails the cast with InvalidCastException, and a null Tag gives a
    /// NullReferenceException when ReferenceType is read.
    /// </summary>
    public void InvokePlugInsMenuItem(ItemClickEventArgs e)
    {
      Type type = ((PlugIn.MenuItem)((BarButtonItem)e.Item).Tag).ReferenceType;
      MenuItemAttribute attr = null;
      System.Type attrType = typeof(MenuItemAttribute);
      // With inherit set to false, only a MenuItemAttribute declared on the plug-in type itself is
      // found, not one on its base classes. Only the first match is used.
      object[] result = type.GetCustomAttributes(attrType, false);
      // When the type has no attribute, attr stays null. No access right is checked and the type
      // can never take the dialog branch below.
      if (result.Length > 0)
      {
        attr = (MenuItemAttribute)result[0];
        // An empty OpenAccessRight means the item is open to everyone. A non-empty one is checked
        // against the current user, and a refusal simply ends the click with nothing opened.
        if (attr.OpenAccessRight.Length > 0 && !myUserAuthentication.AccessRight.IsAccessible(attr.OpenAccessRight, true))
          return;
      }
      // The lookup asks for a public constructor whose parameter list is the runtime type of
      // myDBSetting. A plug-in with only a parameterless constructor, or one with extra
      // parameters, is not found here.
      System.Reflection.ConstructorInfo ctor = type.GetConstructor(new Type[] { myDBSetting.GetType() });
      if (ctor == null)
      {
        // This is the only failure the method reports to the user. The access refusal above
        // returns without a message.
        AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_InvalidConstructorFound));
        return;
      }

      // XtraForm derives from Form, so the walk up the base types stops at XtraForm for DevExpress
      // forms before it can reach Form. For a plain Windows Forms form it stops at Form.
      Type xtraFormType = typeof(XtraForm);
      Type formType = typeof(Form);
      Type t = type;
      // After the loop, t is XtraForm, Form, or null. Null means the type is not a form at all,
      // for example a class that does its work in its constructor.
      while (t != null && !t.Equals(formType) && !t.Equals(xtraFormType))
        t = t.BaseType;
      // Any form type goes down this branch. The rest of the choice depends only on the attribute.
      if (t != null)
      {
        // A form is shown modally only when its attribute asks for it. Both inner branches invoke
        // the constructor with myDBSetting and call ShowDialog through Form, so XtraForm and Form
        // plug-ins behave the same here.
        if (attr != null && attr.ShowAsDialog)
        {
          // Here t can only be Form or XtraForm, so exactly one of the two inner branches runs.
          if (t.Equals(formType))
            ((Form)ctor.Invoke(new object[] { myDBSetting })).ShowDialog();
          else if (t.Equals(xtraFormType))
            ((Form)(XtraForm)ctor.Invoke(new object[] { myDBSetting })).ShowDialog();
        }
        else
          LaunchAppForm(type.AssemblyQualifiedName);
      }
      else
        ctor.Invoke(new object[] { myDBSetting });
    }
    #endregion 

    /// <summary>
    /// Each call resolves the titles through the Localizer again, so the match follows the current
    /// UI language. string.Compare with two arguments is case-sensitive and culture-aware, so the
    /// title must equal the localized text exactly. Branches are tried in order and the first equal
    /// one wins. If two ids ever localize to the same text, the earlier command runs, and a title
    /// that matches nothing does nothing. For example, a title equal to the localized Invoice text
    /// reaches FormInvoiceCmd.NewDocument with myDBSetting.
    /// </summary>
    public void NewFunction(string title)
    {
      // Most branches create a document through a command's static NewDocument. Item, account
      // maintenance, bank reconciliation, the two analyses and POS call members of this helper
      // instead. Cash receipt and cash payment use one command with a CashBookType, while the cash
      // transaction title calls the overload without a type. The last six titles come from
      // MainEntryStringId rather than ALLFUNCTIONSStringId.
      if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Item)) == 0)
        NewItem();
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Debtor)) == 0)
        FormDebtorCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Creditor)) == 0)
        FormCreditorCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Quotation)) == 0)
        FormQuotationCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SalesOrder)) == 0)
        FormSalesOrderCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryOrder)) == 0)
        FormDeliveryOrderCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Invoice)) == 0)
        FormInvoiceCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashSale)) == 0)
        FormCashSaleCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CreditNote)) == 0)
        FormCreditNoteCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DebitNote)) == 0)
        FormDebitNoteCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelSO)) == 0)
        FormCancelSOCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.DeliveryReturn)) == 0)
        FormDeliveryReturnCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.Consignment)) == 0)
        FormConsignmentCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.RequestQuotation)) == 0)
        FormRequestQuotationCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseOrder)) == 0)
        FormPurchaseOrderCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReceivedNote)) == 0)
        FormGoodsReceivedNoteCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseInvoice)) == 0)
        FormPurchaseInvoiceCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPurchase)) == 0)
        FormCashPurchaseCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.PurchaseReturn)) == 0)
        FormPurchaseReturnCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CancelPO)) == 0)
        FormCancelPOCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.GoodsReturn)) == 0)
        FormGoodsReturnCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.SupplierConsignment)) == 0)
        FormSupplierConsignmentCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARInvoice)) == 0)
        FormARInvoiceCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARCreditNote)) == 0)
        FormARCNCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDebitNote)) == 0)
        FormARDNCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARPayment)) == 0)
        FormARPaymentCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARRefund)) == 0)
        FormARRefundCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARAndAPContra)) == 0)
        FormContraCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.ARDeposit)) == 0)
        FormARDepositCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APInvoice)) == 0)
        FormAPInvoiceCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APCreditNote)) == 0)
        FormAPCNCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDebitNote)) == 0)
        FormAPDNCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APPayment)) == 0)
        FormAPPaymentCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APRefund)) == 0)
        FormAPRefundCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.APDeposit)) == 0)
        FormAPDepositCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAdjustment)) == 0)
        FormStockAdjustmentCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockIssue)) == 0)
        FormStockIssueCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockReceive)) == 0)
        FormStockReceiveCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockTransfer)) == 0)
        FormStockTransferCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockWriteOff)) == 0)
        FormStockWriteOffCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUOMConversion)) == 0)
        FormStockUOMConversionCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockUpdateCost)) == 0)
        FormStockUpdateCostCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.StockAssembly)) == 0)
        FormStockAssemblyCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashReceipt)) == 0)
        FormCashBookCmd.NewDocument(myDBSetting, CashBookType.Receipt);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.CashPayment)) == 0)
        FormCashBookCmd.NewDocument(myDBSetting, CashBookType.Payment);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.JournalEntry)) == 0)
        FormJournalEntryCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.AccountMaintenance)) == 0)
        AccountMaintenance();
      else if (string.Compare(title, Localizer.GetString(ALLFUNCTIONSStringId.BankReconciliation)) == 0)
        BankReconciliation();
      else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensSalesAnalysis)) == 0)
        MultiDimensionalSalesAnalysis();
      else if (string.Compare(title, Localizer.GetString(MainEntryStringId.MultiDimensPurchaseAnalysis)) == 0)
        MultiDimensionalPurchaseAnalysis();
      else if (string.Compare(title, Localizer.GetString(MainEntryStringId.StockAssemblyOrder)) == 0)
        FormStockAssemblyOrderCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(MainEntryStringId.CashTransaction)) == 0)
        FormCashBookCmd.NewDocument(myDBSetting);
      else if (string.Compare(title, Localizer.GetString(MainEntryStringId.POS)) == 0)
        POSFrontEnd();
    }
  }
}
