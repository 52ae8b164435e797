/*
 * Gates the application's menu commands and opens the matching screens. The constructor takes the
 * main form, database setting and bar manager, fetches the UserAuthentication for that setting,
 * and derives two flags from its network user type. Each command method first asks CanAccess with
 * a command ID. Most then also check one of those flags, and only after both pass do they hand the
 * form's assembly-qualified type name to a launcher. The launcher builds a ThreadForm with
 * constructor arguments and InitForm as its setup callback, which merges the new form into the
 * main menu or gives it its own window menu and a suffixed title, then sets its window state.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.Data;

using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        /// <summary>
        /// Main form whose Text is appended to the titles of unmerged forms, handed to menu
        /// merging, and passed as a constructor argument by LaunchAppFormWithBarManager.
        /// </summary>
        private Form myMainForm;
        /// <summary>
        /// When null, InitForm sends every form down the window-menu path and never merges menus.
        /// LaunchAppFormWithBarManager calls GetType on it, so that launcher needs it non-null.
        /// </summary>
        private BarManager myBarManager;
        /// <summary>
        /// Database setting used to look up authentication and registry values, and passed as the
        /// first constructor argument to most launched forms.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// True when the network user type is Both or AccountNetworkUserOnly. The account-side
        /// commands (AR, AP, GL, GST, reports and a few maintenance screens) return without opening
        /// anything when it is false.
        /// </summary>
        private bool myIsAccountNetworkUserType = false;
        /// <summary>
        /// True for Both or StockNetworkUserOnly. It gates the stock, sales, purchase, item, member
        /// and address screens.
        /// </summary>
        private bool myIsStockNetworkUserType = false;

        /// <summary>
        /// Supplies the login user ID, the network user type and the access-right object that every
        /// check in this class reads.
        /// </summary>
        private UserAuthentication myUserAuthentication = null;

        /// <summary>
        /// Both flags are computed once here, from the network user type at construction time. For
        /// example, StockNetworkUserOnly gives account false and stock true, and Both sets both
        /// true; any other value leaves both false, which blocks every flag-gated command.
        /// </summary>
        public MainFormHelper(Form mainForm, DBSetting dbSetting, BarManager barManager)
        {
            myMainForm = mainForm;
            myDBSetting = dbSetting;
            myBarManager = barManager;
            // Must run before the flag assignments because both of them read through this object;
            // a null result would make the next two lines throw.
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            myIsAccountNetworkUserType = (myUserAuthentication.NetworkUserType == NetworkUserType.Both || myUserAuthentication.NetworkUserType == NetworkUserType.AccountNetworkUserOnly);
            myIsStockNetworkUserType = (myUserAuthentication.NetworkUserType == NetworkUserType.Both || myUserAuthentication.NetworkUserType == NetworkUserType.StockNetworkUserOnly);
        }

        /// <summary>
        /// Answers whether the user may run a command, using the access-right overload with an
        /// extra true argument. An AppException from the lookup is shown to the user as an error
        /// and treated as denial; exceptions of any other type reach the caller. Every command
        /// method below goes through this check.
        /// </summary>
        private bool CanAccess(string cmdID)
        {
            // Tested before the try block, so a missing access-right object denies silently,
            // without any message.
            if (myUserAuthentication.AccessRight == null)
                return false;

            try
            {
                return myUserAuthentication.AccessRight.IsAccessible(cmdID, true);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same lookup as CanAccess but through the single-argument overload. Every exception is
        /// swallowed and turned into false with no message shown.
        /// </summary>
        private bool CanShow(string cmdID)
        {
            if (myUserAuthentication.AccessRight == null)
                return false;

            try
            {
                return myUserAuthentication.AccessRight.IsAccessible(cmdID);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Setup callback given to every ThreadForm built here. The window state starts as
        /// Maximized. With a bar manager, a form qualifies for menu merging if it carries
        /// SingleInstanceThreadFormAttribute on its own class (inherit is false, so base-class
        /// attributes are ignored) or implements an interface named IAppForm. Any other form gets a
        /// window menu and the main form's title appended instead.
        /// </summary>
        public void InitForm(Form form)
        {
            FormWindowState wsState = FormWindowState.Maximized;

            if (myBarManager != null)
            {
                Type frmType = form.GetType();
                object[] classAttributes = frmType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

                // GetInterface matches by a name string rather than by a type reference. A form
                // that implements IAppForm but carries no attribute keeps the Maximized default
                // and is always merged.
                if ((classAttributes.Length > 0) || (frmType.GetInterface("IAppForm") != null))
                {
                    bool isMergeMainMenu = true;

                    if (classAttributes.Length > 0)
                    {
                        // Only the first attribute instance is read; it supplies both the window
                        // state and whether to merge.
                        SingleInstanceThreadFormAttribute wndAttribute = (SingleInstanceThreadFormAttribute)classAttributes[0];
                        wsState = wndAttribute.WindowState;
                        isMergeMainMenu = wndAttribute.MergeMainMenu;
                    }

                    // A merged form keeps its own title, and the main form's text goes to the
                    // merge call instead. When the attribute turns merging off, the form gets
                    // neither a merged menu nor a window menu.
                    if (isMergeMainMenu)
                        XtraBarUtil.MergeMainMenu(form, myBarManager, myMainForm.Text);
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    // For example, a form titled "Invoice" under a main form titled "Main" ends up
                    // titled "Invoice - Main".
                    form.Text = form.Text + " - " + myMainForm.Text;
                }
            }
            else
            {
                // With no bar manager, every form takes this path whatever attributes it carries,
                // and keeps the Maximized default.
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainForm.Text;
            }
            // Applied last so it covers every branch; only the attribute path can replace
            // Maximized.
            form.WindowState = wsState;
        }

        #region ISimpleThreadFormLauncher members
        /// <summary>
        /// Opens a form whose constructor receives the database setting, the main form's title and
        /// the bar manager, in that order. The type array is built from the runtime types of the
        /// same values, so the two arrays line up position by position. Calling GetType on a null
        /// bar manager or title would throw before any form is created.
        /// </summary>
        public void LaunchAppFormWithBarManager(string className)
        {
            ThreadForm frm = new ThreadForm(className,
                    new Type[] { myDBSetting.GetType(),
                                 myMainForm.Text.GetType(),
                                 myBarManager.GetType() },
                    new object[] { myDBSetting, myMainForm.Text, myBarManager }, new ThreadForm.InitForm(InitForm));
            frm.Show();
        }

        /// <summary>
        /// The launcher used by nearly every command method: the form's constructor receives only
        /// the database setting, with its type in the matching slot.
        /// </summary>
        public void LaunchAppForm(string className)
        {
            ThreadForm frm = new ThreadForm(className,
                    new Type[] { myDBSetting.GetType() },
                    new object[] { myDBSetting }, new ThreadForm.InitForm(InitForm));
            frm.Show();
        }

        /// <summary>
        /// Passes empty type and argument arrays, so no constructor arguments are supplied;
        /// InitForm still runs as the callback.
        /// </summary>
        public void LaunchNoArgumentAppForm(string className)
        {
            ThreadForm frm = new ThreadForm(className, new Type[0], new object[0], new ThreadForm.InitForm(InitForm));
            frm.Show();
        }
        #endregion

        /// <summary>
        /// Like most general-maintenance screens, this checks only the access right and consults no
        /// network user type flag.
        /// </summary>
        public void LocationMaintenance()
        {
            if (!CanAccess("STK_LOCATION_OPEN")) return;
            // The form is named through typeof, so renaming or moving the class breaks the build
            // instead of producing a bad name string at run time.
            LaunchAppForm(typeof(Stock.Location.FormLocationMaintenance).AssemblyQualifiedName);
        }

        public void DocumentNumberFormatMaintenance()
        {
            if (!CanAccess("GM_DOCNOFORMAT_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.DocumentNoFormat.FormDocumentNoMaintenance).AssemblyQualifiedName);
        }

        public void AreaMaintenance()
        {
            if (!CanAccess("GM_AREA_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.Area.FormAreaMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// The command ID is the enum member's name from ToString, so renaming the member changes
        /// the ID that is checked. Unlike the neighbouring maintenance screens, this one also
        /// requires the stock flag.
        /// </summary>
        public void AddressMaintenance()
        {
            if (!CanAccess(AccessRightStringId.GM_ADDR_OPEN.ToString()) || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.Address.FormAddressMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// Account-side pattern: with the short-circuit ||, CanAccess runs first. A lookup error
        /// message can therefore appear even for a user whose network type would have blocked the
        /// screen anyway.
        /// </summary>
        public void ARInvoiceEntry()
        {
            if (!CanAccess("AR_IV_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARInvoice.FormARInvoiceCmd).AssemblyQualifiedName);
        }

        public void ARReceivePayment()
        {
            if (!CanAccess("AR_PMT_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARPayment.FormARPaymentCmd).AssemblyQualifiedName);
        }

        public void ARDebitNoteEntry()
        {
            if (!CanAccess("AR_DN_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARDN.FormARDNCmd).AssemblyQualifiedName);
        }

        public void ARCreditNoteEntry()
        {
            if (!CanAccess("AR_CN_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARCN.FormARCNCmd).AssemblyQualifiedName);
        }

        public void ARRefundEntry()
        {
            if (!CanAccess("AR_RF_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARRefund.FormARRefundCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The contra screen is gated by an AR-prefixed ID together with the account flag.
        /// </summary>
        public void ARAPContraEntry()
        {
            if (!CanAccess("AR_AP_CONTRA_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.Contra.FormContraCmd).AssemblyQualifiedName);
        }

        public void ARDepositEntry()
        {
            if (!CanAccess("AR_DP_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARDeposit.FormARDepositCmd).AssemblyQualifiedName);
        }

        public void APInvoiceEntry()
        {
            if (!CanAccess("AP_IV_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APInvoice.FormAPInvoiceCmd).AssemblyQualifiedName);
        }

        public void APPayment()
        {
            if (!CanAccess("AP_PMT_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APPayment.FormAPPaymentCmd).AssemblyQualifiedName);
        }

        public void APDebitNoteEntry()
        {
            if (!CanAccess("AP_DN_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APDN.FormAPDNCmd).AssemblyQualifiedName);
        }

        public void APCreditNoteEntry()
        {
            if (!CanAccess("AP_CN_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APCN.FormAPCNCmd).AssemblyQualifiedName);
        }

        public void APRefundEntry()
        {
            if (!CanAccess("AP_RF_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APRefund.FormAPRefundCmd).AssemblyQualifiedName);
        }

        public void APDepositEntry()
        {
            if (!CanAccess("AP_DP_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APDeposit.FormAPDepositCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// A general-maintenance screen that, unlike most of its neighbours, also requires the
        /// account flag.
        /// </summary>
        public void PaymentMethodMaintenance()
        {
            if (!CanAccess("GM_PAYMENTMETHOD_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.PaymentMethod.FormPaymentMethodMaintenance).AssemblyQualifiedName);
        }

        public void SalesAgentMaintenance()
        {
            if (!CanAccess("GM_SALES_AGENT_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.SalesAgent.FormSalesAgentMaint).AssemblyQualifiedName);
        }

        public void PurchaseAgentMaintenance()
        {
            if (!CanAccess("GM_PURCHASE_AGENT_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.PurchaseAgent.FormPurchaseAgentMaint).AssemblyQualifiedName);
        }

        public void CurrencyMaintenance()
        {
            if (!CanAccess("GM_CURRENCY_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.Currency.FormCurrencyMaint).AssemblyQualifiedName);
        }

        public void TermsMaintenance()
        {
            if (!CanAccess("GM_CREDIT_TERM_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.Terms.FormTermsMaintenance).AssemblyQualifiedName);
        }

        public void TaxTypeMaintenance()
        {
            if (!CanAccess("GM_TAXTYPE_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.TaxType.FormTaxTypeMaintenance).AssemblyQualifiedName);
        }

        public void WithholdingTaxMaintenance()
        {
            if (!CanAccess(AccessRightStringId.GM_WHT_OPEN.ToString())) return;
            LaunchAppForm(typeof(GeneralMaint.WithholdingTax.FormWithholdingTaxMaintenance).AssemblyQualifiedName);
        }

        public void TaxDocumentNoMaintenance()
        {
            if (!CanAccess("GM_TAXDOCUMENT_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.TaxDocument.FormTaxDocumentMaint).AssemblyQualifiedName);
        }

        /// <summary>
        /// Journal type maintenance is likewise gated by the account flag.
        /// </summary>
        public void JournalTypeMaintenance()
        {
            if (!CanAccess("GM_JETYPE_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.JournalType.FormJournalMaint).AssemblyQualifiedName);
        }

        /// <summary>
        /// Built directly rather than through LaunchAppForm because the constructor takes a second
        /// argument, the Project member of ProjectType. Its type is taken from GetType on that enum
        /// value, which keeps the two arrays parallel.
        /// </summary>
        public void ProjectMaintenance()
        {
            if (!CanAccess("GM_PROJECT_OPEN")) return;
            ThreadForm frm = new ThreadForm(
                    typeof(GeneralMaint.Project.FormProjectMaintenance).AssemblyQualifiedName,
                    new Type[] { myDBSetting.GetType(), GeneralMaint.Project.ProjectType.Project.GetType() },
                    new object[] { myDBSetting, GeneralMaint.Project.ProjectType.Project }, new ThreadForm.InitForm(InitForm));
            frm.Show();
        }

        public void DepartmentMaintenance()
        {
            if (!CanAccess("GM_DEPT_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.Department.FormDeptMaint).AssemblyQualifiedName);
        }

        /// <summary>
        /// The member, member type and race screens require the stock flag.
        /// </summary>
        public void MemberMaintenance()
        {
            if (!CanAccess("GM_MEMBER_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.MemberMaintenance.FormMemberMaintenance).AssemblyQualifiedName);
        }

        public void MemberTypeMaintenance()
        {
            if (!CanAccess("GM_MEMBERTYPE_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.MemberTypeMaintenance.FormMemberTypeMaintenance).AssemblyQualifiedName);
        }

        public void RaceMaintenance()
        {
            if (!CanAccess("GM_RACE_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(GeneralMaint.RaceMaintenance.FormRaceMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// From here through the GST commands, the fixed-asset, account and audit-file screens
        /// require the account flag.
        /// </summary>
        public void FixedAssetDisposalEntry()
        {
            if (!CanAccess("GL_FADISPOSAL_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FADisposal.FormFADisposal).AssemblyQualifiedName);
        }

        public void AccountMaintenance()
        {
            if (!CanAccess("GL_ACC_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.AccountMaintenance.FormAccountMaintenance).AssemblyQualifiedName);
        }

        public void GenerateIRASAuditFile()
        {
            if (!CanAccess("GL_IAF_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(Iras.FormIRAS).AssemblyQualifiedName);
        }

        /// <summary>
        /// The GST commands take their IDs from AccessRightStringId member names rather than string
        /// literals.
        /// </summary>
        public void GSTProcessor()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_MAIN_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GSTProcessor.FormGSTProcessorCmd).AssemblyQualifiedName);
        }

        public void GSTInstantInfo()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_INSTANT_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GSTProcessor.FormGSTInstantInfo).AssemblyQualifiedName);
        }

        /// <summary>
        /// Opens a modal dialog on the calling thread instead of a ThreadForm. InitForm is not
        /// applied, the call blocks until the dialog closes, and the using block disposes the form
        /// afterwards.
        /// </summary>
        public void GSTSettings()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_SETTING_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            using (GL.GSTSetting.FormGSTSetting frmGSTSetting = new GL.GSTSetting.FormGSTSetting(myDBSetting))
            {
                frmGSTSetting.ShowDialog();
            }
        }

        public void GSTPartialExemption()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_PARTIAL_EXEMPTION_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GSTProcessor.FormGSTPartialExemptionMaint).AssemblyQualifiedName);
        }

        public void GSTCapitalGoodsMaintenance()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_GOODS_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GSTProcessor.FormGSTCapitalGoodsCmd).AssemblyQualifiedName);
        }

        public void GSTCapitalGoodsAdjustmentSchedule()
        {
            if (!CanAccess(AccessRightStringId.GL_GST_GOODS_ADJ_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GSTProcessor.FormGSTCapitalGoodsAdjustmentSchedule).AssemblyQualifiedName);
        }

        /// <summary>
        /// Debtor and creditor maintenance and their type screens check only the access right, with
        /// no network flag.
        /// </summary>
        public void DebtorMaint()
        {
            if (!CanAccess("AR_DEBTOR_MAINTENANCE_OPEN")) return;
            LaunchAppForm(typeof(ARAP.Debtor.FormDebtorCmd).AssemblyQualifiedName);
        }

        public void CreditorMaint()
        {
            if (!CanAccess("AP_CREDITOR_MAINTENANCE_OPEN")) return;
            LaunchAppForm(typeof(ARAP.Creditor.FormCreditorCmd).AssemblyQualifiedName);
        }

        public void DebtorTypeMaintenance()
        {
            if (!CanAccess("GM_DEBTORTYPE_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.DebtorType.FormDebtorTypeMaint).AssemblyQualifiedName);
        }

        public void CreditorTypeMaintenance()
        {
            if (!CanAccess("GM_CREDITORTYPE_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.CreditorType.FormCreditorTypeMaint).AssemblyQualifiedName);
        }

        public void DNTypeMaintenance()
        {
            if (!CanAccess("GM_DNTYPE_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.DNType.FormDebitNoteTypeMaint).AssemblyQualifiedName);
        }

        public void CNTypeMaintenance()
        {
            if (!CanAccess("GM_CNTYPE_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.CNType.FormCreditNoteTypeMaint).AssemblyQualifiedName);
        }

        /// <summary>
        /// The ADMIN login bypasses the check entirely: because &amp;&amp; short-circuits,
        /// CanAccess is not even called, so no error message can appear. The comparison is an
        /// exact, case-sensitive string match. Any other user needs GM_USER_OPEN, and no network
        /// flag is checked.
        /// </summary>
        public void UsersMaintenance()
        {
            if ((myUserAuthentication.LoginUserID != "ADMIN") && !CanAccess("GM_USER_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.UsersMaintenance.FormUsersMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// Requires the item right and the stock flag. It then picks between two screens that share
        /// the class name FormItemCmd in different namespaces: true opens the one under Stock.Item,
        /// false the one under Stock.OldItem.
        /// </summary>
        public void ItemMaintenance()
        {
            if (!CanAccess("STK_ITEM_OPEN") || !myIsStockNetworkUserType)
                return;

            // The registry is read on every call, so a change to the compatibility setting takes
            // effect on the next menu click without recreating this helper.
            if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Compatibility.UseNewItemMaintenance()))
            {
                LaunchAppForm(typeof(Stock.Item.FormItemCmd).AssemblyQualifiedName);
            }
            else
            {
                LaunchAppForm(typeof(Stock.OldItem.FormItemCmd).AssemblyQualifiedName);
            }
        }

        /// <summary>
        /// Every sales and purchase document command from here on needs the stock flag in addition
        /// to its own access right.
        /// </summary>
        public void BonusPointAdjustment()
        {
            if (!CanAccess("INV_BP_ADJ_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentCmd).AssemblyQualifiedName);
        }

        public void Quotation()
        {
            if (!CanAccess("INV_SALES_QT_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Quotation.FormQuotationCmd).AssemblyQualifiedName);
        }

        public void SalesOrder()
        {
            if (!CanAccess("INV_SALES_SO_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.SalesOrder.FormSalesOrderCmd).AssemblyQualifiedName);
        }

        public void DeliveryOrder()
        {
            if (!CanAccess("INV_SALES_DO_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderCmd).AssemblyQualifiedName);
        }

        public void Invoice()
        {
            if (!CanAccess("INV_SALES_IV_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Invoice.FormInvoiceCmd).AssemblyQualifiedName);
        }

        public void CashSale()
        {
            if (!CanAccess("INV_SALES_CS_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CashSale.FormCashSaleCmd).AssemblyQualifiedName);
        }

        public void DebitNote()
        {
            if (!CanAccess("INV_SALES_DN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DebitNote.FormDebitNoteCmd).AssemblyQualifiedName);
        }

        public void CreditNote()
        {
            if (!CanAccess("INV_SALES_CN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CreditNote.FormCreditNoteCmd).AssemblyQualifiedName);
        }

        public void CancelSO()
        {
            if (!CanAccess("INV_SALES_XS_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CancelSO.FormCancelSOCmd).AssemblyQualifiedName);
        }

        public void DeliveryReturn()
        {
            if (!CanAccess("INV_SALES_DR_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryReturn.FormDeliveryReturnCmd).AssemblyQualifiedName);
        }

        public void Consignment()
        {
            if (!CanAccess("INV_SALES_CSGN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Consignment.FormConsignmentCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The purchase-side documents follow the same stock-gated pattern under INV_PURCHASE IDs.
        /// </summary>
        public void RequestQuotation()
        {
            if (!CanAccess("INV_PURCHASE_RQ_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.RequestQuotation.FormRequestQuotationCmd).AssemblyQualifiedName);
        }

        public void PurchaseOrder()
        {
            if (!CanAccess("INV_PURCHASE_PO_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderCmd).AssemblyQualifiedName);
        }

        public void GoodsReceive()
        {
            if (!CanAccess("INV_PURCHASE_GR_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNoteCmd).AssemblyQualifiedName);
        }

        public void PurchaseInvoice()
        {
            if (!CanAccess("INV_PURCHASE_PI_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoiceCmd).AssemblyQualifiedName);
        }

        public void CashPurchase()
        {
            if (!CanAccess("INV_PURCHASE_CP_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CashPurchase.FormCashPurchaseCmd).AssemblyQualifiedName);
        }

        public void PurchaseReturn()
        {
            if (!CanAccess("INV_PURCHASE_PR_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnCmd).AssemblyQualifiedName);
        }

        public void CancelPO()
        {
            if (!CanAccess("INV_PURCHASE_XP_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CancelPO.FormCancelPOCmd).AssemblyQualifiedName);
        }

        public void GoodsReturn()
        {
            if (!CanAccess("INV_PURCHASE_GT_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReturn.FormGoodsReturnCmd).AssemblyQualifiedName);
        }

        public void SupplierConsignment()
        {
            if (!CanAccess("INV_PURCHASE_CSGN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Stock documents are also stock-gated, each with its own STK ID.
        /// </summary>
        public void StockAdjustment()
        {
            if (!CanAccess("STK_ADJ_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockAdjustment.FormStockAdjustmentCmd).AssemblyQualifiedName);
        }

        public void StockIssue()
        {
            if (!CanAccess("STK_ISS_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockIssue.FormStockIssueCmd).AssemblyQualifiedName);
        }

        public void StockReceive()
        {
            if (!CanAccess("STK_RCV_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockReceive.FormStockReceiveCmd).AssemblyQualifiedName);
        }

        public void StockWriteOff()
        {
            if (!CanAccess("STK_WOFF_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockWriteOff.FormStockWriteOffCmd).AssemblyQualifiedName);
        }

        public void StockUOMConversion()
        {
            if (!CanAccess("STK_UConv_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockUOMConversion.FormStockUOMConversionCmd).AssemblyQualifiedName);
        }

        public void StockUpdateCost()
        {
            if (!CanAccess("STK_UCost_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockUpdateCost.FormStockUpdateCostCmd).AssemblyQualifiedName);
        }

        public void StockTransfer()
        {
            if (!CanAccess("STK_XFER_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.StockTransfer.FormStockTransferCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The assembly screens live under Manufacturing: this one checks an STK ID and the order
        /// screen an MF ID, and both need the stock flag.
        /// </summary>
        public void StockAssembly()
        {
            if (!CanAccess("STK_ASM_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Manufacturing.StockAssembly.FormStockAssemblyCmd).AssemblyQualifiedName);
        }

        public void StockAssemblyOrder()
        {
            if (!CanAccess("MF_ASMORDER_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Every command from here to the end of the file also needs the account flag.
        /// </summary>
        public void Ledger()
        {
            if (!CanAccess("GL_REPORT_LEDGER_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.Ledger.FormLedger).AssemblyQualifiedName);
        }

        public void JournalOfTransaction()
        {
            if (!CanAccess("GL_REPORT_JE_TRX_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.JournalOfTransaction.FormJournalOfTransaction).AssemblyQualifiedName);
        }

        /// <summary>
        /// The audit trail ID comes from the enum member's name, like the GST commands.
        /// </summary>
        public void AuditTrailListing()
        {
            if (!CanAccess(AccessRightStringId.GL_REPORT_TX_AUDIT_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.AuditTrailListing.FormAuditTrailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The AR and AP bad debt screens use separate enum-derived IDs and open different forms.
        /// </summary>
        public void ManageARBadDebt()
        {
            if (!CanAccess(AccessRightStringId.AR_BD_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.ARBadDebt.FormManageARBadDebt).AssemblyQualifiedName);
        }

        public void ManageAPBadDebt()
        {
            if (!CanAccess(AccessRightStringId.AP_BD_OPEN.ToString()) || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.APBadDebt.FormManageAPBadDebt).AssemblyQualifiedName);
        }

        /// <summary>
        /// The financial statement commands each open a different form from GL.FinancialReport
        /// under their own access ID.
        /// </summary>
        public void TrialBalance()
        {
            if (!CanAccess("GL_REPORT_TB_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FinancialReport.FormTrialBalanceCmd).AssemblyQualifiedName);
        }

        public void ProfitLossStatement()
        {
            if (!CanAccess("GL_REPORT_PL_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FinancialReport.FormProfitLossCmd).AssemblyQualifiedName);
        }

        public void BalanceSheetStatement()
        {
            if (!CanAccess("GL_REPORT_BS_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FinancialReport.FormBalanceSheetCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The account details command opens the group statement form.
        /// </summary>
        public void AccountDetails()
        {
            if (!CanAccess("GL_REPORT_DETAILS_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FinancialReport.FormGroupStatementCmd).AssemblyQualifiedName);
        }

        public void CashFlowStatement()
        {
            if (!CanAccess("GL_REPORT_CF_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.FinancialReport.FormCashFlowCmd).AssemblyQualifiedName);
        }
    }
}
