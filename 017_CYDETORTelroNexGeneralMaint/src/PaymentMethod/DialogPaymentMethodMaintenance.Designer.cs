namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    partial class DialogPaymentMethodMaintenance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogPaymentMethodMaintenance));
            this.lblPaymentMethod = new System.Windows.Forms.Label();
            this.lblBankCharge = new System.Windows.Forms.Label();
            this.lblPercentage = new System.Windows.Forms.Label();
            this.txtedtPaymentBy = new DevExpress.XtraEditors.TextEdit();
            this.txtedtPaymentMethod = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.chkEdtIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.luJournal = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtAccChqNo = new DevExpress.XtraEditors.CheckEdit();
            this.luBankAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.luBankChargeAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtedtODLimit = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.luPaymentFormName = new DevExpress.XtraEditors.LookUpEdit();
            this.luReceiptFormName = new DevExpress.XtraEditors.LookUpEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.chkedtMergeBankCharge = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtBankChargePerc = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxBankCharge = new DevExpress.XtraEditors.GroupControl();
            this.lblBankChargeTaxRegisterNo = new System.Windows.Forms.Label();
            this.txtBankChargeTaxRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.lblBankChargeTaxBName = new System.Windows.Forms.Label();
            this.txtBankChargeTaxBName = new DevExpress.XtraEditors.TextEdit();
            this.lblBankChargeTaxBRNo = new System.Windows.Forms.Label();
            this.txtBankChargeTaxBRNo = new DevExpress.XtraEditors.TextEdit();
            this.luBankChargeTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBankChargeTaxType = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtedtMinBankCharge = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.radgrpAccType = new DevExpress.XtraEditors.RadioGroup();
            this.label9 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.cbPaymentType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luJournal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAccChqNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankChargeAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtODLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentFormName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luReceiptFormName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeBankCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankChargePerc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBankCharge)).BeginInit();
            this.groupBoxBankCharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxBName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxBRNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankChargeTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtMinBankCharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radgrpAccType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPaymentMethod
            // 
            resources.ApplyResources(this.lblPaymentMethod, "lblPaymentMethod");
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            // 
            // lblBankCharge
            // 
            resources.ApplyResources(this.lblBankCharge, "lblBankCharge");
            this.lblBankCharge.Name = "lblBankCharge";
            // 
            // lblPercentage
            // 
            resources.ApplyResources(this.lblPercentage, "lblPercentage");
            this.lblPercentage.Name = "lblPercentage";
            // 
            // txtedtPaymentBy
            // 
            resources.ApplyResources(this.txtedtPaymentBy, "txtedtPaymentBy");
            this.txtedtPaymentBy.Name = "txtedtPaymentBy";
            this.txtedtPaymentBy.Properties.MaxLength = 20;
            // 
            // txtedtPaymentMethod
            // 
            resources.ApplyResources(this.txtedtPaymentMethod, "txtedtPaymentMethod");
            this.txtedtPaymentMethod.Name = "txtedtPaymentMethod";
            this.txtedtPaymentMethod.Properties.MaxLength = 20;
            this.txtedtPaymentMethod.EditValueChanged += new System.EventHandler(this.txtedtPaymentMethod_EditValueChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkEdtIsActive
            // 
            resources.ApplyResources(this.chkEdtIsActive, "chkEdtIsActive");
            this.chkEdtIsActive.Name = "chkEdtIsActive";
            this.chkEdtIsActive.Properties.Caption = resources.GetString("chkEdtIsActive.Properties.Caption");
            this.chkEdtIsActive.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkEdtIsActive.Properties.ValueChecked = "T";
            this.chkEdtIsActive.Properties.ValueUnchecked = "F";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // luJournal
            // 
            resources.ApplyResources(this.luJournal, "luJournal");
            this.luJournal.Name = "luJournal";
            this.luJournal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luJournal.Properties.Buttons"))))});
            // 
            // chkedtAccChqNo
            // 
            resources.ApplyResources(this.chkedtAccChqNo, "chkedtAccChqNo");
            this.chkedtAccChqNo.Name = "chkedtAccChqNo";
            this.chkedtAccChqNo.Properties.Caption = resources.GetString("chkedtAccChqNo.Properties.Caption");
            this.chkedtAccChqNo.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtAccChqNo.Properties.ValueChecked = "T";
            this.chkedtAccChqNo.Properties.ValueUnchecked = "F";
            // 
            // luBankAcc
            // 
            resources.ApplyResources(this.luBankAcc, "luBankAcc");
            this.luBankAcc.Name = "luBankAcc";
            this.luBankAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luBankAcc.Properties.Buttons"))))});
            // 
            // luBankChargeAcc
            // 
            resources.ApplyResources(this.luBankChargeAcc, "luBankChargeAcc");
            this.luBankChargeAcc.Name = "luBankChargeAcc";
            this.luBankChargeAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luBankChargeAcc.Properties.Buttons"))))});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtedtODLimit
            // 
            resources.ApplyResources(this.txtedtODLimit, "txtedtODLimit");
            this.txtedtODLimit.Name = "txtedtODLimit";
            this.txtedtODLimit.Properties.MaxLength = 8;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // luPaymentFormName
            // 
            resources.ApplyResources(this.luPaymentFormName, "luPaymentFormName");
            this.luPaymentFormName.Name = "luPaymentFormName";
            this.luPaymentFormName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luPaymentFormName.Properties.Buttons"))))});
            // 
            // luReceiptFormName
            // 
            resources.ApplyResources(this.luReceiptFormName, "luReceiptFormName");
            this.luReceiptFormName.Name = "luReceiptFormName";
            this.luReceiptFormName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luReceiptFormName.Properties.Buttons"))))});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkedtMergeBankCharge
            // 
            resources.ApplyResources(this.chkedtMergeBankCharge, "chkedtMergeBankCharge");
            this.chkedtMergeBankCharge.Name = "chkedtMergeBankCharge";
            this.chkedtMergeBankCharge.Properties.Caption = resources.GetString("chkedtMergeBankCharge.Properties.Caption");
            this.chkedtMergeBankCharge.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtMergeBankCharge.Properties.ValueChecked = "T";
            this.chkedtMergeBankCharge.Properties.ValueUnchecked = "F";
            // 
            // txtedtBankChargePerc
            // 
            resources.ApplyResources(this.txtedtBankChargePerc, "txtedtBankChargePerc");
            this.txtedtBankChargePerc.Name = "txtedtBankChargePerc";
            this.txtedtBankChargePerc.Properties.MaxLength = 8;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBoxBankCharge
            // 
            this.groupBoxBankCharge.Controls.Add(this.lblBankChargeTaxRegisterNo);
            this.groupBoxBankCharge.Controls.Add(this.txtBankChargeTaxRegisterNo);
            this.groupBoxBankCharge.Controls.Add(this.lblBankChargeTaxBName);
            this.groupBoxBankCharge.Controls.Add(this.txtBankChargeTaxBName);
            this.groupBoxBankCharge.Controls.Add(this.lblBankChargeTaxBRNo);
            this.groupBoxBankCharge.Controls.Add(this.txtBankChargeTaxBRNo);
            this.groupBoxBankCharge.Controls.Add(this.luBankChargeTaxType);
            this.groupBoxBankCharge.Controls.Add(this.lblBankChargeTaxType);
            this.groupBoxBankCharge.Controls.Add(this.label11);
            this.groupBoxBankCharge.Controls.Add(this.txtedtMinBankCharge);
            this.groupBoxBankCharge.Controls.Add(this.label8);
            this.groupBoxBankCharge.Controls.Add(this.luBankChargeAcc);
            this.groupBoxBankCharge.Controls.Add(this.lblBankCharge);
            this.groupBoxBankCharge.Controls.Add(this.label6);
            this.groupBoxBankCharge.Controls.Add(this.txtedtBankChargePerc);
            this.groupBoxBankCharge.Controls.Add(this.chkedtMergeBankCharge);
            resources.ApplyResources(this.groupBoxBankCharge, "groupBoxBankCharge");
            this.groupBoxBankCharge.Name = "groupBoxBankCharge";
            // 
            // lblBankChargeTaxRegisterNo
            // 
            resources.ApplyResources(this.lblBankChargeTaxRegisterNo, "lblBankChargeTaxRegisterNo");
            this.lblBankChargeTaxRegisterNo.Name = "lblBankChargeTaxRegisterNo";
            // 
            // txtBankChargeTaxRegisterNo
            // 
            resources.ApplyResources(this.txtBankChargeTaxRegisterNo, "txtBankChargeTaxRegisterNo");
            this.txtBankChargeTaxRegisterNo.Name = "txtBankChargeTaxRegisterNo";
            this.txtBankChargeTaxRegisterNo.Properties.MaxLength = 20;
            // 
            // lblBankChargeTaxBName
            // 
            resources.ApplyResources(this.lblBankChargeTaxBName, "lblBankChargeTaxBName");
            this.lblBankChargeTaxBName.Name = "lblBankChargeTaxBName";
            // 
            // txtBankChargeTaxBName
            // 
            resources.ApplyResources(this.txtBankChargeTaxBName, "txtBankChargeTaxBName");
            this.txtBankChargeTaxBName.Name = "txtBankChargeTaxBName";
            this.txtBankChargeTaxBName.Properties.MaxLength = 80;
            // 
            // lblBankChargeTaxBRNo
            // 
            resources.ApplyResources(this.lblBankChargeTaxBRNo, "lblBankChargeTaxBRNo");
            this.lblBankChargeTaxBRNo.Name = "lblBankChargeTaxBRNo";
            // 
            // txtBankChargeTaxBRNo
            // 
            resources.ApplyResources(this.txtBankChargeTaxBRNo, "txtBankChargeTaxBRNo");
            this.txtBankChargeTaxBRNo.Name = "txtBankChargeTaxBRNo";
            this.txtBankChargeTaxBRNo.Properties.MaxLength = 25;
            // 
            // luBankChargeTaxType
            // 
            resources.ApplyResources(this.luBankChargeTaxType, "luBankChargeTaxType");
            this.luBankChargeTaxType.Name = "luBankChargeTaxType";
            this.luBankChargeTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luBankChargeTaxType.Properties.Buttons"))))});
            // 
            // lblBankChargeTaxType
            // 
            resources.ApplyResources(this.lblBankChargeTaxType, "lblBankChargeTaxType");
            this.lblBankChargeTaxType.Name = "lblBankChargeTaxType";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtedtMinBankCharge
            // 
            resources.ApplyResources(this.txtedtMinBankCharge, "txtedtMinBankCharge");
            this.txtedtMinBankCharge.Name = "txtedtMinBankCharge";
            this.txtedtMinBankCharge.Properties.MaxLength = 8;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.luPaymentFormName);
            this.groupBox2.Controls.Add(this.luReceiptFormName);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            // 
            // radgrpAccType
            // 
            resources.ApplyResources(this.radgrpAccType, "radgrpAccType");
            this.radgrpAccType.Name = "radgrpAccType";
            this.radgrpAccType.Properties.Columns = 2;
            this.radgrpAccType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radgrpAccType.Properties.Items"))), resources.GetString("radgrpAccType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radgrpAccType.Properties.Items2"))), resources.GetString("radgrpAccType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radgrpAccType.Properties.Items4"))), resources.GetString("radgrpAccType.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetString("radgrpAccType.Properties.Items6"))), resources.GetString("radgrpAccType.Properties.Items7"))});
            this.radgrpAccType.EditValueChanged += new System.EventHandler(this.radgrpAccType_EditValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Controls.Add(this.cbPaymentType);
            this.panelControl1.Controls.Add(this.label10);
            this.panelControl1.Controls.Add(this.lblPercentage);
            this.panelControl1.Controls.Add(this.lblPaymentMethod);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.luJournal);
            this.panelControl1.Controls.Add(this.chkedtAccChqNo);
            this.panelControl1.Controls.Add(this.luBankAcc);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.txtedtODLimit);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.groupBoxBankCharge);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.radgrpAccType);
            this.panelControl1.Controls.Add(this.label9);
            this.panelControl1.Controls.Add(this.chkEdtIsActive);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.txtedtPaymentMethod);
            this.panelControl1.Controls.Add(this.txtedtPaymentBy);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            // 
            // cbPaymentType
            // 
            resources.ApplyResources(this.cbPaymentType, "cbPaymentType");
            this.cbPaymentType.Name = "cbPaymentType";
            this.cbPaymentType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPaymentType.Properties.Buttons"))))});
            this.cbPaymentType.Properties.Items.AddRange(new object[] {
            resources.GetString("cbPaymentType.Properties.Items"),
            resources.GetString("cbPaymentType.Properties.Items1"),
            resources.GetString("cbPaymentType.Properties.Items2"),
            resources.GetString("cbPaymentType.Properties.Items3")});
            this.cbPaymentType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // DialogPaymentMethodMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.myOKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogPaymentMethodMaintenance";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.DialogPaymentMethodMaintenance_Activated);
            this.Load += new System.EventHandler(this.DialogPaymentMethodMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luJournal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAccChqNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankChargeAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtODLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luPaymentFormName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luReceiptFormName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMergeBankCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtBankChargePerc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxBankCharge)).EndInit();
            this.groupBoxBankCharge.ResumeLayout(false);
            this.groupBoxBankCharge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxBName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBankChargeTaxBRNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luBankChargeTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtMinBankCharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radgrpAccType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaymentType.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkedtAccChqNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtIsActive;
        private DevExpress.XtraEditors.CheckEdit chkedtMergeBankCharge;
        private DevExpress.XtraEditors.ComboBoxEdit cbPaymentType;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.GroupControl groupBoxBankCharge;
        private DevExpress.XtraEditors.LookUpEdit luBankAcc;
        private DevExpress.XtraEditors.LookUpEdit luBankChargeAcc;
        private DevExpress.XtraEditors.LookUpEdit luJournal;
        private DevExpress.XtraEditors.LookUpEdit luPaymentFormName;
        private DevExpress.XtraEditors.LookUpEdit luReceiptFormName;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.RadioGroup radgrpAccType;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtBankChargePerc;
        private DevExpress.XtraEditors.TextEdit txtedtMinBankCharge;
        private DevExpress.XtraEditors.TextEdit txtedtODLimit;
        private DevExpress.XtraEditors.TextEdit txtedtPaymentBy;
        private DevExpress.XtraEditors.TextEdit txtedtPaymentMethod;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblBankCharge;
        private System.Windows.Forms.Label lblPaymentMethod;
        private System.Windows.Forms.Label lblPercentage;
        private DevExpress.XtraEditors.LookUpEdit luBankChargeTaxType;
        private System.Windows.Forms.Label lblBankChargeTaxType;
        private System.Windows.Forms.Label lblBankChargeTaxBName;
        private DevExpress.XtraEditors.TextEdit txtBankChargeTaxBName;
        private System.Windows.Forms.Label lblBankChargeTaxBRNo;
        private DevExpress.XtraEditors.TextEdit txtBankChargeTaxBRNo;
        private System.Windows.Forms.Label lblBankChargeTaxRegisterNo;
        private DevExpress.XtraEditors.TextEdit txtBankChargeTaxRegisterNo;
    }
}
