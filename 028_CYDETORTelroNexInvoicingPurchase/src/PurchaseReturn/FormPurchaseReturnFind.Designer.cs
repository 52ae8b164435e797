namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;

    public class FormPurchaseReturnFind : DevExpress.XtraEditors.XtraForm
    {
        public FormPurchaseReturnFind(PurchaseReturnCommand cmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            purchaseReturnGrid1.Initialize(cmd.DBSetting);
            myPurchaseReturnCommand = cmd;
            myDataTable = new System.Data.DataTable();
            myDBSetting = myPurchaseReturnCommand.DBSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myPurchaseReturnCommand.DBSetting);
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "PurchaseReturnFind");

            ucSearchResult1.Initialize(purchaseReturnGrid1.GridView, "ToBeUpdate");
            purchaseReturnGrid1.DataSource = myDataTable;
            this.ucSearchResult1.ShowButtons = true;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            AddNewColumn();
            this.FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }
        #region Private Method
        private void FormPRList_Load(object sender, EventArgs e)
        {
            this.textEditKeyWord.Focus();
        }

        private void SaveCriteria()
        {
            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            settings.Add(checkEditAddress, "Checked");
            settings.Add(checkEditAgent, "Checked");
            settings.Add(checkEditAttention, "Checked");
            settings.Add(checkEditCreditorCode, "Checked");
            settings.Add(checkEditCreditorName, "Checked");
            settings.Add(checkEditDescription, "Checked");
            settings.Add(checkEditDocDate, "Checked");
            settings.Add(checkEditDocNo, "Checked");
            settings.Add(checkEditNote, "Checked");
            settings.Add(checkEditPhone_Fax, "Checked");
            settings.Add(checkEditRemark, "Checked");
            settings.Add(checkEditUDF, "Checked");
            settings.Add(checkEditDetailUDF, "Checked");
            settings.Save(CriteriaFilename);
        }
        #endregion

        #region Member Variable

        private CYDETOR.Data.DBSetting myDBSetting;
        private System.Data.DataTable myDataTable;
        private PurchaseReturnCommand myPurchaseReturnCommand;
        private PurchaseReturnAdvanceCriteria myCriteria;
        private bool myInSearch;
        private long[] mySelectedDocKeys;
        private bool myLoadAllColumns;
        private string mySelectedDocNos;
        const string CriteriaFilename = "PurchaseReturnFind.setting";
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private PurchaseReturnGrid purchaseReturnGrid1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_BatchNo;
        private CheckEdit checkEditAddress;
        private CheckEdit checkEditAgent;
        private CheckEdit checkEditAttention;
        private CheckEdit checkEditCreditorCode;
        private CheckEdit checkEditCreditorName;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDetailUDF;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditDocNo;
        private CheckEdit checkEditNote;
        private CheckEdit checkEditPhone_Fax;
        private CheckEdit checkEditRemark;
        private CheckEdit checkEditUDF;
        private GroupControl groupBox1;
        private PanelControl panel1;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnEditlPurchaseReturnData;
        private SimpleButton sbtnView;
        private SimpleButton simpleButtonAdvanceSearch;
        private SimpleButton simpleButtonClear;
        private SimpleButton simpleButtonSearch;
        private TextEdit textEditKeyWord;
        private System.Windows.Forms.Label labelKeyWord;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseReturnFind));
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditCreditorName = new DevExpress.XtraEditors.CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit_BatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditlPurchaseReturnData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.purchaseReturnGrid1 = new PurchaseReturnGrid();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.AccessibleDescription = resources.GetString("checkEditDocNo.Properties.AccessibleDescription");
            this.checkEditDocNo.Properties.AccessibleName = resources.GetString("checkEditDocNo.Properties.AccessibleName");
            this.checkEditDocNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocNo.Properties.AutoHeight")));
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            this.checkEditDocNo.Properties.DisplayValueChecked = resources.GetString("checkEditDocNo.Properties.DisplayValueChecked");
            this.checkEditDocNo.Properties.DisplayValueGrayed = resources.GetString("checkEditDocNo.Properties.DisplayValueGrayed");
            this.checkEditDocNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditPhone_Fax
            // 
            resources.ApplyResources(this.checkEditPhone_Fax, "checkEditPhone_Fax");
            this.checkEditPhone_Fax.Name = "checkEditPhone_Fax";
            this.checkEditPhone_Fax.Properties.AccessibleDescription = resources.GetString("checkEditPhone_Fax.Properties.AccessibleDescription");
            this.checkEditPhone_Fax.Properties.AccessibleName = resources.GetString("checkEditPhone_Fax.Properties.AccessibleName");
            this.checkEditPhone_Fax.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPhone_Fax.Properties.AutoHeight")));
            this.checkEditPhone_Fax.Properties.Caption = resources.GetString("checkEditPhone_Fax.Properties.Caption");
            this.checkEditPhone_Fax.Properties.DisplayValueChecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueChecked");
            this.checkEditPhone_Fax.Properties.DisplayValueGrayed = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueGrayed");
            this.checkEditPhone_Fax.Properties.DisplayValueUnchecked = resources.GetString("checkEditPhone_Fax.Properties.DisplayValueUnchecked");
            // 
            // checkEditRemark
            // 
            resources.ApplyResources(this.checkEditRemark, "checkEditRemark");
            this.checkEditRemark.Name = "checkEditRemark";
            this.checkEditRemark.Properties.AccessibleDescription = resources.GetString("checkEditRemark.Properties.AccessibleDescription");
            this.checkEditRemark.Properties.AccessibleName = resources.GetString("checkEditRemark.Properties.AccessibleName");
            this.checkEditRemark.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditRemark.Properties.AutoHeight")));
            this.checkEditRemark.Properties.Caption = resources.GetString("checkEditRemark.Properties.Caption");
            this.checkEditRemark.Properties.DisplayValueChecked = resources.GetString("checkEditRemark.Properties.DisplayValueChecked");
            this.checkEditRemark.Properties.DisplayValueGrayed = resources.GetString("checkEditRemark.Properties.DisplayValueGrayed");
            this.checkEditRemark.Properties.DisplayValueUnchecked = resources.GetString("checkEditRemark.Properties.DisplayValueUnchecked");
            // 
            // checkEditAgent
            // 
            resources.ApplyResources(this.checkEditAgent, "checkEditAgent");
            this.checkEditAgent.Name = "checkEditAgent";
            this.checkEditAgent.Properties.AccessibleDescription = resources.GetString("checkEditAgent.Properties.AccessibleDescription");
            this.checkEditAgent.Properties.AccessibleName = resources.GetString("checkEditAgent.Properties.AccessibleName");
            this.checkEditAgent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAgent.Properties.AutoHeight")));
            this.checkEditAgent.Properties.Caption = resources.GetString("checkEditAgent.Properties.Caption");
            this.checkEditAgent.Properties.DisplayValueChecked = resources.GetString("checkEditAgent.Properties.DisplayValueChecked");
            this.checkEditAgent.Properties.DisplayValueGrayed = resources.GetString("checkEditAgent.Properties.DisplayValueGrayed");
            this.checkEditAgent.Properties.DisplayValueUnchecked = resources.GetString("checkEditAgent.Properties.DisplayValueUnchecked");
            // 
            // checkEditAddress
            // 
            resources.ApplyResources(this.checkEditAddress, "checkEditAddress");
            this.checkEditAddress.Name = "checkEditAddress";
            this.checkEditAddress.Properties.AccessibleDescription = resources.GetString("checkEditAddress.Properties.AccessibleDescription");
            this.checkEditAddress.Properties.AccessibleName = resources.GetString("checkEditAddress.Properties.AccessibleName");
            this.checkEditAddress.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAddress.Properties.AutoHeight")));
            this.checkEditAddress.Properties.Caption = resources.GetString("checkEditAddress.Properties.Caption");
            this.checkEditAddress.Properties.DisplayValueChecked = resources.GetString("checkEditAddress.Properties.DisplayValueChecked");
            this.checkEditAddress.Properties.DisplayValueGrayed = resources.GetString("checkEditAddress.Properties.DisplayValueGrayed");
            this.checkEditAddress.Properties.DisplayValueUnchecked = resources.GetString("checkEditAddress.Properties.DisplayValueUnchecked");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString("checkEditDescription.Properties.AccessibleDescription");
            this.checkEditDescription.Properties.AccessibleName = resources.GetString("checkEditDescription.Properties.AccessibleName");
            this.checkEditDescription.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDescription.Properties.AutoHeight")));
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString("checkEditDescription.Properties.DisplayValueChecked");
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString("checkEditDescription.Properties.DisplayValueGrayed");
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString("checkEditDescription.Properties.DisplayValueUnchecked");
            // 
            // checkEditAttention
            // 
            resources.ApplyResources(this.checkEditAttention, "checkEditAttention");
            this.checkEditAttention.Name = "checkEditAttention";
            this.checkEditAttention.Properties.AccessibleDescription = resources.GetString("checkEditAttention.Properties.AccessibleDescription");
            this.checkEditAttention.Properties.AccessibleName = resources.GetString("checkEditAttention.Properties.AccessibleName");
            this.checkEditAttention.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAttention.Properties.AutoHeight")));
            this.checkEditAttention.Properties.Caption = resources.GetString("checkEditAttention.Properties.Caption");
            this.checkEditAttention.Properties.DisplayValueChecked = resources.GetString("checkEditAttention.Properties.DisplayValueChecked");
            this.checkEditAttention.Properties.DisplayValueGrayed = resources.GetString("checkEditAttention.Properties.DisplayValueGrayed");
            this.checkEditAttention.Properties.DisplayValueUnchecked = resources.GetString("checkEditAttention.Properties.DisplayValueUnchecked");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.AccessibleDescription = resources.GetString("checkEditCreditorCode.Properties.AccessibleDescription");
            this.checkEditCreditorCode.Properties.AccessibleName = resources.GetString("checkEditCreditorCode.Properties.AccessibleName");
            this.checkEditCreditorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorCode.Properties.AutoHeight")));
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            this.checkEditCreditorCode.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueChecked");
            this.checkEditCreditorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorCode.Properties.DisplayValueGrayed");
            this.checkEditCreditorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorCode.Properties.DisplayValueUnchecked");
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources(this.checkEditDocDate, "checkEditDocDate");
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString("checkEditDocDate.Properties.AccessibleDescription");
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString("checkEditDocDate.Properties.AccessibleName");
            this.checkEditDocDate.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDocDate.Properties.AutoHeight")));
            this.checkEditDocDate.Properties.Caption = resources.GetString("checkEditDocDate.Properties.Caption");
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString("checkEditDocDate.Properties.DisplayValueChecked");
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString("checkEditDocDate.Properties.DisplayValueGrayed");
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString("checkEditDocDate.Properties.DisplayValueUnchecked");
            // 
            // labelKeyWord
            // 
            resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
            this.labelKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString("textEditKeyWord.Properties.AccessibleDescription");
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString("textEditKeyWord.Properties.AccessibleName");
            this.textEditKeyWord.Properties.AutoHeight = ((bool)(resources.GetObject("textEditKeyWord.Properties.AutoHeight")));
            this.textEditKeyWord.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditKeyWord.Properties.Mask.AutoComplete")));
            this.textEditKeyWord.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.BeepOnError")));
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString("textEditKeyWord.Properties.Mask.EditMask");
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.IgnoreMaskBlank")));
            this.textEditKeyWord.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditKeyWord.Properties.Mask.MaskType")));
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditKeyWord.Properties.Mask.PlaceHolder")));
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.SaveLiteral")));
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.ShowPlaceHolders")));
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString("textEditKeyWord.Properties.NullValuePrompt");
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditKeyWord.Properties.NullValuePromptShowForEmptyValue")));
            this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
            // 
            // simpleButtonSearch
            // 
            resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // simpleButtonClear
            // 
            resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
            this.simpleButtonClear.Name = "simpleButtonClear";
            this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            // 
            // checkEditCreditorName
            // 
            resources.ApplyResources(this.checkEditCreditorName, "checkEditCreditorName");
            this.checkEditCreditorName.Name = "checkEditCreditorName";
            this.checkEditCreditorName.Properties.AccessibleDescription = resources.GetString("checkEditCreditorName.Properties.AccessibleDescription");
            this.checkEditCreditorName.Properties.AccessibleName = resources.GetString("checkEditCreditorName.Properties.AccessibleName");
            this.checkEditCreditorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCreditorName.Properties.AutoHeight")));
            this.checkEditCreditorName.Properties.Caption = resources.GetString("checkEditCreditorName.Properties.Caption");
            this.checkEditCreditorName.Properties.DisplayValueChecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueChecked");
            this.checkEditCreditorName.Properties.DisplayValueGrayed = resources.GetString("checkEditCreditorName.Properties.DisplayValueGrayed");
            this.checkEditCreditorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditCreditorName.Properties.DisplayValueUnchecked");
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
            this.panel1.Controls.Add(this.textEditKeyWord);
            this.panel1.Controls.Add(this.simpleButtonSearch);
            this.panel1.Controls.Add(this.simpleButtonClear);
            this.panel1.Controls.Add(this.labelKeyWord);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEdit_BatchNo);
            this.groupBox1.Controls.Add(this.checkEditNote);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
            this.groupBox1.Controls.Add(this.checkEditRemark);
            this.groupBox1.Controls.Add(this.checkEditCreditorName);
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditCreditorCode);
            this.groupBox1.Controls.Add(this.checkEditAgent);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEdit_BatchNo
            // 
            resources.ApplyResources(this.checkEdit_BatchNo, "checkEdit_BatchNo");
            this.checkEdit_BatchNo.Name = "checkEdit_BatchNo";
            this.checkEdit_BatchNo.Properties.AccessibleDescription = resources.GetString("checkEdit_BatchNo.Properties.AccessibleDescription");
            this.checkEdit_BatchNo.Properties.AccessibleName = resources.GetString("checkEdit_BatchNo.Properties.AccessibleName");
            this.checkEdit_BatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_BatchNo.Properties.AutoHeight")));
            this.checkEdit_BatchNo.Properties.Caption = resources.GetString("checkEdit_BatchNo.Properties.Caption");
            this.checkEdit_BatchNo.Properties.DisplayValueChecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueChecked");
            this.checkEdit_BatchNo.Properties.DisplayValueGrayed = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueGrayed");
            this.checkEdit_BatchNo.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_BatchNo.Properties.DisplayValueUnchecked");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.AccessibleDescription = resources.GetString("checkEditNote.Properties.AccessibleDescription");
            this.checkEditNote.Properties.AccessibleName = resources.GetString("checkEditNote.Properties.AccessibleName");
            this.checkEditNote.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditNote.Properties.AutoHeight")));
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            this.checkEditNote.Properties.DisplayValueChecked = resources.GetString("checkEditNote.Properties.DisplayValueChecked");
            this.checkEditNote.Properties.DisplayValueGrayed = resources.GetString("checkEditNote.Properties.DisplayValueGrayed");
            this.checkEditNote.Properties.DisplayValueUnchecked = resources.GetString("checkEditNote.Properties.DisplayValueUnchecked");
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.AccessibleDescription = resources.GetString("checkEditUDF.Properties.AccessibleDescription");
            this.checkEditUDF.Properties.AccessibleName = resources.GetString("checkEditUDF.Properties.AccessibleName");
            this.checkEditUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUDF.Properties.AutoHeight")));
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString("checkEditUDF.Properties.DisplayValueChecked");
            this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditUDF.Properties.DisplayValueGrayed");
            this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditUDF.Properties.DisplayValueUnchecked");
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources(this.checkEditDetailUDF, "checkEditDetailUDF");
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString("checkEditDetailUDF.Properties.AccessibleDescription");
            this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString("checkEditDetailUDF.Properties.AccessibleName");
            this.checkEditDetailUDF.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDetailUDF.Properties.AutoHeight")));
            this.checkEditDetailUDF.Properties.Caption = resources.GetString("checkEditDetailUDF.Properties.Caption");
            this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueChecked");
            this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString("checkEditDetailUDF.Properties.DisplayValueGrayed");
            this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString("checkEditDetailUDF.Properties.DisplayValueUnchecked");
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEditlPurchaseReturnData);
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnEditlPurchaseReturnData
            // 
            resources.ApplyResources(this.sbtnEditlPurchaseReturnData, "sbtnEditlPurchaseReturnData");
            this.sbtnEditlPurchaseReturnData.Name = "sbtnEditlPurchaseReturnData";
            this.sbtnEditlPurchaseReturnData.Click += new System.EventHandler(this.sbtnEditlPurchaseReturnData_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDelete.Appearance.GradientMode")));
            this.sbtnDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDelete.Appearance.Image")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.purchaseReturnGrid1);
            this.panelControl2.Controls.Add(this.ucSearchResult1);
            this.panelControl2.Name = "panelControl2";
            // 
            // purchaseReturnGrid1
            // 
            resources.ApplyResources(this.purchaseReturnGrid1, "purchaseReturnGrid1");
            this.purchaseReturnGrid1.Name = "purchaseReturnGrid1";
            this.purchaseReturnGrid1.ShowTickColumn = true;
            this.purchaseReturnGrid1.TickColumnFieldName = "ToBeUpdate";
            this.purchaseReturnGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.purchaseReturnGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseReturnGrid1_DrawGroupPanelEvent);
            // 
            // FormPurchaseReturnFind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.Name = "FormPurchaseReturnFind";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPRList_Closing);
            this.Load += new System.EventHandler(this.FormPRList_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormPurchaseReturnFind_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_BatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public class FormEventArgs
        {
            private FormPurchaseReturnFind myForm;
            public FormEventArgs(FormPurchaseReturnFind form)
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get
                {
                    return myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myForm.panelControl2;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get
                {
                    return myForm.panelControl1;
                }
            }

            public GridControl GridControl
            {
                get
                {
                    return myForm.purchaseReturnGrid1.GridControl;
                }
            }

            public FormPurchaseReturnFind Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPurchaseReturnFind form)
                :
                    base(form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            private System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPurchaseReturnFind form, System.Data.DataTable gridDataTable)
                :
                    base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }
        #endregion
        #endregion

        #region Private Method
        private void AddNewColumn()
        {
            System.Data.DataColumn newCol = new System.Data.DataColumn();
            newCol.DataType = typeof(bool);
            newCol.AllowDBNull = true;
            newCol.Caption = "Check";
            newCol.ColumnName = "ToBeUpdate";
            newCol.DefaultValue = false;
            myDataTable.Columns.Add(newCol);
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            BasicSearch(myLoadAllColumns);
        }

        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch == true)
            {
                return;
            }
            myInSearch = true;

            purchaseReturnGrid1.EndEdit();

            try
            {
                PurchaseReturnCriteria criteria = new PurchaseReturnCriteria();
                this.purchaseReturnGrid1.GridControl.MainView.UpdateCurrentRow();

                criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

                if (checkEditAgent.Checked == true)
                {
                    criteria.Agent = textEditKeyWord.Text;
                }
                if (checkEditAttention.Checked == true)
                {
                    criteria.Attention = textEditKeyWord.Text;
                }
                if (checkEditCreditorCode.Checked == true)
                {
                    criteria.CreditorCode = textEditKeyWord.Text;
                }
                if (checkEditCreditorName.Checked == true)
                {
                    criteria.CreditorName = textEditKeyWord.Text;
                }
                if (checkEditAddress.Checked == true)
                {
                    criteria.InvAddr1 = textEditKeyWord.Text;
                    criteria.InvAddr2 = textEditKeyWord.Text;
                    criteria.InvAddr3 = textEditKeyWord.Text;
                    criteria.InvAddr4 = textEditKeyWord.Text;
                }
                if (checkEditPhone_Fax.Checked == true)
                {
                    criteria.Fax1 = textEditKeyWord.Text;
                    criteria.Phone1 = textEditKeyWord.Text;
                }
                if (checkEditDescription.Checked == true)
                {
                    criteria.Description = textEditKeyWord.Text;
                }
                if (checkEditDocDate.Checked == true)
                {
                    criteria.DocDate = textEditKeyWord.Text;
                }
                if (checkEditDocNo.Checked == true)
                {
                    criteria.DocNo = textEditKeyWord.Text;
                }
                if (checkEditNote.Checked == true)
                {
                    criteria.Note = textEditKeyWord.Text;
                }
                if (checkEditRemark.Checked == true)
                {
                    criteria.Remark1 = textEditKeyWord.Text;
                    criteria.Remark2 = textEditKeyWord.Text;
                    criteria.Remark3 = textEditKeyWord.Text;
                    criteria.Remark4 = textEditKeyWord.Text;
                }
                if (checkEditUDF.Checked == true)
                {
                    criteria.UDF = textEditKeyWord.Text;
                }
                if (checkEditDetailUDF.Checked == true)
                {
                    criteria.DetailUDF = textEditKeyWord.Text;
                }
                if (checkEdit_BatchNo.Checked == true)
                {
                    criteria.BatchNo = textEditKeyWord.Text;
                }
                purchaseReturnGrid1.DataSource = null;

                string selectedColumnsList = purchaseReturnGrid1.BuildSQLColumnList(isSearchAll);

                myPurchaseReturnCommand.BasicSearch(criteria, selectedColumnsList, myDataTable, "ToBeUpdate");

                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }

                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myDataTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
            }
            finally
            {
                purchaseReturnGrid1.DataSource = myDataTable;
                myInSearch = false;
            }
        }

        private bool CheckSelection()
        {
            purchaseReturnGrid1.EndEdit();

            System.Data.DataRow[] selectedDataRow = myDataTable.Select("ToBeUpdate = True");

            if (selectedDataRow.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ErrorMessage_PurchaseReturnDoesNotSelected));
                this.DialogResult = DialogResult.None;
                return false;
            }

            int i = 0;
            mySelectedDocKeys = new long[selectedDataRow.Length];
            mySelectedDocNos = "";
            foreach (System.Data.DataRow doc in selectedDataRow)
            {
                mySelectedDocKeys[i++] = CYDETOR.Data.Convert.ToInt64(doc["DocKey"]);
                if (mySelectedDocNos.Length != 0) mySelectedDocNos += ", ";
                mySelectedDocNos += "'" + doc["DocNo"] + "'";
            }
            return true;
        }

        #endregion

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            if (myCriteria == null)
            {
                myCriteria = new PurchaseReturnAdvanceCriteria(myDBSetting);
            }

            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch f = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        purchaseReturnGrid1.DataSource = null;

                        string selectedColumnList = purchaseReturnGrid1.BuildSQLColumnList(false);

                        myPurchaseReturnCommand.AdvSearch2(myCriteria, selectedColumnList, myDataTable, "ToBeUpdate");

                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs ee = new FormLoadDataEventArgs(this, myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { ee.GetType() }, new object[] { ee });
                    }
                    catch (CYDETOR.Application.AppException ex) 
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        purchaseReturnGrid1.DataSource = myDataTable;
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        private void FormPRList_Closing(object sender, CancelEventArgs e)
        {
            SaveCriteria();
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            textEditKeyWord.Text = String.Empty;
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(CriteriaFilename, this, false);
        }

        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT", this))
          {
              return;
          }

          if (!CheckSelection()) 
          {
              return;
          }

          if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true)
          {
              foreach (long aDocKey in mySelectedDocKeys)
              {
              if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", aDocKey) > 0)
              {
                  if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EDIT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.ThePrintedDocumentEditRightMessage)))
                  {
                      return;
                  }
              }
                      }
          }

          if (mySelectedDocKeys.Length > 1)
          {
          if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_EditfollowingPurchaseReturn
               , mySelectedDocNos)))
              {
                  return;
              }
               }

          if (Edit(mySelectedDocKeys))
          {
              Close();
          }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_VIEW", this)) 
          {
              return;
          }

          if (!CheckSelection()) {
              return;
          }

          if (mySelectedDocKeys.Length > 1) 
          {
              if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_ViewfollowingPurchaseReturn
               , mySelectedDocNos)))
              {
                  return;
              }
          }

          if (View(mySelectedDocKeys)) 
          {
              this.Close();
          }
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DELETE", this)) 
            {
                return;
            }

            if (!CheckSelection())
            {
                return;
          }

          if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight == true) 
          {
              foreach (long aDocKey in mySelectedDocKeys) 
              {
              if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", aDocKey) > 0) 
              {
                  if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_DELETE", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.ThePrintedDocumentDeleteRightMessage))) 
                  {
                      return;
                  }
              }
              }
          }

          if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_DeletefollowingPurchaseReturn
               , mySelectedDocNos)))
          {
              return;
          }

          if (Delete(mySelectedDocKeys))
          {
              this.Close();
          }
        }

        private void purchaseReturnGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, false, myDBSetting);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool Delete(long[] docKeyList)
        {
            bool result = false;
            try
            {
                foreach (long docKey in docKeyList)
                {
                    myPurchaseReturnCommand.Delete(docKey);

                    System.Data.DataRow dataRow = myDataTable.Rows.Find(docKey);
                    if (dataRow != null)
                    {
                        dataRow.Delete();
                    }
                }
                result = true;

                CYDETOR.Application.AppMessage.ShowMessage(this
                    , CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ShowMessage_TotalRecordHasDeleted
                        , new string[] { docKeyList.Length.ToString() }));
            }
            catch (System.Data.DBConcurrencyException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ErrorMessage_OperationAborted));
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return result;
        }

        private bool Edit(long[] docKeyList)
        {
            bool ok = true;
            foreach (long docKey in docKeyList)
            {
                PurchaseReturn purchaseReturn = null;

                try
                {
                    purchaseReturn = myPurchaseReturnCommand.Edit(docKey);

                    if (purchaseReturn == null)
                    {
                        CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }

                if (purchaseReturn != null)
                {
                    FormPurchaseReturnCmd.StartEntryForm(purchaseReturn);
                }
                else
                {
                    ok = false;
                }
            }
            return ok;
        }

        private bool View(long[] docKeyList)
        {
            bool ok = true;
            foreach (long docKey in docKeyList)
            {
                PurchaseReturn purchaseReturn = null;

                try
                {
                    purchaseReturn = myPurchaseReturnCommand.View(docKey);

                    if (purchaseReturn == null)
                    {
                        CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist));
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }

                if (purchaseReturn != null)
                {
                    FormPurchaseReturnCmd.StartEntryForm(purchaseReturn);
                }
                else
                {
                    ok = false;
                }
            }
            return ok;
        }

        private void FormPurchaseReturnFind_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (sbtnEdit.Enabled) sbtnEdit.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled) sbtnView.PerformClick();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                //skip if focus on my keyword
                Control head = this.ActiveControl;
                while (head != null && head != textEditKeyWord)
                {
                    head = head.Parent;
                }
                if (head == null)
                {
                    if (sbtnDelete.Enabled) sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                textEditKeyWord.SelectAll();
                textEditKeyWord.Focus();
                e.Handled = true;
            }
        }

        private void sbtnEditlPurchaseReturnData_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_EDIT_MASTER_DATA", this))
            {
                return;
            }

            if (!CheckSelection()) 
            {
                return;
            }

            try
            {
                System.Data.DataTable updateDataTable = myPurchaseReturnCommand.GetDocumentInfoTable(mySelectedDocKeys);

                CYDETOR.Application.ThreadForm thread = new CYDETOR.Application.ThreadForm(typeof(FormEditPurchaseReturnData).AssemblyQualifiedName
                    , new Type[] { myPurchaseReturnCommand.GetType(), updateDataTable.GetType() }
                    , new object[] { myPurchaseReturnCommand, updateDataTable });
                thread.Show();
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }
    }
}
