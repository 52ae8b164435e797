using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
    {
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNEdit));
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditAfterSave = new DevExpress.XtraEditors.CheckEdit();
			this.lookUpEditCreditorCode = new DevExpress.XtraEditors.LookUpEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.panelCurrency = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelCurrencyCode = new System.Windows.Forms.Label();
			this.textEditCurrencyRate = new DevExpress.XtraEditors.TextEdit();
			this.lookUpEditCurrencyRate = new DevExpress.XtraEditors.LookUpEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lookUpEditJournalType = new DevExpress.XtraEditors.LookUpEdit();
			this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblDocDate2Display = new System.Windows.Forms.Label();
			this.textRefundAmt = new DevExpress.XtraEditors.TextEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.editMenu = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemPasteItemDetail = new DevExpress.XtraBars.BarButtonItem();
			this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
			this.iSetDocDate2 = new DevExpress.XtraBars.BarButtonItem();
			this.iSetTaxDate = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemRoundingMethod = new DevExpress.XtraBars.BarSubItem();
			this.barChkItmOldARAPDocumentRounding = new DevExpress.XtraBars.BarCheckItem();
			this.barChkItmWholeDocument_Ver1 = new DevExpress.XtraBars.BarCheckItem();
			this.barChkItmWholeDocument_Ver2 = new DevExpress.XtraBars.BarCheckItem();
			this.barChkItmWholeDocument_Ver3 = new DevExpress.XtraBars.BarCheckItem();
			this.barChkItmLineByLine_Ver1 = new DevExpress.XtraBars.BarCheckItem();
			this.barChkItmLineByLine_Ver2 = new DevExpress.XtraBars.BarCheckItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemCopyFromOtherCreditNote = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItemCopyToNewCreditNote = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnShowTaxSummary = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.btnCopyCompanyName = new DevExpress.XtraBars.BarButtonItem();
			this.labelCompanyName = new DevExpress.XtraEditors.LabelControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.textUnappliedAmt = new DevExpress.XtraEditors.TextEdit();
			this.textNetTotal = new DevExpress.XtraEditors.TextEdit();
			this.textTax = new DevExpress.XtraEditors.TextEdit();
			this.textTotal = new DevExpress.XtraEditors.TextEdit();
			this.textTaxableAmt = new DevExpress.XtraEditors.TextEdit();
			this.lblTaxDateDisplay = new System.Windows.Forms.Label();
			this.textEditReason = new DevExpress.XtraEditors.MRUEdit();
			this.label21 = new System.Windows.Forms.Label();
			this.ckEdtInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
			this.textEditSupplierInvoiceNo = new DevExpress.XtraEditors.TextEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textEditSupplierCNNo = new DevExpress.XtraEditors.TextEdit();
			this.label17 = new System.Windows.Forms.Label();
			this.textEditDescription = new DevExpress.XtraEditors.MRUEdit();
			this.labelOfRefundAmt = new System.Windows.Forms.Label();
			this.label5 = new DevExpress.XtraEditors.LabelControl();
			this.gridControl2 = new DevExpress.XtraGrid.GridControl();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnKODate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKONo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOSupplierNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOOrgAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOPay = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnKOSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnGainLossDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnBadDebtType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.label10 = new System.Windows.Forms.Label();
			this.labelCancelled = new System.Windows.Forms.Label();
			this.panelGridButtons = new System.Windows.Forms.Panel();
			this.simpleButtonRangeSet = new DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.simpleButtonSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonUndo = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDown = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonInsertBefore = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonUp = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.dateEditDocDate = new DevExpress.XtraEditors.DateEdit();
			this.labelPastCN = new System.Windows.Forms.Label();
			this.panelLocalFigures = new System.Windows.Forms.Panel();
			this.textLocalNetTotal = new DevExpress.XtraEditors.TextEdit();
			this.textLocalTax = new DevExpress.XtraEditors.TextEdit();
			this.textLocalTotal = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonChangeLocalNetTotal = new DevExpress.XtraEditors.SimpleButton();
			this.labelOfLocalTax = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label15 = new DevExpress.XtraEditors.LabelControl();
			this.labelOfTax = new DevExpress.XtraEditors.LabelControl();
			this.label12 = new DevExpress.XtraEditors.LabelControl();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCreditAcc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditCreditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumnDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEditDescription = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.gridColumnProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumnToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSeq = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditSupplyPurchase = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumnTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColumnTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lookUpEditDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
			this.tabPageExternalLink = new DevExpress.XtraTab.XtraTabPage();
			this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
			this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditNote = new CYDETOR.Controls.MemoEdit();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelToTaxCurrencyRate = new System.Windows.Forms.Panel();
			this.labelTaxCurrency = new System.Windows.Forms.Label();
			this.labelToTaxCurrency = new System.Windows.Forms.Label();
			this.labelToTaxCurrencyRate = new System.Windows.Forms.Label();
			this.textEditToTaxCurrencyRate = new DevExpress.XtraEditors.TextEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.textEditRefNo2 = new DevExpress.XtraEditors.TextEdit();
			this.searchButton = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
			this.navigator1 = new CYDETOR.Controls.Navigator();
			this.viewSourceButton = new DevExpress.XtraEditors.SimpleButton();
			this.textEditRef = new DevExpress.XtraEditors.TextEdit();
			this.lookUpEditCNType = new DevExpress.XtraEditors.LookUpEdit();
			this.checkEditIsJournal = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItemRefreshKnockOffDetails = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorCode.Properties)).BeginInit();
			this.panelCurrency.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditJournalType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textRefundAmt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textUnappliedAmt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textNetTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textTaxableAmt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditReason.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSupplierInvoiceNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSupplierCNNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			this.panelGridButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).BeginInit();
			this.panelLocalFigures.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textLocalNetTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textLocalTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textLocalTotal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditAccNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).BeginInit();
			this.tabPageExternalLink.SuspendLayout();
			this.tabPageNote.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panelToTaxCurrencyRate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditToTaxCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRefNo2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRef.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCNType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIsJournal.Properties)).BeginInit();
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
			this.sbtnCancel.DialogResult = DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// checkEditAfterSave
			// 
			resources.ApplyResources(this.checkEditAfterSave, "checkEditAfterSave");
			this.checkEditAfterSave.Name = "checkEditAfterSave";
			this.checkEditAfterSave.Properties.Caption = resources.GetString("checkEditAfterSave.Properties.Caption");
			// 
			// lookUpEditCreditorCode
			// 
			resources.ApplyResources(this.lookUpEditCreditorCode, "lookUpEditCreditorCode");
			this.lookUpEditCreditorCode.Name = "lookUpEditCreditorCode";
			this.lookUpEditCreditorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCreditorCode.Properties.Buttons"))))});
			this.lookUpEditCreditorCode.Properties.NullText = resources.GetString("lookUpEditCreditorCode.Properties.NullText");
			this.lookUpEditCreditorCode.EditValueChanged += new System.EventHandler(this.lookUpEditCreditorCode_EditValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// panelCurrency
			// 
			this.panelCurrency.Controls.Add(this.label3);
			this.panelCurrency.Controls.Add(this.label2);
			this.panelCurrency.Controls.Add(this.labelCurrencyCode);
			this.panelCurrency.Controls.Add(this.textEditCurrencyRate);
			this.panelCurrency.Controls.Add(this.lookUpEditCurrencyRate);
			resources.ApplyResources(this.panelCurrency, "panelCurrency");
			this.panelCurrency.Name = "panelCurrency";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// labelCurrencyCode
			// 
			resources.ApplyResources(this.labelCurrencyCode, "labelCurrencyCode");
			this.labelCurrencyCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelCurrencyCode.Name = "labelCurrencyCode";
			// 
			// textEditCurrencyRate
			// 
			resources.ApplyResources(this.textEditCurrencyRate, "textEditCurrencyRate");
			this.textEditCurrencyRate.Name = "textEditCurrencyRate";
			// 
			// lookUpEditCurrencyRate
			// 
			resources.ApplyResources(this.lookUpEditCurrencyRate, "lookUpEditCurrencyRate");
			this.lookUpEditCurrencyRate.Name = "lookUpEditCurrencyRate";
			this.lookUpEditCurrencyRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyRate.Properties.Buttons"))))});
			this.lookUpEditCurrencyRate.TabStop = false;
			this.lookUpEditCurrencyRate.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpEditCurrencyRate_EditValueChanging);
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
			// lookUpEditJournalType
			// 
			resources.ApplyResources(this.lookUpEditJournalType, "lookUpEditJournalType");
			this.lookUpEditJournalType.Name = "lookUpEditJournalType";
			this.lookUpEditJournalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditJournalType.Properties.Buttons"))))});
			this.lookUpEditJournalType.Properties.NullText = resources.GetString("lookUpEditJournalType.Properties.NullText");
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabPageMain;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageExternalLink,
            this.tabPageNote});
			// 
			// tabPageMain
			// 
			this.tabPageMain.Controls.Add(this.panel1);
			this.tabPageMain.Name = "tabPageMain";
			resources.ApplyResources(this.tabPageMain, "tabPageMain");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblDocDate2Display);
			this.panel1.Controls.Add(this.textRefundAmt);
			this.panel1.Controls.Add(this.textUnappliedAmt);
			this.panel1.Controls.Add(this.textNetTotal);
			this.panel1.Controls.Add(this.textTax);
			this.panel1.Controls.Add(this.textTotal);
			this.panel1.Controls.Add(this.textTaxableAmt);
			this.panel1.Controls.Add(this.lblTaxDateDisplay);
			this.panel1.Controls.Add(this.textEditReason);
			this.panel1.Controls.Add(this.label21);
			this.panel1.Controls.Add(this.ckEdtInclusiveTax);
			this.panel1.Controls.Add(this.textEditSupplierInvoiceNo);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.textEditSupplierCNNo);
			this.panel1.Controls.Add(this.label17);
			this.panel1.Controls.Add(this.textEditDescription);
			this.panel1.Controls.Add(this.labelOfRefundAmt);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.gridControl2);
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.labelCancelled);
			this.panel1.Controls.Add(this.panelGridButtons);
			this.panel1.Controls.Add(this.dateEditDocDate);
			this.panel1.Controls.Add(this.labelPastCN);
			this.panel1.Controls.Add(this.labelCompanyName);
			this.panel1.Controls.Add(this.panelLocalFigures);
			this.panel1.Controls.Add(this.label15);
			this.panel1.Controls.Add(this.labelOfTax);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Controls.Add(this.gridControl1);
			this.panel1.Controls.Add(this.textEditDocNo);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.lookUpEditDocNoFormat);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// lblDocDate2Display
			// 
			resources.ApplyResources(this.lblDocDate2Display, "lblDocDate2Display");
			this.lblDocDate2Display.ForeColor = System.Drawing.Color.Red;
			this.lblDocDate2Display.Name = "lblDocDate2Display";
			// 
			// textRefundAmt
			// 
			resources.ApplyResources(this.textRefundAmt, "textRefundAmt");
			this.textRefundAmt.MenuManager = this.barManager1;
			this.textRefundAmt.Name = "textRefundAmt";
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
            this.barButtonItem1,
            this.btnCopyCompanyName,
            this.barSubItem1,
            this.barButtonItem2,
            this.barSubItem2,
            this.barButtonItemCopyWholeDocument,
            this.barButtonItemPasteWholeDocument,
            this.barButtonItemCopySelectedDetails,
            this.barButtonItemPasteItemDetail,
            this.barButtonItemCopyFromOtherCreditNote,
            this.barButtonItemCopyToNewCreditNote,
            this.barBtnShowTaxSummary,
            this.barSubItem3,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barSubItemRoundingMethod,
            this.barChkItmOldARAPDocumentRounding,
            this.barChkItmWholeDocument_Ver1,
            this.iSetTaxDate,
            this.barChkItmWholeDocument_Ver2,
            this.barChkItmLineByLine_Ver1,
            this.barChkItmWholeDocument_Ver3,
            this.barChkItmLineByLine_Ver2,
            this.iSetDocDate2,
            this.barSubItem4,
            this.barButtonItemRefreshKnockOffDetails});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 33;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4)});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetDocDate2),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetTaxDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRoundingMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
			this.editMenu.Name = "editMenu";
			this.editMenu.Popup += new System.EventHandler(this.editMenu_Popup);
			// 
			// barButtonItemCopyWholeDocument
			// 
			resources.ApplyResources(this.barButtonItemCopyWholeDocument, "barButtonItemCopyWholeDocument");
			this.barButtonItemCopyWholeDocument.Id = 10;
			this.barButtonItemCopyWholeDocument.Name = "barButtonItemCopyWholeDocument";
			this.barButtonItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyWholeDocument_ItemClick);
			// 
			// barButtonItemCopySelectedDetails
			// 
			resources.ApplyResources(this.barButtonItemCopySelectedDetails, "barButtonItemCopySelectedDetails");
			this.barButtonItemCopySelectedDetails.Id = 12;
			this.barButtonItemCopySelectedDetails.Name = "barButtonItemCopySelectedDetails";
			this.barButtonItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopySelectedDetails_ItemClick);
			// 
			// barButtonItemPasteWholeDocument
			// 
			resources.ApplyResources(this.barButtonItemPasteWholeDocument, "barButtonItemPasteWholeDocument");
			this.barButtonItemPasteWholeDocument.Id = 11;
			this.barButtonItemPasteWholeDocument.Name = "barButtonItemPasteWholeDocument";
			this.barButtonItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPasteWholeDocument_ItemClick);
			// 
			// barButtonItemPasteItemDetail
			// 
			resources.ApplyResources(this.barButtonItemPasteItemDetail, "barButtonItemPasteItemDetail");
			this.barButtonItemPasteItemDetail.Id = 13;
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
			// barSubItem3
			// 
			resources.ApplyResources(this.barSubItem3, "barSubItem3");
			this.barSubItem3.Id = 17;
			this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
			this.barSubItem3.Name = "barSubItem3";
			// 
			// barButtonItem3
			// 
			resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
			this.barButtonItem3.Id = 18;
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barButtonItem4
			// 
			resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
			this.barButtonItem4.Id = 19;
			this.barButtonItem4.Name = "barButtonItem4";
			this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
			// 
			// iSetDocDate2
			// 
			resources.ApplyResources(this.iSetDocDate2, "iSetDocDate2");
			this.iSetDocDate2.Id = 30;
			this.iSetDocDate2.Name = "iSetDocDate2";
			this.iSetDocDate2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetDocDate2_ItemClick);
			// 
			// iSetTaxDate
			// 
			resources.ApplyResources(this.iSetTaxDate, "iSetTaxDate");
			this.iSetTaxDate.Id = 25;
			this.iSetTaxDate.Name = "iSetTaxDate";
			this.iSetTaxDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetTaxDate_ItemClick);
			// 
			// barSubItemRoundingMethod
			// 
			resources.ApplyResources(this.barSubItemRoundingMethod, "barSubItemRoundingMethod");
			this.barSubItemRoundingMethod.Id = 20;
			this.barSubItemRoundingMethod.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmOldARAPDocumentRounding),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver2)});
			this.barSubItemRoundingMethod.Name = "barSubItemRoundingMethod";
			this.barSubItemRoundingMethod.Popup += new System.EventHandler(this.barSubItemRoundingMethod_Popup);
			// 
			// barChkItmOldARAPDocumentRounding
			// 
			resources.ApplyResources(this.barChkItmOldARAPDocumentRounding, "barChkItmOldARAPDocumentRounding");
			this.barChkItmOldARAPDocumentRounding.Id = 22;
			this.barChkItmOldARAPDocumentRounding.Name = "barChkItmOldARAPDocumentRounding";
			this.barChkItmOldARAPDocumentRounding.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barChkItmWholeDocument_Ver1
			// 
			resources.ApplyResources(this.barChkItmWholeDocument_Ver1, "barChkItmWholeDocument_Ver1");
			this.barChkItmWholeDocument_Ver1.Id = 24;
			this.barChkItmWholeDocument_Ver1.Name = "barChkItmWholeDocument_Ver1";
			this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barChkItmWholeDocument_Ver2
			// 
			resources.ApplyResources(this.barChkItmWholeDocument_Ver2, "barChkItmWholeDocument_Ver2");
			this.barChkItmWholeDocument_Ver2.Id = 26;
			this.barChkItmWholeDocument_Ver2.Name = "barChkItmWholeDocument_Ver2";
			this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barChkItmWholeDocument_Ver3
			// 
			resources.ApplyResources(this.barChkItmWholeDocument_Ver3, "barChkItmWholeDocument_Ver3");
			this.barChkItmWholeDocument_Ver3.Id = 28;
			this.barChkItmWholeDocument_Ver3.Name = "barChkItmWholeDocument_Ver3";
			this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barChkItmLineByLine_Ver1
			// 
			resources.ApplyResources(this.barChkItmLineByLine_Ver1, "barChkItmLineByLine_Ver1");
			this.barChkItmLineByLine_Ver1.Id = 27;
			this.barChkItmLineByLine_Ver1.Name = "barChkItmLineByLine_Ver1";
			this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barChkItmLineByLine_Ver2
			// 
			resources.ApplyResources(this.barChkItmLineByLine_Ver2, "barChkItmLineByLine_Ver2");
			this.barChkItmLineByLine_Ver2.Id = 29;
			this.barChkItmLineByLine_Ver2.Name = "barChkItmLineByLine_Ver2";
			this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Id = 5;
			this.barButtonItem1.Name = "barButtonItem1";
			this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
			// 
			// barSubItem2
			// 
			resources.ApplyResources(this.barSubItem2, "barSubItem2");
			this.barSubItem2.Id = 9;
			this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFromOtherCreditNote),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyToNewCreditNote)});
			this.barSubItem2.Name = "barSubItem2";
			this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
			// 
			// barButtonItemCopyFromOtherCreditNote
			// 
			resources.ApplyResources(this.barButtonItemCopyFromOtherCreditNote, "barButtonItemCopyFromOtherCreditNote");
			this.barButtonItemCopyFromOtherCreditNote.Id = 14;
			this.barButtonItemCopyFromOtherCreditNote.Name = "barButtonItemCopyFromOtherCreditNote";
			this.barButtonItemCopyFromOtherCreditNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherCreditNote_ItemClick);
			// 
			// barButtonItemCopyToNewCreditNote
			// 
			resources.ApplyResources(this.barButtonItemCopyToNewCreditNote, "barButtonItemCopyToNewCreditNote");
			this.barButtonItemCopyToNewCreditNote.Id = 15;
			this.barButtonItemCopyToNewCreditNote.Name = "barButtonItemCopyToNewCreditNote";
			this.barButtonItemCopyToNewCreditNote.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyToNewCreditNote_ItemClick);
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 7;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnShowTaxSummary)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barButtonItem2
			// 
			resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
			this.barButtonItem2.Id = 8;
			this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F11 | System.Windows.Forms.Keys.Control));
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barBtnShowTaxSummary
			// 
			resources.ApplyResources(this.barBtnShowTaxSummary, "barBtnShowTaxSummary");
			this.barBtnShowTaxSummary.Id = 16;
			this.barBtnShowTaxSummary.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control));
			this.barBtnShowTaxSummary.Name = "barBtnShowTaxSummary";
			this.barBtnShowTaxSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnShowTaxSummary_ItemClick);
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
			// btnCopyCompanyName
			// 
			resources.ApplyResources(this.btnCopyCompanyName, "btnCopyCompanyName");
			this.btnCopyCompanyName.Id = 6;
			this.btnCopyCompanyName.Name = "btnCopyCompanyName";
			this.btnCopyCompanyName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyCompanyName_ItemClick);
			// 
			// labelCompanyName
			// 
			resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
			this.labelCompanyName.Name = "labelCompanyName";
			this.barManager1.SetPopupContextMenu(this.labelCompanyName, this.popupMenu1);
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
			// textUnappliedAmt
			// 
			resources.ApplyResources(this.textUnappliedAmt, "textUnappliedAmt");
			this.textUnappliedAmt.MenuManager = this.barManager1;
			this.textUnappliedAmt.Name = "textUnappliedAmt";
			this.textUnappliedAmt.Properties.Appearance.Options.UseTextOptions = true;
			this.textUnappliedAmt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.textUnappliedAmt.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.textUnappliedAmt.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			// 
			// textNetTotal
			// 
			resources.ApplyResources(this.textNetTotal, "textNetTotal");
			this.textNetTotal.MenuManager = this.barManager1;
			this.textNetTotal.Name = "textNetTotal";
			// 
			// textTax
			// 
			resources.ApplyResources(this.textTax, "textTax");
			this.textTax.MenuManager = this.barManager1;
			this.textTax.Name = "textTax";
			// 
			// textTotal
			// 
			resources.ApplyResources(this.textTotal, "textTotal");
			this.textTotal.MenuManager = this.barManager1;
			this.textTotal.Name = "textTotal";
			// 
			// textTaxableAmt
			// 
			resources.ApplyResources(this.textTaxableAmt, "textTaxableAmt");
			this.textTaxableAmt.MenuManager = this.barManager1;
			this.textTaxableAmt.Name = "textTaxableAmt";
			// 
			// lblTaxDateDisplay
			// 
			resources.ApplyResources(this.lblTaxDateDisplay, "lblTaxDateDisplay");
			this.lblTaxDateDisplay.ForeColor = System.Drawing.Color.Red;
			this.lblTaxDateDisplay.Name = "lblTaxDateDisplay";
			// 
			// textEditReason
			// 
			resources.ApplyResources(this.textEditReason, "textEditReason");
			this.textEditReason.Name = "textEditReason";
			this.textEditReason.Properties.MaxLength = 40;
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// ckEdtInclusiveTax
			// 
			resources.ApplyResources(this.ckEdtInclusiveTax, "ckEdtInclusiveTax");
			this.ckEdtInclusiveTax.Name = "ckEdtInclusiveTax";
			this.ckEdtInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtInclusiveTax.Properties.Appearance.BackColor")));
			this.ckEdtInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtInclusiveTax.Properties.Caption = resources.GetString("ckEdtInclusiveTax.Properties.Caption");
			this.ckEdtInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.ckEdtInclusiveTax.Properties.ValueChecked = "T";
			this.ckEdtInclusiveTax.Properties.ValueUnchecked = "F";
			this.ckEdtInclusiveTax.CheckedChanged += new System.EventHandler(this.ckEdtInclusiveTax_CheckedChanged);
			// 
			// textEditSupplierInvoiceNo
			// 
			resources.ApplyResources(this.textEditSupplierInvoiceNo, "textEditSupplierInvoiceNo");
			this.textEditSupplierInvoiceNo.Name = "textEditSupplierInvoiceNo";
			this.textEditSupplierInvoiceNo.Properties.MaxLength = 40;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// textEditSupplierCNNo
			// 
			resources.ApplyResources(this.textEditSupplierCNNo, "textEditSupplierCNNo");
			this.textEditSupplierCNNo.Name = "textEditSupplierCNNo";
			this.textEditSupplierCNNo.Properties.MaxLength = 20;
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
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
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.label5.Name = "label5";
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
            this.repositoryItemCheckEdit1});
			this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
			this.gridControl2.Resize += new System.EventHandler(this.gridControl2_Resize);
			// 
			// gridView2
			// 
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnKODate,
            this.gridColumnKONo,
            this.gridColumnKOSupplierNo,
            this.gridColumnKOOrgAmt,
            this.gridColumnKOOutstanding,
            this.gridColumnKOPay,
            this.gridColumnKOType,
            this.gridColumnKOSelect,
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
			// gridColumnKOSupplierNo
			// 
			resources.ApplyResources(this.gridColumnKOSupplierNo, "gridColumnKOSupplierNo");
			this.gridColumnKOSupplierNo.FieldName = "SupplierNo";
			this.gridColumnKOSupplierNo.Name = "gridColumnKOSupplierNo";
			this.gridColumnKOSupplierNo.OptionsColumn.AllowEdit = false;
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
			this.gridColumnKOSelect.FieldName = "Select";
			this.gridColumnKOSelect.Name = "gridColumnKOSelect";
			this.gridColumnKOSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnKOSelect.OptionsColumn.AllowMove = false;
			this.gridColumnKOSelect.OptionsColumn.AllowSize = false;
			this.gridColumnKOSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnKOSelect.OptionsColumn.FixedWidth = true;
			this.gridColumnKOSelect.OptionsColumn.ShowInCustomizationForm = false;
			this.gridColumnKOSelect.OptionsFilter.AllowFilter = false;
			resources.ApplyResources(this.gridColumnKOSelect, "gridColumnKOSelect");
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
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
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.ForeColor = System.Drawing.Color.Navy;
			this.label10.Name = "label10";
			// 
			// labelCancelled
			// 
			resources.ApplyResources(this.labelCancelled, "labelCancelled");
			this.labelCancelled.BackColor = System.Drawing.Color.Transparent;
			this.labelCancelled.ForeColor = System.Drawing.Color.Red;
			this.labelCancelled.Name = "labelCancelled";
			// 
			// panelGridButtons
			// 
			this.panelGridButtons.Controls.Add(this.simpleButtonRangeSet);
			this.panelGridButtons.Controls.Add(this.simpleButtonSelectAll);
			this.panelGridButtons.Controls.Add(this.simpleButtonUndo);
			this.panelGridButtons.Controls.Add(this.simpleButtonDown);
			this.panelGridButtons.Controls.Add(this.simpleButtonInsertBefore);
			this.panelGridButtons.Controls.Add(this.simpleButtonUp);
			this.panelGridButtons.Controls.Add(this.simpleButtonDelete);
			this.panelGridButtons.Controls.Add(this.simpleButtonAdd);
			resources.ApplyResources(this.panelGridButtons, "panelGridButtons");
			this.panelGridButtons.Name = "panelGridButtons";
			// 
			// simpleButtonRangeSet
			// 
			resources.ApplyResources(this.simpleButtonRangeSet, "simpleButtonRangeSet");
			this.simpleButtonRangeSet.ImageIndex = 7;
			this.simpleButtonRangeSet.ImageList = this.imageList1;
			this.simpleButtonRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonRangeSet.Name = "simpleButtonRangeSet";
			this.simpleButtonRangeSet.TabStop = false;
			this.simpleButtonRangeSet.Click += new System.EventHandler(this.simpleButtonRangeSet_Click);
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
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			// 
			// simpleButtonSelectAll
			// 
			resources.ApplyResources(this.simpleButtonSelectAll, "simpleButtonSelectAll");
			this.simpleButtonSelectAll.ImageIndex = 6;
			this.simpleButtonSelectAll.ImageList = this.imageList1;
			this.simpleButtonSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonSelectAll.Name = "simpleButtonSelectAll";
			this.simpleButtonSelectAll.TabStop = false;
			this.simpleButtonSelectAll.Click += new System.EventHandler(this.simpleButtonSelectAll_Click);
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
			// labelPastCN
			// 
			resources.ApplyResources(this.labelPastCN, "labelPastCN");
			this.labelPastCN.ForeColor = System.Drawing.Color.Green;
			this.labelPastCN.Name = "labelPastCN";
			this.labelPastCN.VisibleChanged += new System.EventHandler(this.labelPastCN_VisibleChanged);
			// 
			// panelLocalFigures
			// 
			this.panelLocalFigures.Controls.Add(this.textLocalNetTotal);
			this.panelLocalFigures.Controls.Add(this.textLocalTax);
			this.panelLocalFigures.Controls.Add(this.textLocalTotal);
			this.panelLocalFigures.Controls.Add(this.simpleButtonChangeLocalNetTotal);
			this.panelLocalFigures.Controls.Add(this.labelOfLocalTax);
			this.panelLocalFigures.Controls.Add(this.label16);
			this.panelLocalFigures.Controls.Add(this.label18);
			resources.ApplyResources(this.panelLocalFigures, "panelLocalFigures");
			this.panelLocalFigures.Name = "panelLocalFigures";
			// 
			// textLocalNetTotal
			// 
			resources.ApplyResources(this.textLocalNetTotal, "textLocalNetTotal");
			this.textLocalNetTotal.MenuManager = this.barManager1;
			this.textLocalNetTotal.Name = "textLocalNetTotal";
			// 
			// textLocalTax
			// 
			resources.ApplyResources(this.textLocalTax, "textLocalTax");
			this.textLocalTax.MenuManager = this.barManager1;
			this.textLocalTax.Name = "textLocalTax";
			// 
			// textLocalTotal
			// 
			resources.ApplyResources(this.textLocalTotal, "textLocalTotal");
			this.textLocalTotal.MenuManager = this.barManager1;
			this.textLocalTotal.Name = "textLocalTotal";
			// 
			// simpleButtonChangeLocalNetTotal
			// 
			resources.ApplyResources(this.simpleButtonChangeLocalNetTotal, "simpleButtonChangeLocalNetTotal");
			this.simpleButtonChangeLocalNetTotal.Name = "simpleButtonChangeLocalNetTotal";
			this.simpleButtonChangeLocalNetTotal.Click += new System.EventHandler(this.simpleButtonChangeLocalNetTotal_Click);
			// 
			// labelOfLocalTax
			// 
			resources.ApplyResources(this.labelOfLocalTax, "labelOfLocalTax");
			this.labelOfLocalTax.Name = "labelOfLocalTax";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.label15.Name = "label15";
			// 
			// labelOfTax
			// 
			resources.ApplyResources(this.labelOfTax, "labelOfTax");
			this.labelOfTax.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelOfTax.Name = "labelOfTax";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.label12.Name = "label12";
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditCreditAccNo,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemTextEditDescription,
            this.repositoryItemLookUpEditSupplyPurchase});
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAmount,
            this.gridColumnCreditAcc,
            this.gridColumnDeptNo,
            this.gridColumnDescription,
            this.gridColumnProjNo,
            this.gridColumnToAccountRate,
            this.gridColumnSeq,
            this.gridColumnTaxableAmt,
            this.gridColumnSupplyPurchase,
            this.gridColumnTaxType,
            this.gridColumnTaxRate,
            this.gridColumnTaxPermitNo,
            this.gridColumnTax,
            this.gridColumnTaxAdjustment,
            this.gridColumnLocalTaxAdjustment});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView1.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView1_FocusedColumnChanged);
			this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
			// 
			// gridColumnAmount
			// 
			resources.ApplyResources(this.gridColumnAmount, "gridColumnAmount");
			this.gridColumnAmount.FieldName = "Amount";
			this.gridColumnAmount.Name = "gridColumnAmount";
			// 
			// gridColumnCreditAcc
			// 
			this.gridColumnCreditAcc.ColumnEdit = this.repositoryItemLookUpEditCreditAccNo;
			resources.ApplyResources(this.gridColumnCreditAcc, "gridColumnCreditAcc");
			this.gridColumnCreditAcc.FieldName = "AccNo";
			this.gridColumnCreditAcc.Name = "gridColumnCreditAcc";
			// 
			// repositoryItemLookUpEditCreditAccNo
			// 
			this.repositoryItemLookUpEditCreditAccNo.AllowFocused = false;
			resources.ApplyResources(this.repositoryItemLookUpEditCreditAccNo, "repositoryItemLookUpEditCreditAccNo");
			this.repositoryItemLookUpEditCreditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditAccNo.Buttons"))))});
			this.repositoryItemLookUpEditCreditAccNo.Name = "repositoryItemLookUpEditCreditAccNo";
			// 
			// gridColumnDeptNo
			// 
			this.gridColumnDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
			resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
			this.gridColumnDeptNo.FieldName = "DeptNo";
			this.gridColumnDeptNo.Name = "gridColumnDeptNo";
			// 
			// repositoryItemLookUpEditDeptNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
			this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
			this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
			// 
			// gridColumnDescription
			// 
			this.gridColumnDescription.ColumnEdit = this.repositoryItemTextEditDescription;
			resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
			this.gridColumnDescription.FieldName = "Description";
			this.gridColumnDescription.Name = "gridColumnDescription";
			// 
			// repositoryItemTextEditDescription
			// 
			resources.ApplyResources(this.repositoryItemTextEditDescription, "repositoryItemTextEditDescription");
			this.repositoryItemTextEditDescription.MaxLength = 100;
			this.repositoryItemTextEditDescription.Name = "repositoryItemTextEditDescription";
			// 
			// gridColumnProjNo
			// 
			this.gridColumnProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
			resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
			this.gridColumnProjNo.FieldName = "ProjNo";
			this.gridColumnProjNo.Name = "gridColumnProjNo";
			// 
			// repositoryItemLookUpEditProjNo
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
			this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
			this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
			// 
			// gridColumnToAccountRate
			// 
			resources.ApplyResources(this.gridColumnToAccountRate, "gridColumnToAccountRate");
			this.gridColumnToAccountRate.FieldName = "ToAccountRate";
			this.gridColumnToAccountRate.Name = "gridColumnToAccountRate";
			// 
			// gridColumnSeq
			// 
			resources.ApplyResources(this.gridColumnSeq, "gridColumnSeq");
			this.gridColumnSeq.FieldName = "Seq";
			this.gridColumnSeq.Name = "gridColumnSeq";
			this.gridColumnSeq.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumnTaxableAmt
			// 
			this.gridColumnTaxableAmt.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnTaxableAmt.AppearanceCell.BackColor")));
			this.gridColumnTaxableAmt.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnTaxableAmt, "gridColumnTaxableAmt");
			this.gridColumnTaxableAmt.FieldName = "TaxableAmt";
			this.gridColumnTaxableAmt.Name = "gridColumnTaxableAmt";
			// 
			// gridColumnSupplyPurchase
			// 
			this.gridColumnSupplyPurchase.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnSupplyPurchase.AppearanceCell.BackColor")));
			this.gridColumnSupplyPurchase.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnSupplyPurchase, "gridColumnSupplyPurchase");
			this.gridColumnSupplyPurchase.ColumnEdit = this.repositoryItemLookUpEditSupplyPurchase;
			this.gridColumnSupplyPurchase.FieldName = "SupplyPurchase";
			this.gridColumnSupplyPurchase.Name = "gridColumnSupplyPurchase";
			// 
			// repositoryItemLookUpEditSupplyPurchase
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditSupplyPurchase, "repositoryItemLookUpEditSupplyPurchase");
			this.repositoryItemLookUpEditSupplyPurchase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSupplyPurchase.Buttons"))))});
			this.repositoryItemLookUpEditSupplyPurchase.Name = "repositoryItemLookUpEditSupplyPurchase";
			// 
			// gridColumnTaxType
			// 
			this.gridColumnTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnTaxType.AppearanceCell.BackColor")));
			this.gridColumnTaxType.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnTaxType, "gridColumnTaxType");
			this.gridColumnTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
			this.gridColumnTaxType.FieldName = "TaxType";
			this.gridColumnTaxType.Name = "gridColumnTaxType";
			// 
			// repositoryItemLookUpEditTaxType
			// 
			resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
			this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
			this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
			// 
			// gridColumnTaxRate
			// 
			this.gridColumnTaxRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnTaxRate.AppearanceCell.BackColor")));
			this.gridColumnTaxRate.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnTaxRate, "gridColumnTaxRate");
			this.gridColumnTaxRate.FieldName = "TaxRate";
			this.gridColumnTaxRate.Name = "gridColumnTaxRate";
			// 
			// gridColumnTaxPermitNo
			// 
			resources.ApplyResources(this.gridColumnTaxPermitNo, "gridColumnTaxPermitNo");
			this.gridColumnTaxPermitNo.FieldName = "TaxPermitNo";
			this.gridColumnTaxPermitNo.Name = "gridColumnTaxPermitNo";
			// 
			// gridColumnTax
			// 
			this.gridColumnTax.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnTax.AppearanceCell.BackColor")));
			this.gridColumnTax.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnTax, "gridColumnTax");
			this.gridColumnTax.FieldName = "Tax";
			this.gridColumnTax.Name = "gridColumnTax";
			this.gridColumnTax.OptionsColumn.AllowEdit = false;
			// 
			// gridColumnTaxAdjustment
			// 
			this.gridColumnTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnTaxAdjustment.AppearanceCell.BackColor")));
			this.gridColumnTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnTaxAdjustment, "gridColumnTaxAdjustment");
			this.gridColumnTaxAdjustment.FieldName = "TaxAdjustment";
			this.gridColumnTaxAdjustment.Name = "gridColumnTaxAdjustment";
			// 
			// gridColumnLocalTaxAdjustment
			// 
			this.gridColumnLocalTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnLocalTaxAdjustment.AppearanceCell.BackColor")));
			this.gridColumnLocalTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnLocalTaxAdjustment, "gridColumnLocalTaxAdjustment");
			this.gridColumnLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
			this.gridColumnLocalTaxAdjustment.Name = "gridColumnLocalTaxAdjustment";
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
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelToTaxCurrencyRate);
			this.panelControl1.Controls.Add(this.label14);
			this.panelControl1.Controls.Add(this.textEditRefNo2);
			this.panelControl1.Controls.Add(this.searchButton);
			this.panelControl1.Controls.Add(this.sbtnDelete);
			this.panelControl1.Controls.Add(this.sbtnSavePrint);
			this.panelControl1.Controls.Add(this.btnPreview);
			this.panelControl1.Controls.Add(this.btnPrint);
			this.panelControl1.Controls.Add(this.navigator1);
			this.panelControl1.Controls.Add(this.viewSourceButton);
			this.panelControl1.Controls.Add(this.textEditRef);
			this.panelControl1.Controls.Add(this.label20);
			this.panelControl1.Controls.Add(this.label19);
			this.panelControl1.Controls.Add(this.lookUpEditCNType);
			this.panelControl1.Controls.Add(this.checkEditIsJournal);
			this.panelControl1.Controls.Add(this.tabControl1);
			this.panelControl1.Controls.Add(this.label6);
			this.panelControl1.Controls.Add(this.lookUpEditJournalType);
			this.panelControl1.Controls.Add(this.panelCurrency);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.lookUpEditCreditorCode);
			this.panelControl1.Controls.Add(this.checkEditAfterSave);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Controls.Add(this.sbtnCancel);
			this.panelControl1.Controls.Add(this.sbtnCancelDoc);
			this.panelControl1.Controls.Add(this.sbtnEdit);
			this.panelControl1.Controls.Add(this.sbtnSavePreview);
			this.panelControl1.Controls.Add(this.sbtnSave);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// panelToTaxCurrencyRate
			// 
			this.panelToTaxCurrencyRate.Controls.Add(this.labelTaxCurrency);
			this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrency);
			this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrencyRate);
			this.panelToTaxCurrencyRate.Controls.Add(this.textEditToTaxCurrencyRate);
			resources.ApplyResources(this.panelToTaxCurrencyRate, "panelToTaxCurrencyRate");
			this.panelToTaxCurrencyRate.Name = "panelToTaxCurrencyRate";
			// 
			// labelTaxCurrency
			// 
			resources.ApplyResources(this.labelTaxCurrency, "labelTaxCurrency");
			this.labelTaxCurrency.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTaxCurrency.Name = "labelTaxCurrency";
			// 
			// labelToTaxCurrency
			// 
			resources.ApplyResources(this.labelToTaxCurrency, "labelToTaxCurrency");
			this.labelToTaxCurrency.Name = "labelToTaxCurrency";
			// 
			// labelToTaxCurrencyRate
			// 
			resources.ApplyResources(this.labelToTaxCurrencyRate, "labelToTaxCurrencyRate");
			this.labelToTaxCurrencyRate.Name = "labelToTaxCurrencyRate";
			// 
			// textEditToTaxCurrencyRate
			// 
			resources.ApplyResources(this.textEditToTaxCurrencyRate, "textEditToTaxCurrencyRate");
			this.textEditToTaxCurrencyRate.Name = "textEditToTaxCurrencyRate";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// textEditRefNo2
			// 
			resources.ApplyResources(this.textEditRefNo2, "textEditRefNo2");
			this.textEditRefNo2.Name = "textEditRefNo2";
			this.textEditRefNo2.Properties.MaxLength = 20;
			// 
			// searchButton
			// 
			this.searchButton.ImageIndex = 8;
			this.searchButton.ImageList = this.imageList1;
			this.searchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.searchButton, "searchButton");
			this.searchButton.Name = "searchButton";
			this.searchButton.TabStop = false;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// sbtnSavePrint
			// 
			resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
			this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSavePrint.Name = "sbtnSavePrint";
			this.sbtnSavePrint.Click += new System.EventHandler(this.saveButton_SavePrint);
			// 
			// btnPreview
			// 
			resources.ApplyResources(this.btnPreview, "btnPreview");
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.ReportType = "AP Credit Note Document";
			this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.PreviewDocument);
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ReportType = "AP Credit Note Document";
			this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.PrintDocument);
			// 
			// navigator1
			// 
			resources.ApplyResources(this.navigator1, "navigator1");
			this.navigator1.Name = "navigator1";
			this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
			// 
			// viewSourceButton
			// 
			resources.ApplyResources(this.viewSourceButton, "viewSourceButton");
			this.viewSourceButton.Name = "viewSourceButton";
			this.viewSourceButton.Click += new System.EventHandler(this.viewSourceButton_Click);
			// 
			// textEditRef
			// 
			resources.ApplyResources(this.textEditRef, "textEditRef");
			this.textEditRef.Name = "textEditRef";
			this.textEditRef.Properties.MaxLength = 40;
			// 
			// lookUpEditCNType
			// 
			resources.ApplyResources(this.lookUpEditCNType, "lookUpEditCNType");
			this.lookUpEditCNType.Name = "lookUpEditCNType";
			this.lookUpEditCNType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCNType.Properties.Buttons"))))});
			this.lookUpEditCNType.Properties.NullText = resources.GetString("lookUpEditCNType.Properties.NullText");
			// 
			// checkEditIsJournal
			// 
			resources.ApplyResources(this.checkEditIsJournal, "checkEditIsJournal");
			this.checkEditIsJournal.Name = "checkEditIsJournal";
			this.checkEditIsJournal.Properties.Caption = resources.GetString("checkEditIsJournal.Properties.Caption");
			this.checkEditIsJournal.Properties.ValueChecked = "T";
			this.checkEditIsJournal.Properties.ValueUnchecked = "F";
			this.checkEditIsJournal.EditValueChanged += new System.EventHandler(this.checkEditIsJournal_EditValueChanged);
			// 
			// sbtnCancelDoc
			// 
			resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
			this.sbtnCancelDoc.Name = "sbtnCancelDoc";
			this.sbtnCancelDoc.Click += new System.EventHandler(this.setCancelButton_Click);
			// 
			// sbtnSavePreview
			// 
			resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
			this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSavePreview.Name = "sbtnSavePreview";
			this.sbtnSavePreview.Click += new System.EventHandler(this.saveButton_SavePreview);
			// 
			// sbtnSave
			// 
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new System.EventHandler(this.saveButton_Save);
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// barSubItem4
			// 
			resources.ApplyResources(this.barSubItem4, "barSubItem4");
			this.barSubItem4.Id = 31;
			this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRefreshKnockOffDetails)});
			this.barSubItem4.Name = "barSubItem4";
			this.barSubItem4.Popup += new System.EventHandler(this.barSubItem4_Popup);
			// 
			// barButtonItemRefreshKnockOffDetails
			// 
			resources.ApplyResources(this.barButtonItemRefreshKnockOffDetails, "barButtonItemRefreshKnockOffDetails");
			this.barButtonItemRefreshKnockOffDetails.Id = 32;
			this.barButtonItemRefreshKnockOffDetails.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.K | System.Windows.Forms.Keys.Control));
			this.barButtonItemRefreshKnockOffDetails.Name = "barButtonItemRefreshKnockOffDetails";
			this.barButtonItemRefreshKnockOffDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRefreshKnockOffDetails_ItemClick);
			// 
			// FormAPCNEdit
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
			this.Name = "FormAPCNEdit";
			this.Activated += new System.EventHandler(this.FormAPCNEdit_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAPCNEdit_Closing);
			this.Deactivate += new System.EventHandler(this.FormAPCNEdit_Deactivate);
			this.Load += new System.EventHandler(this.FormAPCNEdit_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPCNEdit_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorCode.Properties)).EndInit();
			this.panelCurrency.ResumeLayout(false);
			this.panelCurrency.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditJournalType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textRefundAmt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textUnappliedAmt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textNetTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textTaxableAmt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditReason.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSupplierInvoiceNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditSupplierCNNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			this.panelGridButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).EndInit();
			this.panelLocalFigures.ResumeLayout(false);
			this.panelLocalFigures.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textLocalNetTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textLocalTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textLocalTotal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditAccNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditDocNoFormat.Properties)).EndInit();
			this.tabPageExternalLink.ResumeLayout(false);
			this.tabPageNote.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.panelToTaxCurrencyRate.ResumeLayout(false);
			this.panelToTaxCurrencyRate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditToTaxCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRefNo2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditRef.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCNType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditIsJournal.Properties)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
