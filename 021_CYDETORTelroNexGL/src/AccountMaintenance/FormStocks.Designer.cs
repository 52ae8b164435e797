namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    partial class FormStocks : DevExpress.XtraEditors.XtraForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStocks));
            this.grpOpenStock = new DevExpress.XtraEditors.GroupControl();
            this.luEdtOSParentAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.luEdtOSCashFlowCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOSCashFlowCategory = new System.Windows.Forms.Label();
            this.edtOSDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.edtOSAccNo = new DevExpress.XtraEditors.TextEdit();
            this.edtOSDescription = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.luEdtOSCurrCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOSCurrCode = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpCloseStock = new DevExpress.XtraEditors.GroupControl();
            this.luEdtCSCashFlowCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCSCashFlowCategory = new System.Windows.Forms.Label();
            this.luEdtCSCurrCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCSCurrCode = new System.Windows.Forms.Label();
            this.edtCSDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.edtCSAccNo = new DevExpress.XtraEditors.TextEdit();
            this.edtCSDescription = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.luEdtCSParentAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.dsGLMastAssetLink = new System.Data.DataSet();
            this.dtGLMast = new System.Data.DataTable();
            this.dtAssetLink = new System.Data.DataTable();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.grpBalanceStock = new DevExpress.XtraEditors.GroupControl();
            this.luEdtBSCashFlowCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBSCashFlowCategory = new System.Windows.Forms.Label();
            this.luEdtBSCurrCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBSCurrCode = new System.Windows.Forms.Label();
            this.edtBSDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.edtBSAccNo = new DevExpress.XtraEditors.TextEdit();
            this.edtBSDescription = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.luEdtBSParentAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.label13 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grpOpenStock)).BeginInit();
            this.grpOpenStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSParentAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSCashFlowCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSCurrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCloseStock)).BeginInit();
            this.grpCloseStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSCashFlowCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSCurrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSParentAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMastAssetLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAssetLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBalanceStock)).BeginInit();
            this.grpBalanceStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSCashFlowCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSCurrCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSParentAcc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOpenStock
            // 
            resources.ApplyResources(this.grpOpenStock, "grpOpenStock");
            this.grpOpenStock.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpOpenStock.Appearance.BackColor")));
            this.grpOpenStock.Appearance.Options.UseBackColor = true;
            this.grpOpenStock.Controls.Add(this.luEdtOSParentAcc);
            this.grpOpenStock.Controls.Add(this.label4);
            this.grpOpenStock.Controls.Add(this.luEdtOSCashFlowCategory);
            this.grpOpenStock.Controls.Add(this.lblOSCashFlowCategory);
            this.grpOpenStock.Controls.Add(this.edtOSDesc2);
            this.grpOpenStock.Controls.Add(this.edtOSAccNo);
            this.grpOpenStock.Controls.Add(this.edtOSDescription);
            this.grpOpenStock.Controls.Add(this.label2);
            this.grpOpenStock.Controls.Add(this.luEdtOSCurrCode);
            this.grpOpenStock.Controls.Add(this.lblOSCurrCode);
            this.grpOpenStock.Controls.Add(this.label3);
            this.grpOpenStock.Controls.Add(this.label1);
            this.grpOpenStock.Name = "grpOpenStock";
            // 
            // luEdtOSParentAcc
            // 
            resources.ApplyResources(this.luEdtOSParentAcc, "luEdtOSParentAcc");
            this.luEdtOSParentAcc.Name = "luEdtOSParentAcc";
            this.luEdtOSParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtOSParentAcc.Properties.Buttons"))))});
            this.luEdtOSParentAcc.Properties.DisplayMember = "Description";
            this.luEdtOSParentAcc.Properties.ImmediatePopup = true;
            this.luEdtOSParentAcc.Properties.NullText = resources.GetString("luEdtOSParentAcc.Properties.NullText");
            this.luEdtOSParentAcc.Properties.PopupWidth = 300;
            this.luEdtOSParentAcc.Properties.ValueMember = "AccNo";
            this.luEdtOSParentAcc.TabStop = false;
            this.luEdtOSParentAcc.EditValueChanged += new System.EventHandler(this.luEdtFAParentAcc_EditValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // luEdtOSCashFlowCategory
            // 
            resources.ApplyResources(this.luEdtOSCashFlowCategory, "luEdtOSCashFlowCategory");
            this.luEdtOSCashFlowCategory.Name = "luEdtOSCashFlowCategory";
            this.luEdtOSCashFlowCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtOSCashFlowCategory.Properties.Buttons"))))});
            this.luEdtOSCashFlowCategory.Properties.DisplayMember = "Description";
            this.luEdtOSCashFlowCategory.Properties.DropDownRows = 5;
            this.luEdtOSCashFlowCategory.Properties.ImmediatePopup = true;
            this.luEdtOSCashFlowCategory.Properties.NullText = resources.GetString("luEdtOSCashFlowCategory.Properties.NullText");
            this.luEdtOSCashFlowCategory.Properties.PopupWidth = 250;
            this.luEdtOSCashFlowCategory.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtOSCashFlowCategory.Properties.ShowFooter = false;
            this.luEdtOSCashFlowCategory.Properties.ValueMember = "CashFlowCategory";
            // 
            // lblOSCashFlowCategory
            // 
            resources.ApplyResources(this.lblOSCashFlowCategory, "lblOSCashFlowCategory");
            this.lblOSCashFlowCategory.Name = "lblOSCashFlowCategory";
            // 
            // edtOSDesc2
            // 
            resources.ApplyResources(this.edtOSDesc2, "edtOSDesc2");
            this.edtOSDesc2.Name = "edtOSDesc2";
            // 
            // edtOSAccNo
            // 
            resources.ApplyResources(this.edtOSAccNo, "edtOSAccNo");
            this.edtOSAccNo.Name = "edtOSAccNo";
            this.edtOSAccNo.Properties.MaxLength = 12;
            this.edtOSAccNo.Leave += new System.EventHandler(this.edtFAAccNo_Leave);
            // 
            // edtOSDescription
            // 
            resources.ApplyResources(this.edtOSDescription, "edtOSDescription");
            this.edtOSDescription.Name = "edtOSDescription";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // luEdtOSCurrCode
            // 
            resources.ApplyResources(this.luEdtOSCurrCode, "luEdtOSCurrCode");
            this.luEdtOSCurrCode.Name = "luEdtOSCurrCode";
            this.luEdtOSCurrCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtOSCurrCode.Properties.Buttons"))))});
            this.luEdtOSCurrCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtOSCurrCode.Properties.Columns"))), ((string)(resources.GetObject("luEdtOSCurrCode.Properties.Columns1"))), ((int)(resources.GetObject("luEdtOSCurrCode.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("luEdtOSCurrCode.Properties.Columns3"))), ((string)(resources.GetObject("luEdtOSCurrCode.Properties.Columns4"))), ((bool)(resources.GetObject("luEdtOSCurrCode.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("luEdtOSCurrCode.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtOSCurrCode.Properties.Columns7"))), ((int)(resources.GetObject("luEdtOSCurrCode.Properties.Columns8"))), ((string)(resources.GetObject("luEdtOSCurrCode.Properties.Columns9"))))});
            this.luEdtOSCurrCode.Properties.DisplayMember = "CurrencyCode";
            this.luEdtOSCurrCode.Properties.DropDownRows = 5;
            this.luEdtOSCurrCode.Properties.ImmediatePopup = true;
            this.luEdtOSCurrCode.Properties.NullText = resources.GetString("luEdtOSCurrCode.Properties.NullText");
            this.luEdtOSCurrCode.Properties.PopupWidth = 250;
            this.luEdtOSCurrCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtOSCurrCode.Properties.ShowFooter = false;
            this.luEdtOSCurrCode.Properties.ValueMember = "CurrencyCode";
            // 
            // lblOSCurrCode
            // 
            resources.ApplyResources(this.lblOSCurrCode, "lblOSCurrCode");
            this.lblOSCurrCode.Name = "lblOSCurrCode";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpCloseStock
            // 
            resources.ApplyResources(this.grpCloseStock, "grpCloseStock");
            this.grpCloseStock.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpCloseStock.Appearance.BackColor")));
            this.grpCloseStock.Appearance.Options.UseBackColor = true;
            this.grpCloseStock.Controls.Add(this.luEdtCSCashFlowCategory);
            this.grpCloseStock.Controls.Add(this.lblCSCashFlowCategory);
            this.grpCloseStock.Controls.Add(this.luEdtCSCurrCode);
            this.grpCloseStock.Controls.Add(this.lblCSCurrCode);
            this.grpCloseStock.Controls.Add(this.edtCSDesc2);
            this.grpCloseStock.Controls.Add(this.edtCSAccNo);
            this.grpCloseStock.Controls.Add(this.edtCSDescription);
            this.grpCloseStock.Controls.Add(this.label7);
            this.grpCloseStock.Controls.Add(this.label9);
            this.grpCloseStock.Controls.Add(this.label10);
            this.grpCloseStock.Controls.Add(this.luEdtCSParentAcc);
            this.grpCloseStock.Controls.Add(this.label14);
            this.grpCloseStock.Name = "grpCloseStock";
            // 
            // luEdtCSCashFlowCategory
            // 
            resources.ApplyResources(this.luEdtCSCashFlowCategory, "luEdtCSCashFlowCategory");
            this.luEdtCSCashFlowCategory.Name = "luEdtCSCashFlowCategory";
            this.luEdtCSCashFlowCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCSCashFlowCategory.Properties.Buttons"))))});
            this.luEdtCSCashFlowCategory.Properties.DisplayMember = "Description";
            this.luEdtCSCashFlowCategory.Properties.DropDownRows = 5;
            this.luEdtCSCashFlowCategory.Properties.ImmediatePopup = true;
            this.luEdtCSCashFlowCategory.Properties.NullText = resources.GetString("luEdtCSCashFlowCategory.Properties.NullText");
            this.luEdtCSCashFlowCategory.Properties.PopupWidth = 250;
            this.luEdtCSCashFlowCategory.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtCSCashFlowCategory.Properties.ShowFooter = false;
            this.luEdtCSCashFlowCategory.Properties.ValueMember = "CashFlowCategory";
            // 
            // lblCSCashFlowCategory
            // 
            resources.ApplyResources(this.lblCSCashFlowCategory, "lblCSCashFlowCategory");
            this.lblCSCashFlowCategory.Name = "lblCSCashFlowCategory";
            // 
            // luEdtCSCurrCode
            // 
            resources.ApplyResources(this.luEdtCSCurrCode, "luEdtCSCurrCode");
            this.luEdtCSCurrCode.Name = "luEdtCSCurrCode";
            this.luEdtCSCurrCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCSCurrCode.Properties.Buttons"))))});
            this.luEdtCSCurrCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtCSCurrCode.Properties.Columns"))), ((string)(resources.GetObject("luEdtCSCurrCode.Properties.Columns1"))), ((int)(resources.GetObject("luEdtCSCurrCode.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("luEdtCSCurrCode.Properties.Columns3"))), ((string)(resources.GetObject("luEdtCSCurrCode.Properties.Columns4"))), ((bool)(resources.GetObject("luEdtCSCurrCode.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("luEdtCSCurrCode.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtCSCurrCode.Properties.Columns7"))), ((int)(resources.GetObject("luEdtCSCurrCode.Properties.Columns8"))), ((string)(resources.GetObject("luEdtCSCurrCode.Properties.Columns9"))))});
            this.luEdtCSCurrCode.Properties.DisplayMember = "CurrencyCode";
            this.luEdtCSCurrCode.Properties.DropDownRows = 5;
            this.luEdtCSCurrCode.Properties.ImmediatePopup = true;
            this.luEdtCSCurrCode.Properties.NullText = resources.GetString("luEdtCSCurrCode.Properties.NullText");
            this.luEdtCSCurrCode.Properties.PopupWidth = 250;
            this.luEdtCSCurrCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtCSCurrCode.Properties.ShowFooter = false;
            this.luEdtCSCurrCode.Properties.ValueMember = "CurrencyCode";
            // 
            // lblCSCurrCode
            // 
            resources.ApplyResources(this.lblCSCurrCode, "lblCSCurrCode");
            this.lblCSCurrCode.Name = "lblCSCurrCode";
            // 
            // edtCSDesc2
            // 
            resources.ApplyResources(this.edtCSDesc2, "edtCSDesc2");
            this.edtCSDesc2.Name = "edtCSDesc2";
            // 
            // edtCSAccNo
            // 
            resources.ApplyResources(this.edtCSAccNo, "edtCSAccNo");
            this.edtCSAccNo.Name = "edtCSAccNo";
            this.edtCSAccNo.Properties.MaxLength = 12;
            this.edtCSAccNo.Leave += new System.EventHandler(this.edtADAccNo_Leave);
            // 
            // edtCSDescription
            // 
            resources.ApplyResources(this.edtCSDescription, "edtCSDescription");
            this.edtCSDescription.Name = "edtCSDescription";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // luEdtCSParentAcc
            // 
            resources.ApplyResources(this.luEdtCSParentAcc, "luEdtCSParentAcc");
            this.luEdtCSParentAcc.Name = "luEdtCSParentAcc";
            this.luEdtCSParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCSParentAcc.Properties.Buttons"))))});
            this.luEdtCSParentAcc.Properties.DisplayMember = "Description";
            this.luEdtCSParentAcc.Properties.ImmediatePopup = true;
            this.luEdtCSParentAcc.Properties.NullText = resources.GetString("luEdtCSParentAcc.Properties.NullText");
            this.luEdtCSParentAcc.Properties.PopupWidth = 300;
            this.luEdtCSParentAcc.Properties.ValueMember = "AccNo";
            this.luEdtCSParentAcc.TabStop = false;
            this.luEdtCSParentAcc.EditValueChanged += new System.EventHandler(this.luEdtADParentAcc_EditValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // dsGLMastAssetLink
            // 
            this.dsGLMastAssetLink.DataSetName = "NewDataSet";
            this.dsGLMastAssetLink.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsGLMastAssetLink.Tables.AddRange(new System.Data.DataTable[] {
            this.dtGLMast,
            this.dtAssetLink});
            // 
            // dtGLMast
            // 
            this.dtGLMast.TableName = "GLMast";
            // 
            // dtAssetLink
            // 
            this.dtAssetLink.TableName = "AssetLink";
            // 
            // lblErrMsg
            // 
            resources.ApplyResources(this.lblErrMsg, "lblErrMsg");
            this.lblErrMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Name = "lblErrMsg";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnSave);
            this.panelControl1.Controls.Add(this.lblErrMsg);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.grpBalanceStock);
            this.panelControl2.Controls.Add(this.grpOpenStock);
            this.panelControl2.Controls.Add(this.grpCloseStock);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // grpBalanceStock
            // 
            resources.ApplyResources(this.grpBalanceStock, "grpBalanceStock");
            this.grpBalanceStock.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("grpBalanceStock.Appearance.BackColor")));
            this.grpBalanceStock.Appearance.Options.UseBackColor = true;
            this.grpBalanceStock.Controls.Add(this.luEdtBSCashFlowCategory);
            this.grpBalanceStock.Controls.Add(this.lblBSCashFlowCategory);
            this.grpBalanceStock.Controls.Add(this.luEdtBSCurrCode);
            this.grpBalanceStock.Controls.Add(this.lblBSCurrCode);
            this.grpBalanceStock.Controls.Add(this.edtBSDesc2);
            this.grpBalanceStock.Controls.Add(this.edtBSAccNo);
            this.grpBalanceStock.Controls.Add(this.edtBSDescription);
            this.grpBalanceStock.Controls.Add(this.label8);
            this.grpBalanceStock.Controls.Add(this.label11);
            this.grpBalanceStock.Controls.Add(this.label12);
            this.grpBalanceStock.Controls.Add(this.luEdtBSParentAcc);
            this.grpBalanceStock.Controls.Add(this.label13);
            this.grpBalanceStock.Name = "grpBalanceStock";
            // 
            // luEdtBSCashFlowCategory
            // 
            resources.ApplyResources(this.luEdtBSCashFlowCategory, "luEdtBSCashFlowCategory");
            this.luEdtBSCashFlowCategory.Name = "luEdtBSCashFlowCategory";
            this.luEdtBSCashFlowCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtBSCashFlowCategory.Properties.Buttons"))))});
            this.luEdtBSCashFlowCategory.Properties.DisplayMember = "Description";
            this.luEdtBSCashFlowCategory.Properties.DropDownRows = 5;
            this.luEdtBSCashFlowCategory.Properties.ImmediatePopup = true;
            this.luEdtBSCashFlowCategory.Properties.NullText = resources.GetString("luEdtBSCashFlowCategory.Properties.NullText");
            this.luEdtBSCashFlowCategory.Properties.PopupWidth = 250;
            this.luEdtBSCashFlowCategory.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtBSCashFlowCategory.Properties.ShowFooter = false;
            this.luEdtBSCashFlowCategory.Properties.ValueMember = "CashFlowCategory";
            // 
            // lblBSCashFlowCategory
            // 
            resources.ApplyResources(this.lblBSCashFlowCategory, "lblBSCashFlowCategory");
            this.lblBSCashFlowCategory.Name = "lblBSCashFlowCategory";
            // 
            // luEdtBSCurrCode
            // 
            resources.ApplyResources(this.luEdtBSCurrCode, "luEdtBSCurrCode");
            this.luEdtBSCurrCode.Name = "luEdtBSCurrCode";
            this.luEdtBSCurrCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtBSCurrCode.Properties.Buttons"))))});
            this.luEdtBSCurrCode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtBSCurrCode.Properties.Columns"))), ((string)(resources.GetObject("luEdtBSCurrCode.Properties.Columns1"))), ((int)(resources.GetObject("luEdtBSCurrCode.Properties.Columns2"))), ((DevExpress.Utils.FormatType)(resources.GetObject("luEdtBSCurrCode.Properties.Columns3"))), ((string)(resources.GetObject("luEdtBSCurrCode.Properties.Columns4"))), ((bool)(resources.GetObject("luEdtBSCurrCode.Properties.Columns5"))), ((DevExpress.Utils.HorzAlignment)(resources.GetObject("luEdtBSCurrCode.Properties.Columns6")))),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(((string)(resources.GetObject("luEdtBSCurrCode.Properties.Columns7"))), ((int)(resources.GetObject("luEdtBSCurrCode.Properties.Columns8"))), ((string)(resources.GetObject("luEdtBSCurrCode.Properties.Columns9"))))});
            this.luEdtBSCurrCode.Properties.DisplayMember = "CurrencyCode";
            this.luEdtBSCurrCode.Properties.DropDownRows = 5;
            this.luEdtBSCurrCode.Properties.ImmediatePopup = true;
            this.luEdtBSCurrCode.Properties.NullText = resources.GetString("luEdtBSCurrCode.Properties.NullText");
            this.luEdtBSCurrCode.Properties.PopupWidth = 250;
            this.luEdtBSCurrCode.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.luEdtBSCurrCode.Properties.ShowFooter = false;
            this.luEdtBSCurrCode.Properties.ValueMember = "CurrencyCode";
            // 
            // lblBSCurrCode
            // 
            resources.ApplyResources(this.lblBSCurrCode, "lblBSCurrCode");
            this.lblBSCurrCode.Name = "lblBSCurrCode";
            // 
            // edtBSDesc2
            // 
            resources.ApplyResources(this.edtBSDesc2, "edtBSDesc2");
            this.edtBSDesc2.Name = "edtBSDesc2";
            // 
            // edtBSAccNo
            // 
            resources.ApplyResources(this.edtBSAccNo, "edtBSAccNo");
            this.edtBSAccNo.Name = "edtBSAccNo";
            this.edtBSAccNo.Properties.MaxLength = 12;
            this.edtBSAccNo.Leave += new System.EventHandler(this.edtBSAccNo_Leave);
            // 
            // edtBSDescription
            // 
            resources.ApplyResources(this.edtBSDescription, "edtBSDescription");
            this.edtBSDescription.Name = "edtBSDescription";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // luEdtBSParentAcc
            // 
            resources.ApplyResources(this.luEdtBSParentAcc, "luEdtBSParentAcc");
            this.luEdtBSParentAcc.Name = "luEdtBSParentAcc";
            this.luEdtBSParentAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtBSParentAcc.Properties.Buttons"))))});
            this.luEdtBSParentAcc.Properties.DisplayMember = "Description";
            this.luEdtBSParentAcc.Properties.ImmediatePopup = true;
            this.luEdtBSParentAcc.Properties.NullText = resources.GetString("luEdtBSParentAcc.Properties.NullText");
            this.luEdtBSParentAcc.Properties.PopupWidth = 300;
            this.luEdtBSParentAcc.Properties.ValueMember = "AccNo";
            this.luEdtBSParentAcc.TabStop = false;
            this.luEdtBSParentAcc.EditValueChanged += new System.EventHandler(this.luEdtBSParentAcc_EditValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // FormStocks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStocks";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormFixedAssets_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpOpenStock)).EndInit();
            this.grpOpenStock.ResumeLayout(false);
            this.grpOpenStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSParentAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSCashFlowCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtOSDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtOSCurrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCloseStock)).EndInit();
            this.grpCloseStock.ResumeLayout(false);
            this.grpCloseStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSCashFlowCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSCurrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtCSDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCSParentAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGLMastAssetLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGLMast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAssetLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBalanceStock)).EndInit();
            this.grpBalanceStock.ResumeLayout(false);
            this.grpBalanceStock.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSCashFlowCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSCurrCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBSDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtBSParentAcc.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Data.DataSet dsGLMastAssetLink;
        private System.Data.DataTable dtGLMast;
        private System.Data.DataTable dtAssetLink;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblErrMsg;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        protected internal DevExpress.XtraEditors.GroupControl grpOpenStock;
        private DevExpress.XtraEditors.LookUpEdit luEdtOSParentAcc;
        protected internal DevExpress.XtraEditors.LookUpEdit luEdtOSCashFlowCategory;
        private System.Windows.Forms.Label lblOSCashFlowCategory;
        internal DevExpress.XtraEditors.TextEdit edtOSDesc2;
        internal DevExpress.XtraEditors.TextEdit edtOSAccNo;
        internal DevExpress.XtraEditors.TextEdit edtOSDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtOSCurrCode;
        private System.Windows.Forms.Label lblOSCurrCode;
        protected internal DevExpress.XtraEditors.GroupControl grpCloseStock;
        protected internal DevExpress.XtraEditors.LookUpEdit luEdtCSCashFlowCategory;
        private System.Windows.Forms.Label lblCSCashFlowCategory;
        private DevExpress.XtraEditors.LookUpEdit luEdtCSCurrCode;
        private System.Windows.Forms.Label lblCSCurrCode;
        internal DevExpress.XtraEditors.TextEdit edtCSDesc2;
        internal DevExpress.XtraEditors.TextEdit edtCSAccNo;
        internal DevExpress.XtraEditors.TextEdit edtCSDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtCSParentAcc;
        protected internal DevExpress.XtraEditors.GroupControl grpBalanceStock;
        protected internal DevExpress.XtraEditors.LookUpEdit luEdtBSCashFlowCategory;
        private System.Windows.Forms.Label lblBSCashFlowCategory;
        private DevExpress.XtraEditors.LookUpEdit luEdtBSCurrCode;
        private System.Windows.Forms.Label lblBSCurrCode;
        internal DevExpress.XtraEditors.TextEdit edtBSDesc2;
        internal DevExpress.XtraEditors.TextEdit edtBSAccNo;
        internal DevExpress.XtraEditors.TextEdit edtBSDescription;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.LookUpEdit luEdtBSParentAcc;
        private System.Windows.Forms.Label label13;
    }
}
