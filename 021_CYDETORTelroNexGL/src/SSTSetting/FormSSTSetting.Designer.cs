namespace CYDETOR.TelroNex.GL.SSTSetting
{
    partial class FormSSTSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSSTSetting));
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.luEdtSSTControlAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.hylinkEditOpenAccountMaint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageSSTControlAccount = new DevExpress.XtraTab.XtraTabPage();
            this.luEdtSSTPenaltyAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkUseSummarySubmittedJE = new DevExpress.XtraEditors.CheckEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.luEdtSSTControlDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.tabPageSSTOnPayment = new DevExpress.XtraTab.XtraTabPage();
            this.label26 = new System.Windows.Forms.Label();
            this.luEdtSSTPaymentSalesAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.luEdtReverseSSTPaymentDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.luEdtSSTPaymentDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.luEdtSSTPaymentAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPageSSTDate = new DevExpress.XtraTab.XtraTabPage();
            this.luEdtDeferredInputTaxAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.luEdtDeferredOutputTaxAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageImportedService = new DevExpress.XtraTab.XtraTabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.luEdtImportedServiceAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.luEdtImportedServiceSalesAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label30 = new System.Windows.Forms.Label();
            this.tabPageSalesTaxDeduction = new DevExpress.XtraTab.XtraTabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.luEdtSalesTaxDeductionDebitAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.luEdtSalesTaxDeductionCreditAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTControlAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageSSTControlAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPenaltyAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSummarySubmittedJE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTControlDocNoFormat.Properties)).BeginInit();
            this.tabPageSSTOnPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentSalesAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtReverseSSTPaymentDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentAccNo.Properties)).BeginInit();
            this.tabPageSSTDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDeferredInputTaxAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDeferredOutputTaxAccNo.Properties)).BeginInit();
            this.tabPageImportedService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtImportedServiceAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtImportedServiceSalesAccNo.Properties)).BeginInit();
            this.tabPageSalesTaxDeduction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSalesTaxDeductionDebitAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSalesTaxDeductionCreditAccNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // luEdtSSTControlAccNo
            // 
            resources.ApplyResources(this.luEdtSSTControlAccNo, "luEdtSSTControlAccNo");
            this.luEdtSSTControlAccNo.Name = "luEdtSSTControlAccNo";
            this.luEdtSSTControlAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTControlAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTControlAccNo.Properties.Buttons"))))});
            this.luEdtSSTControlAccNo.Properties.NullText = resources.GetString("luEdtSSTControlAccNo.Properties.NullText");
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // hylinkEditOpenAccountMaint
            // 
            resources.ApplyResources(this.hylinkEditOpenAccountMaint, "hylinkEditOpenAccountMaint");
            this.hylinkEditOpenAccountMaint.Name = "hylinkEditOpenAccountMaint";
            this.hylinkEditOpenAccountMaint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hylinkEditOpenAccountMaint.Properties.Appearance.BackColor")));
            this.hylinkEditOpenAccountMaint.Properties.Appearance.Options.UseBackColor = true;
            this.hylinkEditOpenAccountMaint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hylinkEditOpenAccountMaint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hylinkEditOpenAccountMaint_OpenLink);
            // 
            // tabControlMain
            // 
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedTabPage = this.tabPageSSTControlAccount;
            this.tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageSSTControlAccount,
            this.tabPageSSTOnPayment,
            this.tabPageSSTDate,
            this.tabPageImportedService,
            this.tabPageSalesTaxDeduction});
            // 
            // tabPageSSTControlAccount
            // 
            this.tabPageSSTControlAccount.Controls.Add(this.luEdtSSTPenaltyAccNo);
            this.tabPageSSTControlAccount.Controls.Add(this.label1);
            this.tabPageSSTControlAccount.Controls.Add(this.chkUseSummarySubmittedJE);
            this.tabPageSSTControlAccount.Controls.Add(this.label19);
            this.tabPageSSTControlAccount.Controls.Add(this.luEdtSSTControlDocNoFormat);
            this.tabPageSSTControlAccount.Controls.Add(this.luEdtSSTControlAccNo);
            this.tabPageSSTControlAccount.Controls.Add(this.label7);
            this.tabPageSSTControlAccount.Name = "tabPageSSTControlAccount";
            resources.ApplyResources(this.tabPageSSTControlAccount, "tabPageSSTControlAccount");
            // 
            // luEdtSSTPenaltyAccNo
            // 
            resources.ApplyResources(this.luEdtSSTPenaltyAccNo, "luEdtSSTPenaltyAccNo");
            this.luEdtSSTPenaltyAccNo.Name = "luEdtSSTPenaltyAccNo";
            this.luEdtSSTPenaltyAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTPenaltyAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTPenaltyAccNo.Properties.Buttons"))))});
            this.luEdtSSTPenaltyAccNo.Properties.NullText = resources.GetString("luEdtSSTPenaltyAccNo.Properties.NullText");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkUseSummarySubmittedJE
            // 
            resources.ApplyResources(this.chkUseSummarySubmittedJE, "chkUseSummarySubmittedJE");
            this.chkUseSummarySubmittedJE.Name = "chkUseSummarySubmittedJE";
            this.chkUseSummarySubmittedJE.Properties.Caption = resources.GetString("chkUseSummarySubmittedJE.Properties.Caption");
            this.chkUseSummarySubmittedJE.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // luEdtSSTControlDocNoFormat
            // 
            resources.ApplyResources(this.luEdtSSTControlDocNoFormat, "luEdtSSTControlDocNoFormat");
            this.luEdtSSTControlDocNoFormat.Name = "luEdtSSTControlDocNoFormat";
            this.luEdtSSTControlDocNoFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTControlDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTControlDocNoFormat.Properties.Buttons"))))});
            this.luEdtSSTControlDocNoFormat.Properties.NullText = resources.GetString("luEdtSSTControlDocNoFormat.Properties.NullText");
            // 
            // tabPageSSTOnPayment
            // 
            this.tabPageSSTOnPayment.Controls.Add(this.label26);
            this.tabPageSSTOnPayment.Controls.Add(this.luEdtSSTPaymentSalesAccNo);
            this.tabPageSSTOnPayment.Controls.Add(this.label25);
            this.tabPageSSTOnPayment.Controls.Add(this.label15);
            this.tabPageSSTOnPayment.Controls.Add(this.luEdtReverseSSTPaymentDocNoFormat);
            this.tabPageSSTOnPayment.Controls.Add(this.label16);
            this.tabPageSSTOnPayment.Controls.Add(this.luEdtSSTPaymentDocNoFormat);
            this.tabPageSSTOnPayment.Controls.Add(this.luEdtSSTPaymentAccNo);
            this.tabPageSSTOnPayment.Controls.Add(this.label10);
            this.tabPageSSTOnPayment.Name = "tabPageSSTOnPayment";
            resources.ApplyResources(this.tabPageSSTOnPayment, "tabPageSSTOnPayment");
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // luEdtSSTPaymentSalesAccNo
            // 
            resources.ApplyResources(this.luEdtSSTPaymentSalesAccNo, "luEdtSSTPaymentSalesAccNo");
            this.luEdtSSTPaymentSalesAccNo.Name = "luEdtSSTPaymentSalesAccNo";
            this.luEdtSSTPaymentSalesAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTPaymentSalesAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTPaymentSalesAccNo.Properties.Buttons"))))});
            this.luEdtSSTPaymentSalesAccNo.Properties.NullText = resources.GetString("luEdtSSTPaymentSalesAccNo.Properties.NullText");
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // luEdtReverseSSTPaymentDocNoFormat
            // 
            resources.ApplyResources(this.luEdtReverseSSTPaymentDocNoFormat, "luEdtReverseSSTPaymentDocNoFormat");
            this.luEdtReverseSSTPaymentDocNoFormat.Name = "luEdtReverseSSTPaymentDocNoFormat";
            this.luEdtReverseSSTPaymentDocNoFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtReverseSSTPaymentDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtReverseSSTPaymentDocNoFormat.Properties.Buttons"))))});
            this.luEdtReverseSSTPaymentDocNoFormat.Properties.NullText = resources.GetString("luEdtReverseSSTPaymentDocNoFormat.Properties.NullText");
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // luEdtSSTPaymentDocNoFormat
            // 
            resources.ApplyResources(this.luEdtSSTPaymentDocNoFormat, "luEdtSSTPaymentDocNoFormat");
            this.luEdtSSTPaymentDocNoFormat.Name = "luEdtSSTPaymentDocNoFormat";
            this.luEdtSSTPaymentDocNoFormat.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTPaymentDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTPaymentDocNoFormat.Properties.Buttons"))))});
            this.luEdtSSTPaymentDocNoFormat.Properties.NullText = resources.GetString("luEdtSSTPaymentDocNoFormat.Properties.NullText");
            // 
            // luEdtSSTPaymentAccNo
            // 
            resources.ApplyResources(this.luEdtSSTPaymentAccNo, "luEdtSSTPaymentAccNo");
            this.luEdtSSTPaymentAccNo.Name = "luEdtSSTPaymentAccNo";
            this.luEdtSSTPaymentAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSSTPaymentAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSSTPaymentAccNo.Properties.Buttons"))))});
            this.luEdtSSTPaymentAccNo.Properties.NullText = resources.GetString("luEdtSSTPaymentAccNo.Properties.NullText");
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tabPageSSTDate
            // 
            this.tabPageSSTDate.Controls.Add(this.luEdtDeferredInputTaxAccNo);
            this.tabPageSSTDate.Controls.Add(this.label21);
            this.tabPageSSTDate.Controls.Add(this.luEdtDeferredOutputTaxAccNo);
            this.tabPageSSTDate.Controls.Add(this.label20);
            this.tabPageSSTDate.Name = "tabPageSSTDate";
            resources.ApplyResources(this.tabPageSSTDate, "tabPageSSTDate");
            // 
            // luEdtDeferredInputTaxAccNo
            // 
            resources.ApplyResources(this.luEdtDeferredInputTaxAccNo, "luEdtDeferredInputTaxAccNo");
            this.luEdtDeferredInputTaxAccNo.Name = "luEdtDeferredInputTaxAccNo";
            this.luEdtDeferredInputTaxAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtDeferredInputTaxAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDeferredInputTaxAccNo.Properties.Buttons"))))});
            this.luEdtDeferredInputTaxAccNo.Properties.NullText = resources.GetString("luEdtDeferredInputTaxAccNo.Properties.NullText");
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // luEdtDeferredOutputTaxAccNo
            // 
            resources.ApplyResources(this.luEdtDeferredOutputTaxAccNo, "luEdtDeferredOutputTaxAccNo");
            this.luEdtDeferredOutputTaxAccNo.Name = "luEdtDeferredOutputTaxAccNo";
            this.luEdtDeferredOutputTaxAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtDeferredOutputTaxAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDeferredOutputTaxAccNo.Properties.Buttons"))))});
            this.luEdtDeferredOutputTaxAccNo.Properties.NullText = resources.GetString("luEdtDeferredOutputTaxAccNo.Properties.NullText");
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // tabPageImportedService
            // 
            this.tabPageImportedService.Controls.Add(this.label3);
            this.tabPageImportedService.Controls.Add(this.luEdtImportedServiceAccNo);
            this.tabPageImportedService.Controls.Add(this.label2);
            this.tabPageImportedService.Controls.Add(this.label29);
            this.tabPageImportedService.Controls.Add(this.luEdtImportedServiceSalesAccNo);
            this.tabPageImportedService.Controls.Add(this.label30);
            this.tabPageImportedService.Name = "tabPageImportedService";
            resources.ApplyResources(this.tabPageImportedService, "tabPageImportedService");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // luEdtImportedServiceAccNo
            // 
            resources.ApplyResources(this.luEdtImportedServiceAccNo, "luEdtImportedServiceAccNo");
            this.luEdtImportedServiceAccNo.Name = "luEdtImportedServiceAccNo";
            this.luEdtImportedServiceAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtImportedServiceAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtImportedServiceAccNo.Properties.Buttons"))))});
            this.luEdtImportedServiceAccNo.Properties.NullText = resources.GetString("luEdtImportedServiceAccNo.Properties.NullText");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // luEdtImportedServiceSalesAccNo
            // 
            resources.ApplyResources(this.luEdtImportedServiceSalesAccNo, "luEdtImportedServiceSalesAccNo");
            this.luEdtImportedServiceSalesAccNo.Name = "luEdtImportedServiceSalesAccNo";
            this.luEdtImportedServiceSalesAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtImportedServiceSalesAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtImportedServiceSalesAccNo.Properties.Buttons"))))});
            this.luEdtImportedServiceSalesAccNo.Properties.NullText = resources.GetString("luEdtImportedServiceSalesAccNo.Properties.NullText");
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // tabPageSalesTaxDeduction
            // 
            this.tabPageSalesTaxDeduction.Controls.Add(this.label4);
            this.tabPageSalesTaxDeduction.Controls.Add(this.luEdtSalesTaxDeductionDebitAccNo);
            this.tabPageSalesTaxDeduction.Controls.Add(this.label5);
            this.tabPageSalesTaxDeduction.Controls.Add(this.label6);
            this.tabPageSalesTaxDeduction.Controls.Add(this.luEdtSalesTaxDeductionCreditAccNo);
            this.tabPageSalesTaxDeduction.Controls.Add(this.label8);
            this.tabPageSalesTaxDeduction.Name = "tabPageSalesTaxDeduction";
            resources.ApplyResources(this.tabPageSalesTaxDeduction, "tabPageSalesTaxDeduction");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // luEdtSalesTaxDeductionDebitAccNo
            // 
            resources.ApplyResources(this.luEdtSalesTaxDeductionDebitAccNo, "luEdtSalesTaxDeductionDebitAccNo");
            this.luEdtSalesTaxDeductionDebitAccNo.Name = "luEdtSalesTaxDeductionDebitAccNo";
            this.luEdtSalesTaxDeductionDebitAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSalesTaxDeductionDebitAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSalesTaxDeductionAccNo.Properties.Buttons"))))});
            this.luEdtSalesTaxDeductionDebitAccNo.Properties.NullText = resources.GetString("luEdtSalesTaxDeductionAccNo.Properties.NullText");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // luEdtSalesTaxDeductionCreditAccNo
            // 
            resources.ApplyResources(this.luEdtSalesTaxDeductionCreditAccNo, "luEdtSalesTaxDeductionCreditAccNo");
            this.luEdtSalesTaxDeductionCreditAccNo.Name = "luEdtSalesTaxDeductionCreditAccNo";
            this.luEdtSalesTaxDeductionCreditAccNo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.luEdtSalesTaxDeductionCreditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSalesTaxDeductionSalesAccNo.Properties.Buttons"))))});
            this.luEdtSalesTaxDeductionCreditAccNo.Properties.NullText = resources.GetString("luEdtSalesTaxDeductionSalesAccNo.Properties.NullText");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.ForeColor = System.Drawing.Color.Red;
            this.label46.Name = "label46";
            // 
            // FormSSTSetting
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.label46);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.hylinkEditOpenAccountMaint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSSTSetting";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormSSTSetting_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSSTSetting_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTControlAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hylinkEditOpenAccountMaint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageSSTControlAccount.ResumeLayout(false);
            this.tabPageSSTControlAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPenaltyAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSummarySubmittedJE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTControlDocNoFormat.Properties)).EndInit();
            this.tabPageSSTOnPayment.ResumeLayout(false);
            this.tabPageSSTOnPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentSalesAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtReverseSSTPaymentDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSSTPaymentAccNo.Properties)).EndInit();
            this.tabPageSSTDate.ResumeLayout(false);
            this.tabPageSSTDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDeferredInputTaxAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDeferredOutputTaxAccNo.Properties)).EndInit();
            this.tabPageImportedService.ResumeLayout(false);
            this.tabPageImportedService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtImportedServiceAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtImportedServiceSalesAccNo.Properties)).EndInit();
            this.tabPageSalesTaxDeduction.ResumeLayout(false);
            this.tabPageSalesTaxDeduction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSalesTaxDeductionDebitAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSalesTaxDeductionCreditAccNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTControlAccNo;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.HyperLinkEdit hylinkEditOpenAccountMaint;
        private DevExpress.XtraTab.XtraTabControl tabControlMain;
        private DevExpress.XtraTab.XtraTabPage tabPageSSTControlAccount;
        private DevExpress.XtraTab.XtraTabPage tabPageSSTDate;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTControlDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit luEdtDeferredOutputTaxAccNo;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label46;
        private DevExpress.XtraEditors.CheckEdit chkUseSummarySubmittedJE;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTPenaltyAccNo;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luEdtDeferredInputTaxAccNo;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraTab.XtraTabPage tabPageSSTOnPayment;
        private System.Windows.Forms.Label label26;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTPaymentSalesAccNo;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.LookUpEdit luEdtReverseSSTPaymentDocNoFormat;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTPaymentDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit luEdtSSTPaymentAccNo;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraTab.XtraTabPage tabPageImportedService;
        private System.Windows.Forms.Label label29;
        private DevExpress.XtraEditors.LookUpEdit luEdtImportedServiceSalesAccNo;
        private System.Windows.Forms.Label label30;
        private DevExpress.XtraEditors.LookUpEdit luEdtImportedServiceAccNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraTab.XtraTabPage tabPageSalesTaxDeduction;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.LookUpEdit luEdtSalesTaxDeductionDebitAccNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.LookUpEdit luEdtSalesTaxDeductionCreditAccNo;
        private System.Windows.Forms.Label label8;
    }
}
