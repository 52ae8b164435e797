/*
 * A modal search dialog for quotations. The user types one keyword, ticks the fields it should
 * match, and runs a basic or advanced search through QuotationCommand. Either search refills the
 * one DataTable bound to the grid, adds the "ToBeUpdate" tick column if it is missing, applies
 * CommonFunction.GenerateMonthYear to "DocDate" and then runs the "OnFormLoadData" script hook.
 * The myInSearch flag blocks a basic search from starting while another search is running.
 * Tick-box states are restored from "QuotationList.setting" at construction and by Clear, and
 * saved there on Closing and on Dispose. The OK button checks the ticked rows and stores their
 * document keys for the caller.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation {
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.FormUtils;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYDETOR.XtraUtils;
    using CYDETOR.Application;
    using CommonFunction = CYDETOR.TelroNex.Invoicing.CommonFunction;

    public class FormQuotationSearch : XtraForm {
        /// <summary>
        /// Static, so every instance of this form shares it. Only BasicSearch assigns it (the SQL
        /// column list used for the last basic search), and the ColumnName property reads it; the
        /// advanced search leaves it unchanged.
        /// </summary>
        public static string myColumnName = null;
        private CheckEdit checkEditAddress;
        private CheckEdit checkEditAgent;
        private CheckEdit checkEditAttention;
        private CheckEdit checkEditCC;
        private CheckEdit checkEditDebtorCode;
        private CheckEdit checkEditDebtorName;
        private CheckEdit checkEditDeliveryTerm;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDetailUDF;
        private CheckEdit checkEditDocDate;
        private CheckEdit checkEditDocNo;
        private CheckEdit checkEditNote;
        private CheckEdit checkEditPaymentTerm;
        private CheckEdit checkEditPhone_Fax;
        private CheckEdit checkEditRemark;
        private CheckEdit checkEditUDF;
        private CheckEdit checkEditValidity;
        private IContainer components = null;
        private DBSetting myDBSetting;
        private DataTable myDataTable;
        private FilterUI.UCSearchResult ucSearchResult1;
        private QuotationGrid quotationGrid1;
        private GroupControl groupBox1;
        private QuotationAdvanceCriteria myCriteria;
        private QuotationCommand myLogic;
        private PanelControl panel1;
        private PanelControl panelControl1;
        private PanelControl pnlCtrlBottom;
        private SimpleButton simpleButtonAdvanceSearch;
        private SimpleButton simpleButtonCancel;
        private SimpleButton simpleButtonClear;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonSearch;
        private TextEdit textEditKeyWord;
        /// <summary>
        /// Set to true while a search is running; BasicSearch returns at once if it is already set.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// Stays null until the OK handler passes its checks and builds the key list from the
        /// ticked rows.
        /// </summary>
        private long[] mySelectedDocKeylist = null;
        private Label labelKeyWord;
        /// <summary>
        /// When true, it is passed to both search commands, and after each search the default view
        /// is filtered to rows whose ApprovalUserID is null.
        /// </summary>
        private bool myIsSearchApprove = false;
        /// <summary>
        /// False until the grid raises ReloadAllColumnsEvent; from then on every Search click asks
        /// for all columns.
        /// </summary>
        private bool myLoadAllColumns = false;
        private ScriptObject myScriptObject;

        /// <summary>
        /// SaveCriteria also runs here, so the tick states are written again whenever the form is
        /// disposed, not only in the Closing handler.
        /// </summary>
        protected override void Dispose(bool disposing) {
            this.SaveCriteria();
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Search is the AcceptButton, Cancel is the CancelButton with
        /// DialogResult.Cancel, and OK carries DialogResult.OK. The grid's tick column is named
        /// "ToBeUpdate", the same name every search and selection step uses.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationSearch));
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPhone_Fax = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRemark = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAgent = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAddress = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAttention = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDebtorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDebtorName = new DevExpress.XtraEditors.CheckEdit();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditValidity = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditPaymentTerm = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDeliveryTerm = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCC = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.quotationGrid1 = new CYDETOR.TelroNex.Invoicing.Sales.Quotation.QuotationGrid();
            this.pnlCtrlBottom = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValidity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPaymentTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeliveryTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).BeginInit();
            this.pnlCtrlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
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
            // checkEditDebtorCode
            // 
            resources.ApplyResources(this.checkEditDebtorCode, "checkEditDebtorCode");
            this.checkEditDebtorCode.Name = "checkEditDebtorCode";
            this.checkEditDebtorCode.Properties.AccessibleDescription = resources.GetString("checkEditDebtorCode.Properties.AccessibleDescription");
            this.checkEditDebtorCode.Properties.AccessibleName = resources.GetString("checkEditDebtorCode.Properties.AccessibleName");
            this.checkEditDebtorCode.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorCode.Properties.AutoHeight")));
            this.checkEditDebtorCode.Properties.Caption = resources.GetString("checkEditDebtorCode.Properties.Caption");
            this.checkEditDebtorCode.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueChecked");
            this.checkEditDebtorCode.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorCode.Properties.DisplayValueGrayed");
            this.checkEditDebtorCode.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorCode.Properties.DisplayValueUnchecked");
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
            // checkEditDebtorName
            // 
            resources.ApplyResources(this.checkEditDebtorName, "checkEditDebtorName");
            this.checkEditDebtorName.Name = "checkEditDebtorName";
            this.checkEditDebtorName.Properties.AccessibleDescription = resources.GetString("checkEditDebtorName.Properties.AccessibleDescription");
            this.checkEditDebtorName.Properties.AccessibleName = resources.GetString("checkEditDebtorName.Properties.AccessibleName");
            this.checkEditDebtorName.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDebtorName.Properties.AutoHeight")));
            this.checkEditDebtorName.Properties.Caption = resources.GetString("checkEditDebtorName.Properties.Caption");
            this.checkEditDebtorName.Properties.DisplayValueChecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueChecked");
            this.checkEditDebtorName.Properties.DisplayValueGrayed = resources.GetString("checkEditDebtorName.Properties.DisplayValueGrayed");
            this.checkEditDebtorName.Properties.DisplayValueUnchecked = resources.GetString("checkEditDebtorName.Properties.DisplayValueUnchecked");
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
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
            this.groupBox1.Controls.Add(this.checkEditValidity);
            this.groupBox1.Controls.Add(this.checkEditPaymentTerm);
            this.groupBox1.Controls.Add(this.checkEditDeliveryTerm);
            this.groupBox1.Controls.Add(this.checkEditCC);
            this.groupBox1.Controls.Add(this.checkEditNote);
            this.groupBox1.Controls.Add(this.checkEditDocDate);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditPhone_Fax);
            this.groupBox1.Controls.Add(this.checkEditRemark);
            this.groupBox1.Controls.Add(this.checkEditDebtorName);
            this.groupBox1.Controls.Add(this.checkEditAddress);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditAttention);
            this.groupBox1.Controls.Add(this.checkEditDebtorCode);
            this.groupBox1.Controls.Add(this.checkEditAgent);
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditDetailUDF);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditValidity
            // 
            resources.ApplyResources(this.checkEditValidity, "checkEditValidity");
            this.checkEditValidity.Name = "checkEditValidity";
            this.checkEditValidity.Properties.AccessibleDescription = resources.GetString("checkEditValidity.Properties.AccessibleDescription");
            this.checkEditValidity.Properties.AccessibleName = resources.GetString("checkEditValidity.Properties.AccessibleName");
            this.checkEditValidity.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditValidity.Properties.AutoHeight")));
            this.checkEditValidity.Properties.Caption = resources.GetString("checkEditValidity.Properties.Caption");
            this.checkEditValidity.Properties.DisplayValueChecked = resources.GetString("checkEditValidity.Properties.DisplayValueChecked");
            this.checkEditValidity.Properties.DisplayValueGrayed = resources.GetString("checkEditValidity.Properties.DisplayValueGrayed");
            this.checkEditValidity.Properties.DisplayValueUnchecked = resources.GetString("checkEditValidity.Properties.DisplayValueUnchecked");
            // 
            // checkEditPaymentTerm
            // 
            resources.ApplyResources(this.checkEditPaymentTerm, "checkEditPaymentTerm");
            this.checkEditPaymentTerm.Name = "checkEditPaymentTerm";
            this.checkEditPaymentTerm.Properties.AccessibleDescription = resources.GetString("checkEditPaymentTerm.Properties.AccessibleDescription");
            this.checkEditPaymentTerm.Properties.AccessibleName = resources.GetString("checkEditPaymentTerm.Properties.AccessibleName");
            this.checkEditPaymentTerm.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditPaymentTerm.Properties.AutoHeight")));
            this.checkEditPaymentTerm.Properties.Caption = resources.GetString("checkEditPaymentTerm.Properties.Caption");
            this.checkEditPaymentTerm.Properties.DisplayValueChecked = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueChecked");
            this.checkEditPaymentTerm.Properties.DisplayValueGrayed = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueGrayed");
            this.checkEditPaymentTerm.Properties.DisplayValueUnchecked = resources.GetString("checkEditPaymentTerm.Properties.DisplayValueUnchecked");
            // 
            // checkEditDeliveryTerm
            // 
            resources.ApplyResources(this.checkEditDeliveryTerm, "checkEditDeliveryTerm");
            this.checkEditDeliveryTerm.Name = "checkEditDeliveryTerm";
            this.checkEditDeliveryTerm.Properties.AccessibleDescription = resources.GetString("checkEditDeliveryTerm.Properties.AccessibleDescription");
            this.checkEditDeliveryTerm.Properties.AccessibleName = resources.GetString("checkEditDeliveryTerm.Properties.AccessibleName");
            this.checkEditDeliveryTerm.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditDeliveryTerm.Properties.AutoHeight")));
            this.checkEditDeliveryTerm.Properties.Caption = resources.GetString("checkEditDeliveryTerm.Properties.Caption");
            this.checkEditDeliveryTerm.Properties.DisplayValueChecked = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueChecked");
            this.checkEditDeliveryTerm.Properties.DisplayValueGrayed = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueGrayed");
            this.checkEditDeliveryTerm.Properties.DisplayValueUnchecked = resources.GetString("checkEditDeliveryTerm.Properties.DisplayValueUnchecked");
            // 
            // checkEditCC
            // 
            resources.ApplyResources(this.checkEditCC, "checkEditCC");
            this.checkEditCC.Name = "checkEditCC";
            this.checkEditCC.Properties.AccessibleDescription = resources.GetString("checkEditCC.Properties.AccessibleDescription");
            this.checkEditCC.Properties.AccessibleName = resources.GetString("checkEditCC.Properties.AccessibleName");
            this.checkEditCC.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditCC.Properties.AutoHeight")));
            this.checkEditCC.Properties.Caption = resources.GetString("checkEditCC.Properties.Caption");
            this.checkEditCC.Properties.DisplayValueChecked = resources.GetString("checkEditCC.Properties.DisplayValueChecked");
            this.checkEditCC.Properties.DisplayValueGrayed = resources.GetString("checkEditCC.Properties.DisplayValueGrayed");
            this.checkEditCC.Properties.DisplayValueUnchecked = resources.GetString("checkEditCC.Properties.DisplayValueUnchecked");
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
            this.panelControl1.Controls.Add(this.quotationGrid1);
            this.panelControl1.Controls.Add(this.ucSearchResult1);
            this.panelControl1.Name = "panelControl1";
            // 
            // quotationGrid1
            // 
            resources.ApplyResources(this.quotationGrid1, "quotationGrid1");
            this.quotationGrid1.Name = "quotationGrid1";
            this.quotationGrid1.ShowTickColumn = true;
            this.quotationGrid1.TickColumnFieldName = "ToBeUpdate";
            this.quotationGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.quotationGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.quotationGrid1_DrawGroupPanelEvent);
            // 
            // pnlCtrlBottom
            // 
            resources.ApplyResources(this.pnlCtrlBottom, "pnlCtrlBottom");
            this.pnlCtrlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCtrlBottom.Controls.Add(this.simpleButtonCancel);
            this.pnlCtrlBottom.Controls.Add(this.simpleButtonOK);
            this.pnlCtrlBottom.Name = "pnlCtrlBottom";
            // 
            // FormQuotationSearch
            // 
            this.AcceptButton = this.simpleButtonSearch;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnlCtrlBottom);
            this.Controls.Add(this.panel1);
            this.Name = "FormQuotationSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormQTList_Closing);
            this.Load += new System.EventHandler(this.FormQTList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPhone_Fax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValidity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditPaymentTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDeliveryTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlBottom)).EndInit();
            this.pnlCtrlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The same DataTable instance the grid is bound to; each search fills it in place and does
        /// not replace it.
        /// </summary>
        public DataTable MasterDataTable {
            get {
                return myDataTable;
            }
        }

        /// <summary>
        /// Null unless OK succeeded; see simpleButtonOK_Click.
        /// </summary>
        public long[] SelectedDocKeys {
            get {
                return this.mySelectedDocKeylist;
            }
        }
        /// <summary>
        /// Recomputed on every read. If no row is ticked, it shows a message, sets DialogResult to
        /// None and returns null.
        /// </summary>
        public string SelectedDocNosInString {
            get {
                return GenerateItemCodesToString();
            }
        }

        /// <summary>
        /// Returns the shared static column list from the most recent basic search by any instance.
        /// </summary>
        public string ColumnName {
            get {
                return myColumnName;
            }
        }

        /// <summary>
        /// The order matters. The controls must exist before the grid is initialized, and the
        /// script object must exist before FormInitialize and every search use it. The grid is set
        /// up with cmd.DBSetting, while the form keeps aDBSetting for scripts, the advanced search
        /// and drawing.
        /// </summary>
        public FormQuotationSearch(DBSetting aDBSetting, QuotationCommand cmd, bool isSearchApprove) {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = TelroNex.Application.Icon;
            this.quotationGrid1.Initialize(cmd.DBSetting);
            this.myDataTable = new DataTable();
            this.myDBSetting = aDBSetting;
            this.myLogic = cmd;
            this.myIsSearchApprove = isSearchApprove;
            this.myScriptObject = ScriptManager.CreateObject(myDBSetting, "QuotationSearch");
            
            // Binds the result control to the grid view and the tick column name so it can work
            // with the ticked rows.
            ucSearchResult1.Initialize(this.quotationGrid1.GridView, "ToBeUpdate");
            this.quotationGrid1.DataSource = myDataTable;
            this.Text = Localizer.GetString((Enum)SalesCommonStringId.InfoMessage_Records);
            // Restores the saved tick-box states from the same file that SaveCriteria writes.
            FormSettings.Load("QuotationList.setting", this, false);
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // Runs last so the script sees a fully built and bound form.
            this.FormInitialize();
        }

        /// <summary>
        /// Calls the script's OnFormInitialize method with args that expose the form's panels, grid
        /// and DBSetting.
        /// </summary>
        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Records the Checked state of all 17 keyword tick boxes and saves them to
        /// "QuotationList.setting". The keyword text is not part of these settings.
        /// </summary>
        private void SaveCriteria() {
            FormSettings formSettings = new FormSettings(this);
            formSettings.Add(checkEditAddress, "Checked");
            formSettings.Add(checkEditAgent, "Checked");
            formSettings.Add(checkEditAttention, "Checked");
            formSettings.Add(checkEditDebtorCode, "Checked");
            formSettings.Add(checkEditDebtorName, "Checked");
            formSettings.Add(checkEditDescription, "Checked");
            formSettings.Add(checkEditDocDate, "Checked");
            formSettings.Add(checkEditDocNo, "Checked");
            formSettings.Add(checkEditNote, "Checked");
            formSettings.Add(checkEditPhone_Fax, "Checked");
            formSettings.Add(checkEditRemark, "Checked");
            formSettings.Add(checkEditCC, "Checked");
            formSettings.Add(checkEditDeliveryTerm, "Checked");
            formSettings.Add(checkEditPaymentTerm, "Checked");
            formSettings.Add(checkEditValidity, "Checked");
            formSettings.Add(checkEditUDF, "Checked");
            formSettings.Add(checkEditDetailUDF, "Checked");
            formSettings.Save("QuotationList.setting");
        }

        /// <summary>
        /// Adds a nullable boolean "ToBeUpdate" column with a default of false. Callers add it only
        /// when IndexOf returns a negative value, because adding a column name that already exists
        /// throws.
        /// </summary>
        private void AddNewColumn() {
            DataColumn column;

            column = new DataColumn();
            column.DataType = typeof(bool);
            column.AllowDBNull = true;
            column.Caption = "Check";
            column.ColumnName = "ToBeUpdate";
            column.DefaultValue = false;
            myDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Sets the all-columns flag for the rest of the form's life, then reruns the basic search
        /// with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e) {
            this.myLoadAllColumns = true;
            BasicSearch(true);
        }

        /// <summary>
        /// Builds a QuotationCriteria from the keyword and ticks, has myLogic fill myDataTable,
        /// then runs the post-load steps. isSearchAll chooses between the grid's full column list
        /// and its usual one.
        /// </summary>
        private void BasicSearch(bool isSearchAll) {
            if (myInSearch) {
                return;
            }
            myInSearch = true;
            // Commits pending grid edits, such as a tick being changed, into the table before the
            // command refills it.
            GridViewUtils.UpdateData(this.quotationGrid1.GridView);
            try {
                QuotationCriteria aCriteria = new QuotationCriteria();
                this.quotationGrid1.GridControl.MainView.UpdateCurrentRow();
                // Copies the result control's KeepSearchResult setting into the criteria.
                aCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                // Each ticked box copies the same keyword into one or more criteria fields, and
                // unticked fields keep their defaults. For example, with Address ticked and the
                // keyword "Main", all eight delivery and invoice address fields get "Main".
                if (this.checkEditAgent.Checked == true) {
                    aCriteria.Agent = this.textEditKeyWord.Text;
                }
                if (this.checkEditAttention.Checked == true) {
                    aCriteria.Attention = this.textEditKeyWord.Text;
                }
                if (this.checkEditDebtorCode.Checked == true) {
                    aCriteria.DebtorCode = this.textEditKeyWord.Text;
                }
                if (this.checkEditDebtorName.Checked == true) {
                    aCriteria.DebtorName = this.textEditKeyWord.Text;
                }
                if (this.checkEditAddress.Checked == true) {
                    aCriteria.DeliverAddr1 = this.textEditKeyWord.Text;
                    aCriteria.DeliverAddr2 = this.textEditKeyWord.Text;
                    aCriteria.DeliverAddr3 = this.textEditKeyWord.Text;
                    aCriteria.DeliverAddr4 = this.textEditKeyWord.Text;
                    aCriteria.InvAddr1 = this.textEditKeyWord.Text;
                    aCriteria.InvAddr2 = this.textEditKeyWord.Text;
                    aCriteria.InvAddr3 = this.textEditKeyWord.Text;
                    aCriteria.InvAddr4 = this.textEditKeyWord.Text;
                }
                if (this.checkEditPhone_Fax.Checked == true) {
                    aCriteria.Fax1 = this.textEditKeyWord.Text;
                    aCriteria.DeliverFax1 = this.textEditKeyWord.Text;
                    aCriteria.DeliverPhone1 = this.textEditKeyWord.Text;
                    aCriteria.Phone1 = this.textEditKeyWord.Text;
                }
                if (this.checkEditDescription.Checked == true) {
                    aCriteria.Description = this.textEditKeyWord.Text;
                }
                // The DocDate tick also feeds SalesExemptionExpiryDate. Both receive the raw
                // keyword text; nothing is parsed here.
                if (this.checkEditDocDate.Checked == true) {
                    aCriteria.DocDate = this.textEditKeyWord.Text;
                    aCriteria.SalesExemptionExpiryDate = this.textEditKeyWord.Text;
                }
                if (this.checkEditDocNo.Checked == true) {
                    aCriteria.DocNo = this.textEditKeyWord.Text;
                }
                if (this.checkEditNote.Checked == true) {
                    aCriteria.Note = this.textEditKeyWord.Text;
                }
                if (this.checkEditRemark.Checked == true) {
                    aCriteria.Remark1 = this.textEditKeyWord.Text;
                    aCriteria.Remark2 = this.textEditKeyWord.Text;
                    aCriteria.Remark3 = this.textEditKeyWord.Text;
                    aCriteria.Remark4 = this.textEditKeyWord.Text;
                }
                if (this.checkEditCC.Checked == true) {
                    aCriteria.CC = this.textEditKeyWord.Text;
                }
                if (this.checkEditDeliveryTerm.Checked == true) {
                    aCriteria.DeliveryTerm = this.textEditKeyWord.Text;
                }
                if (this.checkEditPaymentTerm.Checked == true) {
                    aCriteria.PaymentTerm = this.textEditKeyWord.Text;
                }
                if (this.checkEditValidity.Checked == true) {
                    aCriteria.Validity = this.textEditKeyWord.Text;
                }

                if (this.checkEditUDF.Checked == true) {
                    aCriteria.UDF = this.textEditKeyWord.Text;
                }
                if (this.checkEditDetailUDF.Checked == true) {
                    aCriteria.DetailUDF = this.textEditKeyWord.Text;
                }

                // Outstanding-only filtering is always off for this search.
                aCriteria.ShowOnlyOutstanding = false;
                // Stores the column list in the shared static field, so ColumnName reflects this
                // search.
                myColumnName = this.quotationGrid1.BuildSQLColumnList(isSearchAll);
                // The command fills myDataTable in place, receiving the tick column name and the
                // approve flag.
                myLogic.BasicSearch(aCriteria, myColumnName, myDataTable, "ToBeUpdate", myIsSearchApprove);
                // Adds the tick column only if the command's result does not already contain it;
                // selection and OK both filter on this column.
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) {
                    AddNewColumn();
                }
                CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, this.myDataTable);
                // Script hook that runs after the data is loaded and month/year is generated,
                // passing the same table the grid shows.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
            }
            catch (CYDETOR.Application.AppException aAppException) {
                // Only AppException is caught and shown as a message; any other exception
                // propagates to the caller.
                AppMessage.ShowErrorMessage(aAppException.Message);
            }
            finally {
                // Clears the re-entry flag whether the search succeeds or fails.
                myInSearch = false;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the ticked rows' DocNo values, each in single quotes.
        /// For example, ticked Q001 and Q002 give "'Q001', 'Q002'". The "ToBeUpdate" column must
        /// exist for the Select filter.
        /// </summary>
        private string GenerateItemCodesToString() {
            GridViewUtils.UpdateData(this.quotationGrid1.GridView);
            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            string itemCodes = "";
            int i = 0;
            if (rows.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum)QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
                // Setting DialogResult to None keeps a modal dialog open if this runs during a
                // button click that would close it.
                this.DialogResult = DialogResult.None;
                return null;
            }
            else {
                long[] tempDKList = new long[rows.Length];
                foreach (DataRow row in rows) {
                    tempDKList[i++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                    if (itemCodes.Length != 0) itemCodes += ", ";
                    itemCodes += "'" + row["DocNo"].ToString() + "'";
                }
                return itemCodes;
            }
        }

        /// <summary>
        /// Puts the cursor in the keyword box as soon as the form opens.
        /// </summary>
        private void FormQTList_Load(object sender, EventArgs e) {
            this.textEditKeyWord.Focus();
        }

        /// <summary>
        /// Passes the flag so the all-columns mode persists. The approval RowFilter is set on
        /// DefaultView after the search and stays until it is replaced.
        /// </summary>
        private void simpleButtonSearch_Click(object sender, EventArgs e) {
            BasicSearch(myLoadAllColumns);
            if (this.myIsSearchApprove) {
                this.myDataTable.DefaultView.RowFilter = "ApprovalUserID is Null";
            }
        }

        /// <summary>
        /// The OK button's DialogResult.OK closes the dialog unless this handler resets it to None.
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e) {
            GridViewUtils.UpdateData(this.quotationGrid1.GridView);
            // A negative FocusedRowHandle means there is no focused data row, for example when the
            // grid is empty.
            if (this.quotationGrid1.GridView.FocusedRowHandle >= 0) {
                DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
                if (rows.Length == 0) {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum)QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Compares every ticked row with the first. At the first different DebtorCode the
                // user is asked once: cancelling keeps the dialog open, and confirming stops
                // checking and accepts the selection.
                string debtorCode = rows[0]["DebtorCode"].ToString();
                for (int i = 1; i < rows.Length; i++) {
                    if (!rows[i]["DebtorCode"].ToString().Equals(debtorCode)) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((Enum)SalesCommonStringId.ConfirmMessage_CopyFromDifferentDebtorCode)) == false) {
                            this.DialogResult = DialogResult.None;
                            return;
                        }
                        else {
                            break;
                        }
                    }
                }
                // Builds the key list from the tick column of the table, which is then exposed
                // through SelectedDocKeys.
                this.mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
            }
            else {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum)QuotationStringId.ErrorMessage_QuotationDoesNotSelected));
                this.DialogResult = DialogResult.None;
                this.textEditKeyWord.Focus();
            }
        }

        /// <summary>
        /// The criteria object is created once and reused, so advanced-search settings carry over
        /// between openings while this form lives.
        /// </summary>
        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e) {
            if (myCriteria == null) {
                myCriteria = new QuotationAdvanceCriteria(this.myDBSetting);
            }
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (FilterUI.FormAdvancedSearch frm = new FilterUI.FormAdvancedSearch(myCriteria, this.myDBSetting)) {
                if (frm.ShowDialog(this) == DialogResult.OK) {
                    // Unlike BasicSearch, this adds the tick column before the command runs.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0) {
                        AddNewColumn();
                    }   
                    // Writes the dialog's KeepSearchResult choice back to the result control so
                    // both searches share it.
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Set directly without checking the flag; while it is set, any basic search
                    // returns at once.
                    this.myInSearch = true;
                    try {
                        // Always uses the standard column list, ignoring myLoadAllColumns, and
                        // does not update the static myColumnName.
                        string columnName = this.quotationGrid1.BuildSQLColumnList(false);
                        myLogic.AdvanceSearch(myCriteria, columnName, myDataTable, "ToBeUpdate", myIsSearchApprove);
                        // Inside the try block, so the approval filter is applied only if the
                        // command did not throw.
                        if (this.myIsSearchApprove) {
                            this.myDataTable.DefaultView.RowFilter = "ApprovalUserID is Null";
                        }
                        CommonFunction.GenerateMonthYear(myDataTable, "DocDate");
                        FormLoadDataEventArgs aEventArgs = new FormLoadDataEventArgs(this, this.myDataTable);
                        myScriptObject.RunMethod("OnFormLoadData", new Type[] { aEventArgs.GetType() }, new object[] { aEventArgs });
                    }
                    catch (CYDETOR.Application.AppException aAppException) {
                        AppMessage.ShowErrorMessage(aAppException.Message);
                    }
                    finally {
                        this.myInSearch = false;
                        // The cursor is restored even when the search throws.
                        Cursor.Current = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the tick states on every close, including Cancel and OK.
        /// </summary>
        private void FormQTList_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            this.SaveCriteria();
        }

        /// <summary>
        /// The button also has DialogResult.Cancel, so a modal dialog closes either way.
        /// </summary>
        private void simpleButtonCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Empties the keyword box and reloads the saved tick states, which discards ticks changed
        /// since the last save.
        /// </summary>
        private void simpleButtonClear_Click(object sender, EventArgs e) {
            textEditKeyWord.Text = string.Empty;
            FormSettings.Load("QuotationList.setting", this, false);
        }

        /// <summary>
        /// Pressing Enter in the keyword box runs the search. Focusing the button first moves focus
        /// off the editor before the click runs.
        /// </summary>
        private void textEditKeyWord_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                simpleButtonSearch.Focus();
                simpleButtonSearch.PerformClick();
            }
        }

        /// <summary>
        /// Group-panel drawing is delegated to GridViewHelper, which is given the form's DBSetting.
        /// </summary>
        private void quotationGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e) {

            GridViewHelper.DrawGroupPanelString(sender, e, true, this.myDBSetting);
        }

		/// <summary>
		/// A null value leaves the event unhandled. A DBNull value is marked handled without
		/// changing it, and any other value becomes the localized approved-by text built from the
		/// user ID.
		/// </summary>
		private void repositoryItemTextEdit_ApprovalUserID_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e) {
			if (e.Value == null) return;
			if (e.Value != System.DBNull.Value) {
                e.Value = Localizer.GetString((Enum)QuotationStringId.Code_ApprovedBy, e.Value.ToString());
			}
			e.Handled = true;
		}

        /// <summary>
        /// Makes DocKey the primary key so Rows.Find can locate each key, then deletes the matching
        /// rows. AcceptChanges after each key removes deleted rows from the table at once. A null
        /// list, duplicate DocKeys or any other exception is caught and ignored, leaving any rows
        /// already handled removed.
        /// </summary>
        public void DeleteOtherTableRow(DataTable dataTable, long[] docKeyList) {
            if (dataTable == null) return;
            try {
                if (dataTable.Rows.Count > 0) {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList) {
                        DataRow aRow = dataTable.Rows.Find(docKey);
                        if (aRow != null) {
                            aRow.BeginEdit();
                            aRow.Delete();
                            aRow.EndEdit();
                        }
                        dataTable.AcceptChanges();
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Marks each matching row's "Cancelled" column as "T". AcceptChanges is not called, so the
        /// rows keep a modified state. Exceptions are caught and ignored, just as in
        /// DeleteOtherTableRow.
        /// </summary>
        public void CancelOtherTableRow(DataTable dataTable, long[] docKeyList) {
            if (dataTable == null) return;
            try {
                if (dataTable.Rows.Count > 0) {
                    dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["DocKey"] };
                    foreach (long docKey in docKeyList) {
                        DataRow aRow = dataTable.Rows.Find(docKey);
                        if (aRow != null) {
                            aRow.BeginEdit();
                            aRow["Cancelled"] = "T";
                            aRow.EndEdit();
                        }
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Gives the script read access to the form's filter, grid and button panels, its
        /// GridControl, the form itself and its DBSetting.
        /// </summary>
        public class FormEventArgs{
            private FormQuotationSearch myForm;
         
            public FormEventArgs(FormQuotationSearch form){
                this.myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter {
                get {
                    return myForm.panel1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid {
                get {
                    return myForm.panelControl1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton {
                get {
                    return myForm.pnlCtrlBottom;
                }
            }

            public GridControl GridControl {
                get {
                    return myForm.quotationGrid1.GridControl;
                }
            }

            public FormQuotationSearch Form {
                get {
                    return myForm;
                }
            }
            public DBSetting DBSetting {
                get {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Argument for the OnFormInitialize script call; it adds nothing to FormEventArgs.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {

            public FormInitializeEventArgs(FormQuotationSearch form)
                :base(form){   
            }
        }

        /// <summary>
        /// Argument for the OnFormLoadData script call; GridDataTable is the same table the grid is
        /// bound to, so script edits show in the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;
                    
            public FormLoadDataEventArgs(FormQuotationSearch form, DataTable gridDataTable)
                :base(form){
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable {
                get {
                    return myGridDataTable;
                }
            }
        }

    }
}
