/*
 * Defines the fields and the constructor of a WinForms settings dialog built on DevExpress
 * controls, with tabs for GST control account, bad debt relief, delivery order, payment, gift
 * rule, realized gain/loss, imported service, special scheme, partial exemption and capital goods
 * adjustment settings. The constructor builds the designer controls, then creates the command and
 * authentication objects from the given DBSetting, then sets up the user controls.
 * SetModuleFeature shows or hides the partial exemption and capital goods controls from the module
 * controller's flags. It runs once while the form is built, and again whenever the module
 * controller calls the registered listener, which queues it onto the form's UI thread with
 * BeginInvoke.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once in the constructor from the DBSetting passed in; SetModuleFeature reads this
        /// field, so it must be assigned before SetModuleFeature is first called.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Created with GSTSettingCommand.Create from the same DBSetting.
        /// </summary>
        private GSTSettingCommand myCommand;
        /// <summary>
        /// Fetched through GetOrCreate with the same DBSetting, before InitializeUserControls runs.
        /// </summary>
        private Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Designer component container, separate from the controls declared below it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The controls declared from here to the end of this list are designer fields; they stay
        /// null until InitializeComponent runs in the constructor.
        /// </summary>
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnOK;
        private LookUpEdit luEdtGSTControlAccNo;
        private Label label7;
        private CheckEdit chkUseSummarySubmittedJE;
        private HyperLinkEdit hylinkEditOpenAccountMaint;
        private GroupControl groupControl1;
        private TextEdit textEditDebitAccNo;
        private TextEdit textEditAuthorizationKey;
        private TextEdit textEditSystemID;
        private TextEdit textEditCorporateID;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private LookUpEdit luEdtCIMBPaymentMethod;
        /// <summary>
        /// The tab control and its pages group the settings by topic; SetModuleFeature hides only
        /// tabPageCapitalGoodsAdj as a whole page.
        /// </summary>
        private XtraTabControl tabControlMain;
        private XtraTabPage tabPageGSTControlAccount;
        private XtraTabPage tabPageBadDebtRelief;
        private XtraTabPage tabPageGSTCIMB;
        private Label label11;
        private CheckEdit chkUseCancelledDocForBadDebt;
        private LookUpEdit luEdtARBDRDocNoFormat;
        private Label label14;
        private LookUpEdit luEdtAPBDDocNoFormat;
        private Label label13;
        private LookUpEdit luEdtAPBDRDocNoFormat;
        private Label label12;
        private LookUpEdit luEdtARBDDocNoFormat;
        private CheckEdit chkDoNotShowBankReconRemindMessage;
        private XtraTabPage tabPageGSTOnDO;
        private XtraTabPage tabPageGSTOnPayment;
        private XtraTabPage tabPageGiftRule;
        private XtraTabPage tabPageGSTOnRealizedGainLoss;
        private XtraTabPage tabPageImportedService;
        private XtraTabPage tabPageSpecialScheme;
        private XtraTabPage tabPageGSTDate;
        private Label label19;
        private LookUpEdit luEdtGSTControlDocNoFormat;
        private Label label2;
        private Label label3;
        private LookUpEdit luEdtARBDRAccNo;
        private LookUpEdit luEdtARBDAccNo;
        private Label label4;
        private LookUpEdit luEdtARBDRRAccNo;
        private Label label6;
        private Label label5;
        private LookUpEdit luEdtAPBDRAccNo;
        private LookUpEdit luEdtAPBDAccNo;
        private Label label1;
        private LookUpEdit luEdtAPBDRRAccNo;
        private Label label17;
        private LookUpEdit luEdtReverseGSTDODocNoFormat;
        private Label label18;
        private LookUpEdit luEdtGSTDODocNoFormat;
        private LookUpEdit luEdtGSTDOAccNo;
        private Label label9;
        private Label label15;
        private LookUpEdit luEdtReverseGSTPaymentDocNoFormat;
        private Label label16;
        private LookUpEdit luEdtGSTPaymentDocNoFormat;
        private LookUpEdit luEdtGSTPaymentAccNo;
        private Label label10;
        private Label label22;
        private LookUpEdit luEdtGSTGiftRuleDocNoFormat;
        private LookUpEdit luEdtGiftRuleGSTAccNo;
        private Label label8;
        private LookUpEdit luEdtGSTRealizedGainLossAccNo;
        private Label label23;
        private Label label24;
        private LookUpEdit luEdtGSTRealizedGainLossDocNoFormat;
        private LookUpEdit luEdtDeferredOutputTaxAccNo;
        private Label label20;
        private LookUpEdit luEdtDeferredInputTaxAccNo;
        private Label label21;
        private GroupControl groupControl3;
        private GroupControl groupControl2;
        private Label label26;
        private LookUpEdit luEdtGSTPaymentSalesAccNo;
        private Label label25;
        private LookUpEdit luEdtGiftRuleGSTSalesAccNo;
        private Label label27;
        private Label label28;
        private Label label29;
        private LookUpEdit luEdtImportedServiceSalesAccNo;
        private Label label30;
        private Label label31;
        private LookUpEdit luEdtATMSSalesAccNo;
        private Label label32;
        private Label label33;
        private LookUpEdit luEdtARBDRRSalesAccNo;
        private Label label34;
        private Label label35;
        private LookUpEdit luEdtAPBDRSalesAccNo;
        private Label label36;
        private Label label37;
        private LookUpEdit luEdtARBDRRDocNoFormat;
        private Label label38;
        private LookUpEdit luEdtAPBDRRDocNoFormat;
        /// <summary>
        /// The partial exemption page itself is never hidden here; SetModuleFeature hides only some
        /// of the labels, editors and the check box on it.
        /// </summary>
        private XtraTabPage tabPagePartialExemption;
        private Label lblPartialExemptionAnnualAdjDocNoFormat;
        private LookUpEdit luEdtPartialExemptionAnnualAdjDocNoFormat;
        private Label lblPartialExemptionTaxablePeriodAdjDocNoFormat;
        private LookUpEdit luEdtPartialExemptionTaxablePeriodAdjDocNoFormat;
        private LookUpEdit luEdtPartialExemptionGSTExpensesAccNo;
        private Label label43;
        private Label label39;
        private LookUpEdit luEdtPartialExemptionSalesAccNo;
        private Label label40;
        private Label label41;
        private LookUpEdit luEdtPartialExemptionTaxablePeriodDocNoFormat;
        private LookUpEdit luEdtPartialExemptionAnnualAdjAccNo;
        private Label lblPartialExemptionAnnualAdjAccNo;
        private Label label46;
        private XtraTabPage tabPageCapitalGoodsAdj;
        private LookUpEdit luEdtCapitalGoodsAdjGSTExpensesAccNo;
        private Label label47;
        private Label label48;
        private LookUpEdit luEdtCapitalGoodsAdjSalesAccNo;
        private Label label49;
        private Label label50;
        private LookUpEdit luEdtCapitalGoodsAnnualAdjDocNoFormat;
        private LookUpEdit luEdtCapitalGoodsAdjGSTIncomeAccNo;
        private Label label51;
        /// <summary>
        /// Shown or hidden together with lblProcessPartialExemptionPeriodAdjDoc, following the
        /// partial exemption flag.
        /// </summary>
        private CheckEdit chkProcessPartialExemptionPeriodAdjDoc;
        private Label lblProcessPartialExemptionPeriodAdjDoc;
        private TextEdit txtATSSPLNo;
        private Label label42;
        private GroupControl groupControl5;
        private GroupControl groupControl4;
        private GroupControl groupControl7;
        private GroupControl groupControl6;
        /// <summary>
        /// This label and editor pair, like the first annual adjustment pair, is shown or hidden by
        /// the partial exemption flag.
        /// </summary>
        private Label lblPartialExemptionAnnualAdj2AccNo;
        private LookUpEdit luEdtPartialExemptionAnnualAdj2AccNo;
        private Label label45;
        private LookUpEdit luEdtPartialExemptionGSTExpenses2AccNo;

        /// <summary>
        /// Field initializers run before the constructor body, so every builder here already exists
        /// when InitializeComponent and InitializeUserControls run; each account lookup gets its
        /// own NormalAccountLookupEditBuilder instance, not a shared one.
        /// </summary>
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ARBDRLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ARBDLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ARBDRRLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ARBDRRSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder APBDRLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder APBDRSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder APBDLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder APBDRRLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GSTCtrlLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GiftRuleGSTLookUpEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GiftRuleGSTSalesLookUpEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GSTDOLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GSTPaymentLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GSTPaymentSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder GSTRealizedGainLossLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ImportedServiceSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder ATMSSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder DeferredInputLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder DeferredOutputLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder PartialExemptionGSTExpensesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder PartialExemptionAnnualAdjLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder PartialExemptionGSTExpenses2LookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder PartialExemptionAnnualAdj2LookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder PartialExemptionSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder CapitalGoodsAdjGSTExpensesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder CapitalGoodsAdjGSTIncomeLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        private XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder CapitalGoodsAdjSalesLookupEdit = new XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
        /// <summary>
        /// Unlike the account builders above, this one is a PaymentMethodLookupEditBuilder.
        /// </summary>
        private XtraUtils.LookupEditBuilder.PaymentMethodLookupEditBuilder CIMBPaymentMethod = new XtraUtils.LookupEditBuilder.PaymentMethodLookupEditBuilder();

        /// <summary>
        /// Each document number format builder gets a document type code in its constructor: most
        /// take "JE", but the ARBD builder takes "CN" and the APBD builder takes "PR", so swapping
        /// builders between editors would change which code they are built with.
        /// </summary>
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myARBDRDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myARBDRRDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myARBDDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("CN");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myAPBDRDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myAPBDRRDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myAPBDDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("PR");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myGSTDODocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myReverseGSTDODocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myGSTPaymentDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myReverseGSTPaymentDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myGSTRealizedGainLossDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myGSTControlDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myGSTGiftRuleDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myPartialExemptionTaxablePeriodDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myPartialExemptionTaxablePeriodAdjDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myPartialExemptionAnnualAdjDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");
        private XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder myCapitalGoodsAnnualAdjDocNoFormatLookupEditBuilder = new XtraUtils.LookupEditBuilder.DocNoFormatLookupEditBuilder("JE");

        /// <summary>
        /// Builds the dialog for one database setting; the field assignments must come before
        /// SetModuleFeature, which reads myDBSetting to find the module controller.
        /// </summary>
        public FormGSTSetting(DBSetting dbSetting)
        {
            // InitializeComponent has to run first so the designer controls exist before
            // System.Windows.Forms.FormUtils.AfterInitializeComponent works on them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Has to be set before SetModuleFeature runs two calls later, because that method
            // looks up the module controller through myDBSetting.
            this.myDBSetting = dbSetting;
            // The command and the authentication object are created here, before
            // InitializeUserControls, so both fields are already set when that call starts.
            myCommand = GSTSettingCommand.Create(dbSetting);
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);     
 
            // Runs after the designer controls, the builders and the command exist, so it can work
            // with all of them.
            InitializeUserControls();

            this.Icon = TelroNex.Application.Icon;
            // Applies the current module flags directly at construction, because the listener is
            // registered only on the next line and so cannot set the first state.
            this.SetModuleFeature();

            // Registers InvokeModuleFeature on the module controller for this DBSetting, passing
            // the form itself as the second argument; this is the last step, after every control
            // that SetModuleFeature touches exists.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
        }

        /// <summary>
        /// Listener callback; the controller argument is not used, because SetModuleFeature looks
        /// the controller up again from myDBSetting.
        /// </summary>
        private void InvokeModuleFeature(Controller.ModuleController controller)
        {
            // BeginInvoke posts SetModuleFeature to the form's UI thread and returns without
            // waiting, so the callback never changes control visibility on whatever thread it was
            // called from.
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Reads two module flags and sets visibility from them; it changes only visibility and
        /// never touches the values held in the editors.
        /// </summary>
        private void SetModuleFeature()
        {
            // The controller is fetched again through myDBSetting instead of being passed in, so
            // the call from the constructor and the calls from the listener read the same source.
            Controller.ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController; 

            // Both flags are read once and then reused, so every control toggled in this call
            // follows one consistent snapshot of the flags.
            bool partialExemptionVisible = controller.GSTPartialExemption.Enable;
            bool capitalGoodsAdjVisible = controller.GSTCapitalGoodsAdjustment.Enable;

            // Each label is toggled together with its editor, so a hidden editor never leaves its
            // caption showing.
            this.lblPartialExemptionAnnualAdjAccNo.Visible = partialExemptionVisible;
            this.luEdtPartialExemptionAnnualAdjAccNo.Visible = partialExemptionVisible;

            this.lblPartialExemptionAnnualAdj2AccNo.Visible = partialExemptionVisible;
            this.luEdtPartialExemptionAnnualAdj2AccNo.Visible = partialExemptionVisible;

            // The adjustment document number format editors follow the same partial exemption flag
            // as the annual adjustment account editors.
            this.lblPartialExemptionTaxablePeriodAdjDocNoFormat.Visible = partialExemptionVisible;
            this.luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.Visible = partialExemptionVisible;

            this.lblPartialExemptionAnnualAdjDocNoFormat.Visible = partialExemptionVisible;
            this.luEdtPartialExemptionAnnualAdjDocNoFormat.Visible = partialExemptionVisible;

            // The period adjustment check box and its label are also hidden when partial exemption
            // is off.
            this.chkProcessPartialExemptionPeriodAdjDoc.Visible = partialExemptionVisible;
            this.lblProcessPartialExemptionPeriodAdjDoc.Visible = partialExemptionVisible;

            // The capital goods page needs both flags: with partial exemption true and capital
            // goods true the page shows; with partial exemption false and capital goods true it is
            // still hidden; with partial exemption true and capital goods false it is hidden as
            // well.
            tabPageCapitalGoodsAdj.PageVisible = partialExemptionVisible && capitalGoodsAdjVisible;
        }
    }
}
