/*
 * Builds the payment edit form: debtor, currency, project and department lookups, a tabbed body
 * with payment-line and knock-off grids, and save, print and navigation buttons wired to the
 * form's event handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.Controls;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
	public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Each BeginInit or SuspendLayout here is matched by an EndInit or ResumeLayout at the
        /// end, so resource values are applied before layout runs; the IsRCHQ check box stores "T"
        /// or "F" strings.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARPaymentEdit));
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditDebtorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelCurrency = new System.Windows.Forms.Panel();
            this.labelDebtorCurrency = new System.Windows.Forms.Label();
            this.labelOfDebtorCurrency = new System.Windows.Forms.Label();
            this.labelOfToHomeRate = new System.Windows.Forms.Label();
            this.textEditToHomeRate = new DevExpress.XtraEditors.TextEdit();
            this.labelOfToDebtorRate = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditToDebtorRate = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lookUpEditProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelOfLocalPaymentAmt = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textEditRefundAmt = new DevExpress.XtraEditors.TextEdit();
            this.textEditDocNo2 = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.simpleButtonChangeLocalPayment = new DevExpress.XtraEditors.SimpleButton();
            this.labelBankBalance = new System.Windows.Forms.Label();
            this.textEditDescription = new DevExpress.XtraEditors.MRUEdit();
            this.labelOfRefundAmt = new System.Windows.Forms.Label();
            this.labelCancelled = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelGridButtons = new System.Windows.Forms.Panel();
            this.simpleButtonUndo = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditDocDate = new DevExpress.XtraEditors.DateEdit();
            this.labelPastPayment = new System.Windows.Forms.Label();
            this.labelCompanyName = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnCopyCompanyName = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditChequeNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditPaymentBy = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gridColumnPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPaymentMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWithholdingTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnWithholdingTaxDetail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditWithholdingTaxDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumnBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBankChargeTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankChargeTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnKODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKOOrgAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKOOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKOPay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKOType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKOSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnKOWithDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnKODiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDiscountDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnGainLossDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBadDebtType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditPaymentAmt = new DevExpress.XtraEditors.TextEdit();
            this.textEditUnappliedAmt = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.textEditLocalPaymentAmt = new DevExpress.XtraEditors.TextEdit();
            this.tabPageExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditNote = new CYDETOR.Controls.MemoEdit();
            this.tabPageGSTPayment = new DevExpress.XtraTab.XtraTabPage();
            this.panelReverseGSTPayment = new System.Windows.Forms.Panel();
            this.labelReverseGSTPayment = new System.Windows.Forms.Label();
            this.gctrReverseGSTPayment = new DevExpress.XtraGrid.GridControl();
            this.gvReverseGSTPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAppliedDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAppliedDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReverseGSTPaymentDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sbtnViewGSTPaymentJESource = new DevExpress.XtraEditors.SimpleButton();
            this.lblGSTPayment = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemPasteItemDetail = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRUItems = new DevExpress.XtraBars.BarButtonItem();
            this.barItemRCHQ = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyFromOtherPayment = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopyToNewPayment = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemRefreshKnockOffDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.lookUpEditDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.navigator1 = new CYDETOR.Controls.Navigator();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.viewSourceButton = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).BeginInit();
            this.panelCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToHomeRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToDebtorRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefundAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
            this.panelGridButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditChequeNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPaymentBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditWithholdingTaxDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaymentAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUnappliedAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalPaymentAmt.Properties)).BeginInit();
            this.tabPageExternalLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            this.tabPageGSTPayment.SuspendLayout();
            this.panelReverseGSTPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseGSTPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseGSTPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.editButton_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // checkEditAfterSave
            // 
            resources.ApplyResources(this.checkEditAfterSave, "checkEditAfterSave");
            this.checkEditAfterSave.Name = "checkEditAfterSave";
            this.checkEditAfterSave.Properties.Caption = resources.GetString("checkEditAfterSave.Properties.Caption");
            // 
            // lookUpEditDebtorCode
            // 
            resources.ApplyResources(this.lookUpEditDebtorCode, "lookUpEditDebtorCode");
            this.lookUpEditDebtorCode.Name = "lookUpEditDebtorCode";
            this.lookUpEditDebtorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorCode.Properties.Buttons"))))});
            this.lookUpEditDebtorCode.Properties.NullText = resources.GetString("lookUpEditDebtorCode.Properties.NullText");
            this.lookUpEditDebtorCode.EditValueChanged += new System.EventHandler(this.lookUpEditDebtorCode_EditValueChanged);
            this.lookUpEditDebtorCode.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditDebtorCode_EditValueChanging);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelCurrency
            // 
            this.panelCurrency.Controls.Add(this.labelDebtorCurrency);
            this.panelCurrency.Controls.Add(this.labelOfDebtorCurrency);
            this.panelCurrency.Controls.Add(this.labelOfToHomeRate);
            this.panelCurrency.Controls.Add(this.textEditToHomeRate);
            this.panelCurrency.Controls.Add(this.labelOfToDebtorRate);
            this.panelCurrency.Controls.Add(this.label2);
            this.panelCurrency.Controls.Add(this.textEditToDebtorRate);
            this.panelCurrency.Controls.Add(this.lookUpEditCurrencyCode);
            resources.ApplyResources(this.panelCurrency, "panelCurrency");
            this.panelCurrency.Name = "panelCurrency";
            // 
            // labelDebtorCurrency
            // 
            resources.ApplyResources(this.labelDebtorCurrency, "labelDebtorCurrency");
            this.labelDebtorCurrency.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDebtorCurrency.Name = "labelDebtorCurrency";
            // 
            // labelOfDebtorCurrency
            // 
            resources.ApplyResources(this.labelOfDebtorCurrency, "labelOfDebtorCurrency");
            this.labelOfDebtorCurrency.Name = "labelOfDebtorCurrency";
            // 
            // labelOfToHomeRate
            // 
            resources.ApplyResources(this.labelOfToHomeRate, "labelOfToHomeRate");
            this.labelOfToHomeRate.Name = "labelOfToHomeRate";
            // 
            // textEditToHomeRate
            // 
            resources.ApplyResources(this.textEditToHomeRate, "textEditToHomeRate");
            this.textEditToHomeRate.Name = "textEditToHomeRate";
            // 
            // labelOfToDebtorRate
            // 
            resources.ApplyResources(this.labelOfToDebtorRate, "labelOfToDebtorRate");
            this.labelOfToDebtorRate.Name = "labelOfToDebtorRate";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textEditToDebtorRate
            // 
            resources.ApplyResources(this.textEditToDebtorRate, "textEditToDebtorRate");
            this.textEditToDebtorRate.Name = "textEditToDebtorRate";
            // 
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            this.lookUpEditCurrencyCode.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditDebtorCode_EditValueChanging);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lookUpEditProjNo
            // 
            resources.ApplyResources(this.lookUpEditProjNo, "lookUpEditProjNo");
            this.lookUpEditProjNo.Name = "lookUpEditProjNo";
            this.lookUpEditProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditProjNo.Properties.Buttons"))))});
            this.lookUpEditProjNo.Properties.NullText = resources.GetString("lookUpEditProjNo.Properties.NullText");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageExternalLink,
            this.tabPageNote,
            this.tabPageGSTPayment});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Controls.Add(this.panel1);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textEditRefundAmt);
            this.panel1.Controls.Add(this.textEditDocNo2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.simpleButtonChangeLocalPayment);
            this.panel1.Controls.Add(this.labelBankBalance);
            this.panel1.Controls.Add(this.textEditDescription);
            this.panel1.Controls.Add(this.labelOfRefundAmt);
            this.panel1.Controls.Add(this.labelCancelled);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panelGridButtons);
            this.panel1.Controls.Add(this.dateEditDocDate);
            this.panel1.Controls.Add(this.labelPastPayment);
            this.panel1.Controls.Add(this.labelCompanyName);
            this.panel1.Controls.Add(this.labelOfLocalPaymentAmt);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.gridControl1);
            this.panel1.Controls.Add(this.textEditDocNo);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.gridControl2);
            this.panel1.Controls.Add(this.lookUpEditDocNoFormat);
            this.panel1.Controls.Add(this.textEditPaymentAmt);
            this.panel1.Controls.Add(this.textEditUnappliedAmt);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textEditLocalPaymentAmt);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelOfLocalPaymentAmt
            // 
            resources.ApplyResources(this.labelOfLocalPaymentAmt, "labelOfLocalPaymentAmt");
            this.labelOfLocalPaymentAmt.Name = "labelOfLocalPaymentAmt";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // textEditRefundAmt
            // 
            resources.ApplyResources(this.textEditRefundAmt, "textEditRefundAmt");
            this.textEditRefundAmt.Name = "textEditRefundAmt";
            // 
            // textEditDocNo2
            // 
            resources.ApplyResources(this.textEditDocNo2, "textEditDocNo2");
            this.textEditDocNo2.Name = "textEditDocNo2";
            this.textEditDocNo2.Properties.MaxLength = 20;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // simpleButtonChangeLocalPayment
            // 
            resources.ApplyResources(this.simpleButtonChangeLocalPayment, "simpleButtonChangeLocalPayment");
            this.simpleButtonChangeLocalPayment.Name = "simpleButtonChangeLocalPayment";
            this.simpleButtonChangeLocalPayment.Click += new System.EventHandler(this.simpleButtonChangeLocalPayment_Click);
            // 
            // labelBankBalance
            // 
            resources.ApplyResources(this.labelBankBalance, "labelBankBalance");
            this.labelBankBalance.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelBankBalance.Name = "labelBankBalance";
            // 
            // textEditDescription
            // 
            resources.ApplyResources(this.textEditDescription, "textEditDescription");
            this.textEditDescription.Name = "textEditDescription";
            this.textEditDescription.Properties.MaxLength = 40;
            // 
            // labelOfRefundAmt
            // 
            resources.ApplyResources(this.labelOfRefundAmt, "labelOfRefundAmt");
            this.labelOfRefundAmt.Name = "labelOfRefundAmt";
            // 
            // labelCancelled
            // 
            resources.ApplyResources(this.labelCancelled, "labelCancelled");
            this.labelCancelled.BackColor = System.Drawing.Color.Transparent;
            this.labelCancelled.ForeColor = System.Drawing.Color.Red;
            this.labelCancelled.Name = "labelCancelled";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelGridButtons
            // 
            this.panelGridButtons.Controls.Add(this.simpleButtonUndo);
            this.panelGridButtons.Controls.Add(this.simpleButtonDown);
            this.panelGridButtons.Controls.Add(this.simpleButtonInsertBefore);
            this.panelGridButtons.Controls.Add(this.simpleButtonUp);
            this.panelGridButtons.Controls.Add(this.simpleButtonDelete);
            this.panelGridButtons.Controls.Add(this.simpleButtonAdd);
            resources.ApplyResources(this.panelGridButtons, "panelGridButtons");
            this.panelGridButtons.Name = "panelGridButtons";
            // 
            // simpleButtonUndo
            // 
            resources.ApplyResources(this.simpleButtonUndo, "simpleButtonUndo");
            this.simpleButtonUndo.ImageIndex = 5;
            this.simpleButtonUndo.ImageList = this.imageList1;
            this.simpleButtonUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUndo.Name = "simpleButtonUndo";
            this.simpleButtonUndo.TabStop = false;
            this.simpleButtonUndo.Click += new System.EventHandler(this.simpleButtonUndo_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // simpleButtonDown
            // 
            resources.ApplyResources(this.simpleButtonDown, "simpleButtonDown");
            this.simpleButtonDown.ImageIndex = 3;
            this.simpleButtonDown.ImageList = this.imageList1;
            this.simpleButtonDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonDown.Name = "simpleButtonDown";
            this.simpleButtonDown.TabStop = false;
            this.simpleButtonDown.Click += new System.EventHandler(this.simpleButtonDown_Click);
            // 
            // simpleButtonInsertBefore
            // 
            resources.ApplyResources(this.simpleButtonInsertBefore, "simpleButtonInsertBefore");
            this.simpleButtonInsertBefore.ImageIndex = 4;
            this.simpleButtonInsertBefore.ImageList = this.imageList1;
            this.simpleButtonInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonInsertBefore.Name = "simpleButtonInsertBefore";
            this.simpleButtonInsertBefore.TabStop = false;
            this.simpleButtonInsertBefore.Click += new System.EventHandler(this.simpleButtonInsertBefore_Click);
            // 
            // simpleButtonUp
            // 
            resources.ApplyResources(this.simpleButtonUp, "simpleButtonUp");
            this.simpleButtonUp.ImageIndex = 2;
            this.simpleButtonUp.ImageList = this.imageList1;
            this.simpleButtonUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonUp.Name = "simpleButtonUp";
            this.simpleButtonUp.TabStop = false;
            this.simpleButtonUp.Click += new System.EventHandler(this.simpleButtonUp_Click);
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.ImageIndex = 1;
            this.simpleButtonDelete.ImageList = this.imageList1;
            this.simpleButtonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.TabStop = false;
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.ImageIndex = 0;
            this.simpleButtonAdd.ImageList = this.imageList1;
            this.simpleButtonAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.simpleButtonAdd, "simpleButtonAdd");
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.TabStop = false;
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // dateEditDocDate
            // 
            resources.ApplyResources(this.dateEditDocDate, "dateEditDocDate");
            this.dateEditDocDate.Name = "dateEditDocDate";
            this.dateEditDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.Buttons"))))});
            this.dateEditDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditDocDate.Validated += new System.EventHandler(this.dateEditDocDate_Validated);
            // 
            // labelPastPayment
            // 
            resources.ApplyResources(this.labelPastPayment, "labelPastPayment");
            this.labelPastPayment.ForeColor = System.Drawing.Color.Green;
            this.labelPastPayment.Name = "labelPastPayment";
            this.labelPastPayment.VisibleChanged += new System.EventHandler(this.labelPastPayment_VisibleChanged);
            // 
            // labelCompanyName
            // 
            resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
            this.barManager1.SetPopupContextMenu(this.labelCompanyName, this.popupMenu1);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Tag = "encoding";
            this.labelCompanyName.UseMnemonic = false;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyCompanyName)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // btnCopyCompanyName
            // 
            resources.ApplyResources(this.btnCopyCompanyName, "btnCopyCompanyName");
            this.btnCopyCompanyName.Id = 9;
            this.btnCopyCompanyName.Name = "btnCopyCompanyName";
            this.btnCopyCompanyName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyCompanyName_ItemClick);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditPaymentBy,
            this.repositoryItemLookUpEditPaymentMethod,
            this.repositoryItemTextEditChequeNo,
            this.repositoryItemCheckEditBoolean,
            this.repositoryItemLookUpEditBankChargeProjNo,
            this.repositoryItemLookUpEditBankChargeDeptNo,
            this.repositoryItemLookUpEditBankChargeTaxType,
            this.repositoryItemButtonEditWithholdingTaxDetail});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBankCharge,
            this.gridColumnChequeNo,
            this.gridColumnFloatDay,
            this.gridColumnIsRCHQ,
            this.gridColumnPaymentAmt,
            this.gridColumnPaymentBy,
            this.gridColumnPaymentMethod,
            this.gridColumnRCHQDate,
            this.gridColumnToBankRate,
            this.gridColumnSeq,
            this.gridColumnWithholdingTax,
            this.gridColumnWithholdingTaxDetail,
            this.gridColumnBankChargeProjNo,
            this.gridColumnBankChargeDeptNo,
            this.gridColumnBankChargeTaxType,
            this.gridColumnBankChargeTaxRate,
            this.gridColumnBankChargeTax,
            this.gridColumnBankChargeTaxRefNo});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // gridColumnBankCharge
            // 
            resources.ApplyResources(this.gridColumnBankCharge, "gridColumnBankCharge");
            this.gridColumnBankCharge.FieldName = "BankCharge";
            this.gridColumnBankCharge.Name = "gridColumnBankCharge";
            // 
            // gridColumnChequeNo
            // 
            this.gridColumnChequeNo.ColumnEdit = this.repositoryItemTextEditChequeNo;
            resources.ApplyResources(this.gridColumnChequeNo, "gridColumnChequeNo");
            this.gridColumnChequeNo.FieldName = "ChequeNo";
            this.gridColumnChequeNo.Name = "gridColumnChequeNo";
            // 
            // repositoryItemTextEditChequeNo
            // 
            resources.ApplyResources(this.repositoryItemTextEditChequeNo, "repositoryItemTextEditChequeNo");
            this.repositoryItemTextEditChequeNo.MaxLength = 20;
            this.repositoryItemTextEditChequeNo.Name = "repositoryItemTextEditChequeNo";
            // 
            // gridColumnFloatDay
            // 
            resources.ApplyResources(this.gridColumnFloatDay, "gridColumnFloatDay");
            this.gridColumnFloatDay.FieldName = "FloatDay";
            this.gridColumnFloatDay.Name = "gridColumnFloatDay";
            // 
            // gridColumnIsRCHQ
            // 
            this.gridColumnIsRCHQ.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnIsRCHQ.AppearanceCell.BackColor")));
            this.gridColumnIsRCHQ.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnIsRCHQ, "gridColumnIsRCHQ");
            this.gridColumnIsRCHQ.ColumnEdit = this.repositoryItemCheckEditBoolean;
            this.gridColumnIsRCHQ.FieldName = "IsRCHQ";
            this.gridColumnIsRCHQ.Name = "gridColumnIsRCHQ";
            // 
            // repositoryItemCheckEditBoolean
            // 
            resources.ApplyResources(this.repositoryItemCheckEditBoolean, "repositoryItemCheckEditBoolean");
            this.repositoryItemCheckEditBoolean.Name = "repositoryItemCheckEditBoolean";
            this.repositoryItemCheckEditBoolean.ValueChecked = "T";
            this.repositoryItemCheckEditBoolean.ValueUnchecked = "F";
            // 
            // gridColumnPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnPaymentAmt, "gridColumnPaymentAmt");
            this.gridColumnPaymentAmt.FieldName = "PaymentAmt";
            this.gridColumnPaymentAmt.Name = "gridColumnPaymentAmt";
            // 
            // gridColumnPaymentBy
            // 
            this.gridColumnPaymentBy.ColumnEdit = this.repositoryItemTextEditPaymentBy;
            resources.ApplyResources(this.gridColumnPaymentBy, "gridColumnPaymentBy");
            this.gridColumnPaymentBy.FieldName = "PaymentBy";
            this.gridColumnPaymentBy.Name = "gridColumnPaymentBy";
            // 
            // repositoryItemTextEditPaymentBy
            // 
            resources.ApplyResources(this.repositoryItemTextEditPaymentBy, "repositoryItemTextEditPaymentBy");
            this.repositoryItemTextEditPaymentBy.MaxLength = 20;
            this.repositoryItemTextEditPaymentBy.Name = "repositoryItemTextEditPaymentBy";
            // 
            // gridColumnPaymentMethod
            // 
            this.gridColumnPaymentMethod.ColumnEdit = this.repositoryItemLookUpEditPaymentMethod;
            resources.ApplyResources(this.gridColumnPaymentMethod, "gridColumnPaymentMethod");
            this.gridColumnPaymentMethod.FieldName = "PaymentMethod";
            this.gridColumnPaymentMethod.Name = "gridColumnPaymentMethod";
            // 
            // repositoryItemLookUpEditPaymentMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPaymentMethod, "repositoryItemLookUpEditPaymentMethod");
            this.repositoryItemLookUpEditPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPaymentMethod.Buttons"))))});
            this.repositoryItemLookUpEditPaymentMethod.Name = "repositoryItemLookUpEditPaymentMethod";
            this.repositoryItemLookUpEditPaymentMethod.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemLookUpEditPaymentMethod_QueryPopUp);
            this.repositoryItemLookUpEditPaymentMethod.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemLookUpEditPaymentMethod_EditValueChanging);
            // 
            // gridColumnRCHQDate
            // 
            this.gridColumnRCHQDate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnRCHQDate.AppearanceCell.BackColor")));
            this.gridColumnRCHQDate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.gridColumnRCHQDate, "gridColumnRCHQDate");
            this.gridColumnRCHQDate.FieldName = "RCHQDate";
            this.gridColumnRCHQDate.Name = "gridColumnRCHQDate";
            // 
            // gridColumnToBankRate
            // 
            resources.ApplyResources(this.gridColumnToBankRate, "gridColumnToBankRate");
            this.gridColumnToBankRate.FieldName = "ToBankRate";
            this.gridColumnToBankRate.Name = "gridColumnToBankRate";
            // 
            // gridColumnSeq
            // 
            resources.ApplyResources(this.gridColumnSeq, "gridColumnSeq");
            this.gridColumnSeq.FieldName = "Seq";
            this.gridColumnSeq.Name = "gridColumnSeq";
            this.gridColumnSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnWithholdingTax
            // 
            resources.ApplyResources(this.gridColumnWithholdingTax, "gridColumnWithholdingTax");
            this.gridColumnWithholdingTax.FieldName = "WithholdingTax";
            this.gridColumnWithholdingTax.Name = "gridColumnWithholdingTax";
            this.gridColumnWithholdingTax.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnWithholdingTaxDetail
            // 
            resources.ApplyResources(this.gridColumnWithholdingTaxDetail, "gridColumnWithholdingTaxDetail");
            this.gridColumnWithholdingTaxDetail.ColumnEdit = this.repositoryItemButtonEditWithholdingTaxDetail;
            this.gridColumnWithholdingTaxDetail.Name = "gridColumnWithholdingTaxDetail";
            // 
            // repositoryItemButtonEditWithholdingTaxDetail
            // 
            resources.ApplyResources(this.repositoryItemButtonEditWithholdingTaxDetail, "repositoryItemButtonEditWithholdingTaxDetail");
            this.repositoryItemButtonEditWithholdingTaxDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditWithholdingTaxDetail.Name = "repositoryItemButtonEditWithholdingTaxDetail";
            this.repositoryItemButtonEditWithholdingTaxDetail.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditWithholdingTaxDetail.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed);
            // 
            // gridColumnBankChargeProjNo
            // 
            this.gridColumnBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo;
            resources.ApplyResources(this.gridColumnBankChargeProjNo, "gridColumnBankChargeProjNo");
            this.gridColumnBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.gridColumnBankChargeProjNo.Name = "gridColumnBankChargeProjNo";
            // 
            // repositoryItemLookUpEditBankChargeProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo, "repositoryItemLookUpEditBankChargeProjNo");
            this.repositoryItemLookUpEditBankChargeProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo.Name = "repositoryItemLookUpEditBankChargeProjNo";
            // 
            // gridColumnBankChargeDeptNo
            // 
            this.gridColumnBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo;
            resources.ApplyResources(this.gridColumnBankChargeDeptNo, "gridColumnBankChargeDeptNo");
            this.gridColumnBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.gridColumnBankChargeDeptNo.Name = "gridColumnBankChargeDeptNo";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo, "repositoryItemLookUpEditBankChargeDeptNo");
            this.repositoryItemLookUpEditBankChargeDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo.Name = "repositoryItemLookUpEditBankChargeDeptNo";
            // 
            // gridColumnBankChargeTaxType
            // 
            this.gridColumnBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            resources.ApplyResources(this.gridColumnBankChargeTaxType, "gridColumnBankChargeTaxType");
            this.gridColumnBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.gridColumnBankChargeTaxType.Name = "gridColumnBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // gridColumnBankChargeTaxRate
            // 
            resources.ApplyResources(this.gridColumnBankChargeTaxRate, "gridColumnBankChargeTaxRate");
            this.gridColumnBankChargeTaxRate.FieldName = "BankChargeTaxRate";
            this.gridColumnBankChargeTaxRate.Name = "gridColumnBankChargeTaxRate";
            // 
            // gridColumnBankChargeTax
            // 
            resources.ApplyResources(this.gridColumnBankChargeTax, "gridColumnBankChargeTax");
            this.gridColumnBankChargeTax.FieldName = "BankChargeTax";
            this.gridColumnBankChargeTax.Name = "gridColumnBankChargeTax";
            // 
            // gridColumnBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.gridColumnBankChargeTaxRefNo, "gridColumnBankChargeTaxRefNo");
            this.gridColumnBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.gridColumnBankChargeTaxRefNo.Name = "gridColumnBankChargeTaxRefNo";
            // 
            // textEditDocNo
            // 
            resources.ApplyResources(this.textEditDocNo, "textEditDocNo");
            this.textEditDocNo.Name = "textEditDocNo";
            this.textEditDocNo.Properties.MaxLength = 20;
            this.textEditDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditDocNo_KeyDown);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl2.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl2.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControl2.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gridControl2.Resize += new System.EventHandler(this.gridControl2_Resize);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnKODate,
            this.gridColumnKONo,
            this.gridColumnKOOrgAmt,
            this.gridColumnKOOutstanding,
            this.gridColumnKOPay,
            this.gridColumnKOType,
            this.gridColumnKOSelect,
            this.gridColumnKOWithDiscount,
            this.gridColumnKODiscountAmt,
            this.gridColumnDiscountDueDate,
            this.gridColumnGainLossDate,
            this.gridColumnDueDate,
            this.gridColumnBadDebtType});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnKODate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView2.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView2_RowCellStyle);
            this.gridView2.ShowCustomizationForm += new System.EventHandler(this.gridView2_ShowCustomizationForm);
            this.gridView2.HideCustomizationForm += new System.EventHandler(this.gridView2_HideCustomizationForm);
            this.gridView2.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView2_FocusedRowChanged);
            this.gridView2.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView2_FocusedColumnChanged);
            this.gridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView2_CellValueChanged);
            this.gridView2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView2_MouseDown);
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            this.gridView2.GotFocus += new System.EventHandler(this.gridView2_GotFocus);
            // 
            // gridColumnKODate
            // 
            resources.ApplyResources(this.gridColumnKODate, "gridColumnKODate");
            this.gridColumnKODate.FieldName = "DocDate";
            this.gridColumnKODate.Name = "gridColumnKODate";
            this.gridColumnKODate.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnKONo
            // 
            resources.ApplyResources(this.gridColumnKONo, "gridColumnKONo");
            this.gridColumnKONo.FieldName = "DocNo";
            this.gridColumnKONo.Name = "gridColumnKONo";
            this.gridColumnKONo.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnKOOrgAmt
            // 
            resources.ApplyResources(this.gridColumnKOOrgAmt, "gridColumnKOOrgAmt");
            this.gridColumnKOOrgAmt.FieldName = "OrgAmt";
            this.gridColumnKOOrgAmt.Name = "gridColumnKOOrgAmt";
            this.gridColumnKOOrgAmt.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnKOOutstanding
            // 
            resources.ApplyResources(this.gridColumnKOOutstanding, "gridColumnKOOutstanding");
            this.gridColumnKOOutstanding.FieldName = "Outstanding";
            this.gridColumnKOOutstanding.Name = "gridColumnKOOutstanding";
            this.gridColumnKOOutstanding.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnKOPay
            // 
            resources.ApplyResources(this.gridColumnKOPay, "gridColumnKOPay");
            this.gridColumnKOPay.FieldName = "PaidAmt";
            this.gridColumnKOPay.Name = "gridColumnKOPay";
            this.gridColumnKOPay.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumnKOType
            // 
            resources.ApplyResources(this.gridColumnKOType, "gridColumnKOType");
            this.gridColumnKOType.FieldName = "Type";
            this.gridColumnKOType.Name = "gridColumnKOType";
            this.gridColumnKOType.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnKOSelect
            // 
            this.gridColumnKOSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            resources.ApplyResources(this.gridColumnKOSelect, "gridColumnKOSelect");
            this.gridColumnKOSelect.FieldName = "Select";
            this.gridColumnKOSelect.Name = "gridColumnKOSelect";
            this.gridColumnKOSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnKOSelect.OptionsColumn.AllowMove = false;
            this.gridColumnKOSelect.OptionsColumn.AllowSize = false;
            this.gridColumnKOSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnKOSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnKOSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnKOSelect.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
            // 
            // gridColumnKOWithDiscount
            // 
            this.gridColumnKOWithDiscount.ColumnEdit = this.repositoryItemCheckEdit2;
            resources.ApplyResources(this.gridColumnKOWithDiscount, "gridColumnKOWithDiscount");
            this.gridColumnKOWithDiscount.FieldName = "WithDiscount";
            this.gridColumnKOWithDiscount.Name = "gridColumnKOWithDiscount";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            // 
            // gridColumnKODiscountAmt
            // 
            resources.ApplyResources(this.gridColumnKODiscountAmt, "gridColumnKODiscountAmt");
            this.gridColumnKODiscountAmt.FieldName = "DiscountAmt";
            this.gridColumnKODiscountAmt.Name = "gridColumnKODiscountAmt";
            // 
            // gridColumnDiscountDueDate
            // 
            resources.ApplyResources(this.gridColumnDiscountDueDate, "gridColumnDiscountDueDate");
            this.gridColumnDiscountDueDate.FieldName = "DiscountDueDate";
            this.gridColumnDiscountDueDate.Name = "gridColumnDiscountDueDate";
            this.gridColumnDiscountDueDate.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnGainLossDate
            // 
            resources.ApplyResources(this.gridColumnGainLossDate, "gridColumnGainLossDate");
            this.gridColumnGainLossDate.FieldName = "GainLossDate";
            this.gridColumnGainLossDate.Name = "gridColumnGainLossDate";
            // 
            // gridColumnDueDate
            // 
            resources.ApplyResources(this.gridColumnDueDate, "gridColumnDueDate");
            this.gridColumnDueDate.FieldName = "DueDate";
            this.gridColumnDueDate.Name = "gridColumnDueDate";
            this.gridColumnDueDate.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnBadDebtType
            // 
            resources.ApplyResources(this.gridColumnBadDebtType, "gridColumnBadDebtType");
            this.gridColumnBadDebtType.FieldName = "BadDebtType";
            this.gridColumnBadDebtType.Name = "gridColumnBadDebtType";
            this.gridColumnBadDebtType.OptionsColumn.AllowEdit = false;
            // 
            // lookUpEditDocNoFormat
            // 
            resources.ApplyResources(this.lookUpEditDocNoFormat, "lookUpEditDocNoFormat");
            this.lookUpEditDocNoFormat.Name = "lookUpEditDocNoFormat";
            this.lookUpEditDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDocNoFormat.Properties.Buttons"))))});
            this.lookUpEditDocNoFormat.Properties.NullText = resources.GetString("lookUpEditDocNoFormat.Properties.NullText");
            this.lookUpEditDocNoFormat.TabStop = false;
            this.lookUpEditDocNoFormat.EditValueChanged += new System.EventHandler(this.lookUpEditDocNoFormat_EditValueChanged);
            // 
            // textEditPaymentAmt
            // 
            resources.ApplyResources(this.textEditPaymentAmt, "textEditPaymentAmt");
            this.textEditPaymentAmt.Name = "textEditPaymentAmt";
            // 
            // textEditUnappliedAmt
            // 
            resources.ApplyResources(this.textEditUnappliedAmt, "textEditUnappliedAmt");
            this.textEditUnappliedAmt.Name = "textEditUnappliedAmt";
            this.textEditUnappliedAmt.Properties.Appearance.Options.UseTextOptions = true;
            this.textEditUnappliedAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEditUnappliedAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEditUnappliedAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Navy;
            this.label10.Name = "label10";
            // 
            // textEditLocalPaymentAmt
            // 
            resources.ApplyResources(this.textEditLocalPaymentAmt, "textEditLocalPaymentAmt");
            this.textEditLocalPaymentAmt.Name = "textEditLocalPaymentAmt";
            // 
            // tabPageExternalLink
            // 
            this.tabPageExternalLink.Controls.Add(this.externalLinkBox1);
            this.tabPageExternalLink.Name = "tabPageExternalLink";
            resources.ApplyResources(this.tabPageExternalLink, "tabPageExternalLink");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEditNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEditNote
            // 
            resources.ApplyResources(this.memoEditNote, "memoEditNote");
            this.memoEditNote.Name = "memoEditNote";
            // 
            // tabPageGSTPayment
            // 
            this.tabPageGSTPayment.Controls.Add(this.panelReverseGSTPayment);
            this.tabPageGSTPayment.Controls.Add(this.sbtnViewGSTPaymentJESource);
            this.tabPageGSTPayment.Controls.Add(this.lblGSTPayment);
            this.tabPageGSTPayment.Name = "tabPageGSTPayment";
            resources.ApplyResources(this.tabPageGSTPayment, "tabPageGSTPayment");
            // 
            // panelReverseGSTPayment
            // 
            this.panelReverseGSTPayment.Controls.Add(this.labelReverseGSTPayment);
            this.panelReverseGSTPayment.Controls.Add(this.gctrReverseGSTPayment);
            resources.ApplyResources(this.panelReverseGSTPayment, "panelReverseGSTPayment");
            this.panelReverseGSTPayment.Name = "panelReverseGSTPayment";
            // 
            // labelReverseGSTPayment
            // 
            resources.ApplyResources(this.labelReverseGSTPayment, "labelReverseGSTPayment");
            this.labelReverseGSTPayment.BackColor = System.Drawing.SystemColors.ControlDark;
            this.labelReverseGSTPayment.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.labelReverseGSTPayment.Name = "labelReverseGSTPayment";
            // 
            // gctrReverseGSTPayment
            // 
            resources.ApplyResources(this.gctrReverseGSTPayment, "gctrReverseGSTPayment");
            this.gctrReverseGSTPayment.MainView = this.gvReverseGSTPayment;
            this.gctrReverseGSTPayment.Name = "gctrReverseGSTPayment";
            this.gctrReverseGSTPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReverseGSTPayment,
            this.gridView3});
            // 
            // gvReverseGSTPayment
            // 
            this.gvReverseGSTPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAppliedDocType,
            this.colAppliedDocNo,
            this.colAppliedDocDate,
            this.colPaymentAmt,
            this.colStatus,
            this.colReverseGSTPaymentDocNo});
            this.gvReverseGSTPayment.GridControl = this.gctrReverseGSTPayment;
            this.gvReverseGSTPayment.Name = "gvReverseGSTPayment";
            this.gvReverseGSTPayment.OptionsBehavior.Editable = false;
            this.gvReverseGSTPayment.OptionsView.ShowGroupPanel = false;
            this.gvReverseGSTPayment.DoubleClick += new System.EventHandler(this.gvReverseGSTPayment_DoubleClick);
            // 
            // colAppliedDocType
            // 
            resources.ApplyResources(this.colAppliedDocType, "colAppliedDocType");
            this.colAppliedDocType.FieldName = "AppliedDocType";
            this.colAppliedDocType.Name = "colAppliedDocType";
            // 
            // colAppliedDocNo
            // 
            resources.ApplyResources(this.colAppliedDocNo, "colAppliedDocNo");
            this.colAppliedDocNo.FieldName = "AppliedDocNo";
            this.colAppliedDocNo.Name = "colAppliedDocNo";
            // 
            // colAppliedDocDate
            // 
            resources.ApplyResources(this.colAppliedDocDate, "colAppliedDocDate");
            this.colAppliedDocDate.FieldName = "AppliedDocDate";
            this.colAppliedDocDate.Name = "colAppliedDocDate";
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // colReverseGSTPaymentDocNo
            // 
            resources.ApplyResources(this.colReverseGSTPaymentDocNo, "colReverseGSTPaymentDocNo");
            this.colReverseGSTPaymentDocNo.FieldName = "ReverseGSTPaymentDocNo";
            this.colReverseGSTPaymentDocNo.Name = "colReverseGSTPaymentDocNo";
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gctrReverseGSTPayment;
            this.gridView3.Name = "gridView3";
            // 
            // sbtnViewGSTPaymentJESource
            // 
            resources.ApplyResources(this.sbtnViewGSTPaymentJESource, "sbtnViewGSTPaymentJESource");
            this.sbtnViewGSTPaymentJESource.Name = "sbtnViewGSTPaymentJESource";
            this.sbtnViewGSTPaymentJESource.Click += new System.EventHandler(this.sbtnViewGSTPaymentJESource_Click);
            // 
            // lblGSTPayment
            // 
            resources.ApplyResources(this.lblGSTPayment, "lblGSTPayment");
            this.lblGSTPayment.Name = "lblGSTPayment";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // sbtnCancelDoc
            // 
            resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
            this.sbtnCancelDoc.Name = "sbtnCancelDoc";
            this.sbtnCancelDoc.Click += new System.EventHandler(this.setCancelButton_Click);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.editMenu,
            this.iUndoMaster,
            this.iEditMRUItems,
            this.barItemRCHQ,
            this.barButtonItem1,
            this.btnCopyCompanyName,
            this.barSubItem1,
            this.barButtonItem2,
            this.barButtonItemCopyWholeDocument,
            this.barButtonItemCopySelectedDetails,
            this.barButtonItemPasteWholeDocument,
            this.barButtonItemPasteItemDetail,
            this.barButtonItem7,
            this.barSubItem2,
            this.barButtonItemCopyFromOtherPayment,
            this.barButtonItemCopyToNewPayment,
            this.barSubItem3,
            this.barButtonItemRefreshKnockOffDetails});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 22;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // editMenu
            // 
            resources.ApplyResources(this.editMenu, "editMenu");
            this.editMenu.Id = 0;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPasteItemDetail),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditMRUItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRCHQ),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.editMenu.Name = "editMenu";
            this.editMenu.Popup += new System.EventHandler(this.editMenu_Popup);
            // 
            // barButtonItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barButtonItemCopyWholeDocument, "barButtonItemCopyWholeDocument");
            this.barButtonItemCopyWholeDocument.Id = 12;
            this.barButtonItemCopyWholeDocument.Name = "barButtonItemCopyWholeDocument";
            this.barButtonItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyWholeDocument_ItemClick);
            // 
            // barButtonItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barButtonItemCopySelectedDetails, "barButtonItemCopySelectedDetails");
            this.barButtonItemCopySelectedDetails.Id = 13;
            this.barButtonItemCopySelectedDetails.Name = "barButtonItemCopySelectedDetails";
            this.barButtonItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopySelectedDetails_ItemClick);
            // 
            // barButtonItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barButtonItemPasteWholeDocument, "barButtonItemPasteWholeDocument");
            this.barButtonItemPasteWholeDocument.Id = 14;
            this.barButtonItemPasteWholeDocument.Name = "barButtonItemPasteWholeDocument";
            this.barButtonItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPasteWholeDocument_ItemClick);
            // 
            // barButtonItemPasteItemDetail
            // 
            resources.ApplyResources(this.barButtonItemPasteItemDetail, "barButtonItemPasteItemDetail");
            this.barButtonItemPasteItemDetail.Id = 15;
            this.barButtonItemPasteItemDetail.Name = "barButtonItemPasteItemDetail";
            this.barButtonItemPasteItemDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPasteItemDetail_ItemClick);
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 2;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRUItems
            // 
            resources.ApplyResources(this.iEditMRUItems, "iEditMRUItems");
            this.iEditMRUItems.Id = 4;
            this.iEditMRUItems.Name = "iEditMRUItems";
            this.iEditMRUItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRUItems_ItemClick);
            // 
            // barItemRCHQ
            // 
            resources.ApplyResources(this.barItemRCHQ, "barItemRCHQ");
            this.barItemRCHQ.Id = 7;
            this.barItemRCHQ.Name = "barItemRCHQ";
            this.barItemRCHQ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRCHQ_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 17;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFromOtherPayment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyToNewPayment)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barButtonItemCopyFromOtherPayment
            // 
            resources.ApplyResources(this.barButtonItemCopyFromOtherPayment, "barButtonItemCopyFromOtherPayment");
            this.barButtonItemCopyFromOtherPayment.Id = 18;
            this.barButtonItemCopyFromOtherPayment.Name = "barButtonItemCopyFromOtherPayment";
            this.barButtonItemCopyFromOtherPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherPayment_ItemClick);
            // 
            // barButtonItemCopyToNewPayment
            // 
            resources.ApplyResources(this.barButtonItemCopyToNewPayment, "barButtonItemCopyToNewPayment");
            this.barButtonItemCopyToNewPayment.Id = 19;
            this.barButtonItemCopyToNewPayment.Name = "barButtonItemCopyToNewPayment";
            this.barButtonItemCopyToNewPayment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyToNewPayment_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 11;
            this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F11 | System.Windows.Forms.Keys.Control));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 20;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefreshKnockOffDetails)});
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.Popup += new System.EventHandler(this.barSubItem3_Popup);
            // 
            // barButtonItemRefreshKnockOffDetails
            // 
            resources.ApplyResources(this.barButtonItemRefreshKnockOffDetails, "barButtonItemRefreshKnockOffDetails");
            this.barButtonItemRefreshKnockOffDetails.Id = 21;
            this.barButtonItemRefreshKnockOffDetails.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control));
            this.barButtonItemRefreshKnockOffDetails.Name = "barButtonItemRefreshKnockOffDetails";
            this.barButtonItemRefreshKnockOffDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefreshKnockOffDetails_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 16;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // lookUpEditDeptNo
            // 
            resources.ApplyResources(this.lookUpEditDeptNo, "lookUpEditDeptNo");
            this.lookUpEditDeptNo.Name = "lookUpEditDeptNo";
            this.lookUpEditDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDeptNo.Properties.Buttons"))))});
            this.lookUpEditDeptNo.Properties.NullText = resources.GetString("lookUpEditDeptNo.Properties.NullText");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnCancelDoc);
            this.panelControl1.Controls.Add(this.searchButton);
            this.panelControl1.Controls.Add(this.navigator1);
            this.panelControl1.Controls.Add(this.btnPreview);
            this.panelControl1.Controls.Add(this.btnPrint);
            this.panelControl1.Controls.Add(this.viewSourceButton);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lookUpEditDeptNo);
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.lookUpEditProjNo);
            this.panelControl1.Controls.Add(this.panelCurrency);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lookUpEditDebtorCode);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnSave);
            this.panelControl1.Controls.Add(this.sbtnSavePrint);
            this.panelControl1.Controls.Add(this.checkEditAfterSave);
            this.panelControl1.Controls.Add(this.sbtnSavePreview);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // searchButton
            // 
            this.searchButton.ImageIndex = 6;
            this.searchButton.ImageList = this.imageList1;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.TabStop = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // navigator1
            // 
            resources.ApplyResources(this.navigator1, "navigator1");
            this.navigator1.Name = "navigator1";
            this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "Official Receipt";
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.PreviewDocument);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "Official Receipt";
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.PrintDocument);
            // 
            // viewSourceButton
            // 
            resources.ApplyResources(this.viewSourceButton, "viewSourceButton");
            this.viewSourceButton.Name = "viewSourceButton";
            this.viewSourceButton.Click += new System.EventHandler(this.viewSourceButton_Click);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.saveButton_Save);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.sbtnSavePrint.Click += new System.EventHandler(this.saveButton_SavePrint);
            // 
            // sbtnSavePreview
            // 
            resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
            this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePreview.Name = "sbtnSavePreview";
            this.sbtnSavePreview.Click += new System.EventHandler(this.saveButton_SavePreview);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormARPaymentEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARPaymentEdit";
            this.Activated += new System.EventHandler(this.FormARPaymentEdit_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormARPaymentEdit_Closing);
            this.Deactivate += new System.EventHandler(this.FormARPaymentEdit_Deactivate);
            this.Load += new System.EventHandler(this.FormARPaymentEdit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARPaymentEdit_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).EndInit();
            this.panelCurrency.ResumeLayout(false);
            this.panelCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToHomeRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditToDebtorRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefundAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
            this.panelGridButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditChequeNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditPaymentBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditWithholdingTaxDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPaymentAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUnappliedAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLocalPaymentAmt.Properties)).EndInit();
            this.tabPageExternalLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            this.tabPageGSTPayment.ResumeLayout(false);
            this.tabPageGSTPayment.PerformLayout();
            this.panelReverseGSTPayment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReverseGSTPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReverseGSTPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
