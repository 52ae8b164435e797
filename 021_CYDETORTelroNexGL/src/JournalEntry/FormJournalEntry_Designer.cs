using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL.JournalEntry;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Windows Form Designer generated code

        /************************************************************/
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /************************************************************/
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJournalEntry));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblTaxDateDisplay = new System.Windows.Forms.Label();
            this.panelToTaxCurrency = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxCurrency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textEdtToTaxCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEdtDocNo2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.mruEdtDescription = new DevExpress.XtraEditors.MRUEdit();
            this.lookUpEditJournalType = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.panelCurrency = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEdtCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCurrencyCode = new System.Windows.Forms.Label();
            this.textEdtCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrencyRate = new System.Windows.Forms.Label();
            this.luEdtCurrencyRate = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.dateEdtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtDocNo = new DevExpress.XtraEditors.TextEdit();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.viewSourceButton = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.navigator = new CYDETOR.Controls.Navigator();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtNextRecord = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewJournalEntryDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditFurtherDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDept = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSupplyPurchase = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTariffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDetail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditTaxDetail = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemMRUEditDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.repositoryItemMRUEditBusinessName = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.panelFooter = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.lblLocal = new System.Windows.Forms.Label();
            this.panelTotalTax = new DevExpress.XtraEditors.PanelControl();
            this.textEdtLocalTaxableDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtLocalTaxableCR = new DevExpress.XtraEditors.TextEdit();
            this.lblLocalTaxable = new System.Windows.Forms.Label();
            this.textEdtTaxableDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtTaxableCR = new DevExpress.XtraEditors.TextEdit();
            this.lblTaxable = new System.Windows.Forms.Label();
            this.lblLocalNetTotal = new System.Windows.Forms.Label();
            this.lblLocalTotal = new System.Windows.Forms.Label();
            this.lblLocalDebit = new System.Windows.Forms.Label();
            this.textEdtLocalTaxDR = new DevExpress.XtraEditors.TextEdit();
            this.lblLocalCredit = new System.Windows.Forms.Label();
            this.textEdtLocalTaxCR = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.lblLocalTax = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textEdtTaxDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtLocalNetTotalCR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtTaxCR = new DevExpress.XtraEditors.TextEdit();
            this.lblTax = new System.Windows.Forms.Label();
            this.textEdtLocalNetTotalDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtNetTotalCR = new DevExpress.XtraEditors.TextEdit();
            this.lblNetTotal = new System.Windows.Forms.Label();
            this.textEdtNetTotalDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtLocalTotalCR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtLocalTotalDR = new DevExpress.XtraEditors.TextEdit();
            this.textEdtTotalCR = new DevExpress.XtraEditors.TextEdit();
            this.lblTotal = new System.Windows.Forms.Label();
            this.textEdtTotalDR = new DevExpress.XtraEditors.TextEdit();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtPostDetailDesc = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.tabPageExternalLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyAsTabDelimitedText = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iEditGridDescriptionMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iEditGridBusinessNameMRU = new DevExpress.XtraBars.BarButtonItem();
            this.iSetTaxDate = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRoundingMethod = new DevExpress.XtraBars.BarSubItem();
            this.barChkItmWholeDocument_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver3 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnViewPostingDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnShowTaxSummary = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.repositoryItemLookUpEditTariffCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrency)).BeginInit();
            this.panelToTaxCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtToTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditJournalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCurrency)).BeginInit();
            this.panelCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewJournalEntryDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTaxDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditBusinessName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotalTax)).BeginInit();
            this.panelTotalTax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxableDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxableCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxableDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxableCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalNetTotalCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalNetTotalDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtNetTotalCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtNetTotalDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTotalCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTotalDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTotalCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTotalDR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDesc.Properties)).BeginInit();
            this.tabPageExternalLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTariffCode)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.lblTaxDateDisplay);
            this.panelHeader.Controls.Add(this.panelToTaxCurrency);
            this.panelHeader.Controls.Add(this.txtEdtDocNo2);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.mruEdtDescription);
            this.panelHeader.Controls.Add(this.lookUpEditJournalType);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.panelCurrency);
            this.panelHeader.Controls.Add(this.lblCancelled);
            this.panelHeader.Controls.Add(this.dateEdtDate);
            this.panelHeader.Controls.Add(this.txtEdtDocNo);
            this.panelHeader.Controls.Add(this.lblDocNo);
            this.panelHeader.Controls.Add(this.lblDate);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            // 
            // lblTaxDateDisplay
            // 
            resources.ApplyResources(this.lblTaxDateDisplay, "lblTaxDateDisplay");
            this.lblTaxDateDisplay.ForeColor = System.Drawing.Color.Red;
            this.lblTaxDateDisplay.Name = "lblTaxDateDisplay";
            // 
            // panelToTaxCurrency
            // 
            this.panelToTaxCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToTaxCurrency.Controls.Add(this.labelTaxCurrency);
            this.panelToTaxCurrency.Controls.Add(this.label3);
            this.panelToTaxCurrency.Controls.Add(this.textEdtToTaxCurrencyRate);
            this.panelToTaxCurrency.Controls.Add(this.label4);
            resources.ApplyResources(this.panelToTaxCurrency, "panelToTaxCurrency");
            this.panelToTaxCurrency.Name = "panelToTaxCurrency";
            // 
            // labelTaxCurrency
            // 
            resources.ApplyResources(this.labelTaxCurrency, "labelTaxCurrency");
            this.labelTaxCurrency.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxCurrency.Name = "labelTaxCurrency";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // textEdtToTaxCurrencyRate
            // 
            resources.ApplyResources(this.textEdtToTaxCurrencyRate, "textEdtToTaxCurrencyRate");
            this.textEdtToTaxCurrencyRate.Name = "textEdtToTaxCurrencyRate";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // txtEdtDocNo2
            // 
            resources.ApplyResources(this.txtEdtDocNo2, "txtEdtDocNo2");
            this.txtEdtDocNo2.Name = "txtEdtDocNo2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // mruEdtDescription
            // 
            resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
            this.mruEdtDescription.Name = "mruEdtDescription";
            this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdtDescription.Properties.Buttons"))))});
            // 
            // lookUpEditJournalType
            // 
            resources.ApplyResources(this.lookUpEditJournalType, "lookUpEditJournalType");
            this.lookUpEditJournalType.Name = "lookUpEditJournalType";
            this.lookUpEditJournalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditJournalType.Properties.Buttons"))))});
            this.lookUpEditJournalType.Properties.MaxLength = 10;
            this.lookUpEditJournalType.Properties.NullText = resources.GetString("lookUpEditJournalType.Properties.NullText");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panelCurrency
            // 
            this.panelCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCurrency.Controls.Add(this.lookUpEdtCurrencyCode);
            this.panelCurrency.Controls.Add(this.lblCurrencyCode);
            this.panelCurrency.Controls.Add(this.textEdtCurrencyRate);
            this.panelCurrency.Controls.Add(this.lblCurrencyRate);
            this.panelCurrency.Controls.Add(this.luEdtCurrencyRate);
            resources.ApplyResources(this.panelCurrency, "panelCurrency");
            this.panelCurrency.Name = "panelCurrency";
            // 
            // lookUpEdtCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEdtCurrencyCode, "lookUpEdtCurrencyCode");
            this.lookUpEdtCurrencyCode.Name = "lookUpEdtCurrencyCode";
            this.lookUpEdtCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdtCurrencyCode.Properties.Buttons"))))});
            this.lookUpEdtCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEdtCurrencyCode_EditValueChanged);
            this.lookUpEdtCurrencyCode.Validated += new System.EventHandler(this.lookUpEdtCurrencyCode_Validated);
            // 
            // lblCurrencyCode
            // 
            resources.ApplyResources(this.lblCurrencyCode, "lblCurrencyCode");
            this.lblCurrencyCode.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyCode.Name = "lblCurrencyCode";
            // 
            // textEdtCurrencyRate
            // 
            resources.ApplyResources(this.textEdtCurrencyRate, "textEdtCurrencyRate");
            this.textEdtCurrencyRate.Name = "textEdtCurrencyRate";
            // 
            // lblCurrencyRate
            // 
            resources.ApplyResources(this.lblCurrencyRate, "lblCurrencyRate");
            this.lblCurrencyRate.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrencyRate.Name = "lblCurrencyRate";
            // 
            // luEdtCurrencyRate
            // 
            resources.ApplyResources(this.luEdtCurrencyRate, "luEdtCurrencyRate");
            this.luEdtCurrencyRate.Name = "luEdtCurrencyRate";
            this.luEdtCurrencyRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtCurrencyRate.Properties.Buttons"))))});
            this.luEdtCurrencyRate.Properties.NullText = resources.GetString("luEdtCurrencyRate.Properties.NullText");
            this.luEdtCurrencyRate.TabStop = false;
            this.luEdtCurrencyRate.EditValueChanged += new System.EventHandler(this.luEdtCurrencyRate_EditValueChanged);
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.ForeColor = System.Drawing.Color.Red;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // dateEdtDate
            // 
            resources.ApplyResources(this.dateEdtDate, "dateEdtDate");
            this.dateEdtDate.Name = "dateEdtDate";
            this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.Buttons"))))});
            this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdtDate.Properties.NullDate = "";
            this.dateEdtDate.Validated += new System.EventHandler(this.dateEdtDate_Validated);
            // 
            // txtEdtDocNo
            // 
            resources.ApplyResources(this.txtEdtDocNo, "txtEdtDocNo");
            this.txtEdtDocNo.Name = "txtEdtDocNo";
            this.txtEdtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdtDocNo_KeyDown);
            this.txtEdtDocNo.Validated += new System.EventHandler(this.txtEdtDocNo_Validated);
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDocNo.Name = "lblDocNo";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Name = "lblDate";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // luEdtDocNoFormat
            // 
            resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
            this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
            this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
            this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
            this.luEdtDocNoFormat.TabStop = false;
            this.luEdtDocNoFormat.EditValueChanged += new System.EventHandler(this.luEdtDocNoFormat_EditValueChanged);
            // 
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.ImageIndex = 2;
            this.sbtnInsertBefore.ImageList = this.imageList1;
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButton1_Click);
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
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnDown
            // 
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.viewSourceButton);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.sbtnCancel);
            this.panel2.Controls.Add(this.sbtnSavePreview);
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.sbtnCancelDoc);
            this.panel2.Controls.Add(this.navigator);
            this.panel2.Controls.Add(this.sbtnSave);
            this.panel2.Controls.Add(this.sbtnDelete);
            this.panel2.Controls.Add(this.sbtnSavePrint);
            this.panel2.Controls.Add(this.chkedtNextRecord);
            this.panel2.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // viewSourceButton
            // 
            resources.ApplyResources(this.viewSourceButton, "viewSourceButton");
            this.viewSourceButton.Name = "viewSourceButton";
            this.viewSourceButton.Click += new System.EventHandler(this.viewSourceButton_Click);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "";
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnSavePreview
            // 
            resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
            this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePreview.Name = "sbtnSavePreview";
            this.sbtnSavePreview.Click += new System.EventHandler(this.sbtnSavePreview_Click);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "";
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnCancelDoc
            // 
            resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
            this.sbtnCancelDoc.Name = "sbtnCancelDoc";
            this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
            // 
            // navigator
            // 
            resources.ApplyResources(this.navigator, "navigator");
            this.navigator.Name = "navigator";
            this.navigator.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.sbtnSavePrint.Click += new System.EventHandler(this.sbtnSavePrint_Click);
            // 
            // chkedtNextRecord
            // 
            resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
            this.chkedtNextRecord.Name = "chkedtNextRecord";
            this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
            this.chkedtNextRecord.CheckedChanged += new System.EventHandler(this.chkedtNextRecord_CheckedChanged);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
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
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.myGridControl);
            this.tabPageMain.Controls.Add(this.panelFooter);
            this.tabPageMain.Controls.Add(this.panel5);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridViewJournalEntryDetail;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditFurtherDescription,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDept,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditSupplyPurchase,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemMRUEditDescription,
            this.repositoryItemMRUEditBusinessName,
            this.repositoryItemButtonEditTaxDetail,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemLookUpEditTariffCode});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewJournalEntryDetail});
            // 
            // gridViewJournalEntryDetail
            // 
            this.gridViewJournalEntryDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colAccNo,
            this.colToAccountRate,
            this.colAccountDescription,
            this.colDescription,
            this.colFurtherDescription,
            this.colRefNo2,
            this.colProjNo,
            this.colDeptNo,
            this.colDR,
            this.colCR,
            this.colSupplyPurchase,
            this.colTaxType,
            this.colTaxRate,
            this.colTaxPermitNo,
            this.colTaxableDR,
            this.colTaxableCR,
            this.colTaxDR,
            this.colTaxCR,
            this.colTaxAdjustment,
            this.colLocalTaxAdjustment,
            this.colTotalDR,
            this.colTotalCR,
            this.colSalesAgent,
            this.colTaxExportCountry,
            this.colTariffCode,
            this.colTaxDetail,
            this.colTaxBName,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxRefNo,
            this.colTaxBillDate,
            this.colInclusiveTax});
            this.gridViewJournalEntryDetail.GridControl = this.myGridControl;
            this.gridViewJournalEntryDetail.Name = "gridViewJournalEntryDetail";
            this.gridViewJournalEntryDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewJournalEntryDetail.OptionsCustomization.AllowSort = false;
            this.gridViewJournalEntryDetail.OptionsSelection.InvertSelection = true;
            this.gridViewJournalEntryDetail.OptionsSelection.MultiSelect = true;
            this.gridViewJournalEntryDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewJournalEntryDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewJournalEntryDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewJournalEntryDetail_CustomDrawCell);
            this.gridViewJournalEntryDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewJournalEntryDetail_SelectionChanged);
            this.gridViewJournalEntryDetail.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewJournalEntryDetail_CustomDrawEmptyForeground);
            this.gridViewJournalEntryDetail.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewJournalEntryDetail_ShowingEditor);
            this.gridViewJournalEntryDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewJournalEntryDetail_FocusedRowChanged);
            this.gridViewJournalEntryDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewJournalEntryDetail_FocusedColumnChanged);
            this.gridViewJournalEntryDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewJournalEntryDetail_MouseDown);
            this.gridViewJournalEntryDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewJournalEntryDetail_MouseUp);
            this.gridViewJournalEntryDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewJournalEntryDetail_MouseMove);
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repositoryItemLookUpEditAccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
            this.repositoryItemLookUpEditAccNo.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEditAccNo_CloseUp);
            this.repositoryItemLookUpEditAccNo.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditAccNo_EditValueChanged);
            // 
            // colToAccountRate
            // 
            resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
            this.colToAccountRate.FieldName = "ToAccountRate";
            this.colToAccountRate.Name = "colToAccountRate";
            // 
            // colAccountDescription
            // 
            resources.ApplyResources(this.colAccountDescription, "colAccountDescription");
            this.colAccountDescription.FieldName = "AccountDesc";
            this.colAccountDescription.Name = "colAccountDescription";
            this.colAccountDescription.OptionsColumn.AllowEdit = false;
            this.colAccountDescription.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEditFurtherDescription;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // repositoryItemButtonEditFurtherDescription
            // 
            resources.ApplyResources(this.repositoryItemButtonEditFurtherDescription, "repositoryItemButtonEditFurtherDescription");
            this.repositoryItemButtonEditFurtherDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons"))), resources.GetString("repositoryItemButtonEditFurtherDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("repositoryItemButtonEditFurtherDescription.Buttons8"), resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEditFurtherDescription.Buttons11"))))});
            this.repositoryItemButtonEditFurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEditFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEditFurtherDescription.Name = "repositoryItemButtonEditFurtherDescription";
            this.repositoryItemButtonEditFurtherDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditFurtherDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            this.repositoryItemButtonEditFurtherDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // colRefNo2
            // 
            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // repositoryItemLookUpEditProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDept;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEditDept
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDept, "repositoryItemLookUpEditDept");
            this.repositoryItemLookUpEditDept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDept.Buttons"))))});
            this.repositoryItemLookUpEditDept.Name = "repositoryItemLookUpEditDept";
            // 
            // colDR
            // 
            resources.ApplyResources(this.colDR, "colDR");
            this.colDR.FieldName = "DR";
            this.colDR.Name = "colDR";
            // 
            // colCR
            // 
            resources.ApplyResources(this.colCR, "colCR");
            this.colCR.FieldName = "CR";
            this.colCR.Name = "colCR";
            // 
            // colSupplyPurchase
            // 
            this.colSupplyPurchase.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colSupplyPurchase.AppearanceCell.BackColor")));
            this.colSupplyPurchase.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.ColumnEdit = this.repositoryItemLookUpEditSupplyPurchase;
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // repositoryItemLookUpEditSupplyPurchase
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditSupplyPurchase, "repositoryItemLookUpEditSupplyPurchase");
            this.repositoryItemLookUpEditSupplyPurchase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSupplyPurchase.Buttons"))))});
            this.repositoryItemLookUpEditSupplyPurchase.Name = "repositoryItemLookUpEditSupplyPurchase";
            // 
            // colTaxType
            // 
            this.colTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxType.AppearanceCell.BackColor")));
            this.colTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // repositoryItemLookUpEditTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            // 
            // colTaxRate
            // 
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colTaxPermitNo
            // 
            this.colTaxPermitNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxPermitNo.AppearanceCell.BackColor")));
            this.colTaxPermitNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTaxableDR
            // 
            this.colTaxableDR.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxableDR.AppearanceCell.BackColor")));
            this.colTaxableDR.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxableDR, "colTaxableDR");
            this.colTaxableDR.FieldName = "TaxableDR";
            this.colTaxableDR.Name = "colTaxableDR";
            // 
            // colTaxableCR
            // 
            this.colTaxableCR.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxableCR.AppearanceCell.BackColor")));
            this.colTaxableCR.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxableCR, "colTaxableCR");
            this.colTaxableCR.FieldName = "TaxableCR";
            this.colTaxableCR.Name = "colTaxableCR";
            // 
            // colTaxDR
            // 
            this.colTaxDR.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxDR.AppearanceCell.BackColor")));
            this.colTaxDR.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxDR, "colTaxDR");
            this.colTaxDR.FieldName = "TaxDR";
            this.colTaxDR.Name = "colTaxDR";
            this.colTaxDR.OptionsColumn.AllowEdit = false;
            // 
            // colTaxCR
            // 
            this.colTaxCR.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxCR.AppearanceCell.BackColor")));
            this.colTaxCR.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxCR, "colTaxCR");
            this.colTaxCR.FieldName = "TaxCR";
            this.colTaxCR.Name = "colTaxCR";
            this.colTaxCR.OptionsColumn.AllowEdit = false;
            // 
            // colTaxAdjustment
            // 
            this.colTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxAdjustment.AppearanceCell.BackColor")));
            this.colTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colLocalTaxAdjustment
            // 
            this.colLocalTaxAdjustment.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLocalTaxAdjustment.AppearanceCell.BackColor")));
            this.colLocalTaxAdjustment.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLocalTaxAdjustment, "colLocalTaxAdjustment");
            this.colLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colLocalTaxAdjustment.Name = "colLocalTaxAdjustment";
            // 
            // colTotalDR
            // 
            resources.ApplyResources(this.colTotalDR, "colTotalDR");
            this.colTotalDR.FieldName = "TotalDR";
            this.colTotalDR.Name = "colTotalDR";
            this.colTotalDR.OptionsColumn.AllowEdit = false;
            this.colTotalDR.OptionsColumn.ReadOnly = true;
            // 
            // colTotalCR
            // 
            resources.ApplyResources(this.colTotalCR, "colTotalCR");
            this.colTotalCR.FieldName = "TotalCR";
            this.colTotalCR.Name = "colTotalCR";
            this.colTotalCR.OptionsColumn.AllowEdit = false;
            this.colTotalCR.OptionsColumn.ReadOnly = true;
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // repositoryItemLookUpEditSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
            this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";
            // 
            // colTaxExportCountry
            // 
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colTariffCode
            // 
            resources.ApplyResources(this.colTariffCode, "colTariffCode");
            this.colTariffCode.ColumnEdit = this.repositoryItemLookUpEditTariffCode;
            this.colTariffCode.FieldName = "TariffCode";
            this.colTariffCode.Name = "colTariffCode";
            // 
            // colTaxDetail
            // 
            resources.ApplyResources(this.colTaxDetail, "colTaxDetail");
            this.colTaxDetail.ColumnEdit = this.repositoryItemButtonEditTaxDetail;
            this.colTaxDetail.Name = "colTaxDetail";
            // 
            // repositoryItemButtonEditTaxDetail
            // 
            resources.ApplyResources(this.repositoryItemButtonEditTaxDetail, "repositoryItemButtonEditTaxDetail");
            this.repositoryItemButtonEditTaxDetail.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditTaxDetail.DisplayFormat.FormatString = "BLOB";
            this.repositoryItemButtonEditTaxDetail.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemButtonEditTaxDetail.Name = "repositoryItemButtonEditTaxDetail";
            this.repositoryItemButtonEditTaxDetail.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEditTaxDetail.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditTaxDetail_ButtonPressed);
            // 
            // colTaxBName
            // 
            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";
            // 
            // colTaxBRNo
            // 
            resources.ApplyResources(this.colTaxBRNo, "colTaxBRNo");
            this.colTaxBRNo.FieldName = "TaxBRNo";
            this.colTaxBRNo.Name = "colTaxBRNo";
            // 
            // colTaxRegisterNo
            // 
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            // 
            // colTaxRefNo
            // 
            resources.ApplyResources(this.colTaxRefNo, "colTaxRefNo");
            this.colTaxRefNo.FieldName = "TaxRefNo";
            this.colTaxRefNo.Name = "colTaxRefNo";
            // 
            // colTaxBillDate
            // 
            resources.ApplyResources(this.colTaxBillDate, "colTaxBillDate");
            this.colTaxBillDate.FieldName = "TaxBillDate";
            this.colTaxBillDate.Name = "colTaxBillDate";
            // 
            // colInclusiveTax
            // 
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEditInclusiveTax;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            // 
            // repositoryItemCheckEditInclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
            this.repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
            this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
            this.repositoryItemCheckEditInclusiveTax.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditInclusiveTax_CheckedChanged);
            // 
            // repositoryItemMRUEditDescription
            // 
            resources.ApplyResources(this.repositoryItemMRUEditDescription, "repositoryItemMRUEditDescription");
            this.repositoryItemMRUEditDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMRUEditDescription.Buttons"))))});
            this.repositoryItemMRUEditDescription.Name = "repositoryItemMRUEditDescription";
            this.repositoryItemMRUEditDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemMRUEditDescription_KeyDown);
            // 
            // repositoryItemMRUEditBusinessName
            // 
            resources.ApplyResources(this.repositoryItemMRUEditBusinessName, "repositoryItemMRUEditBusinessName");
            this.repositoryItemMRUEditBusinessName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMRUEditBusinessName.Buttons"))))});
            this.repositoryItemMRUEditBusinessName.Name = "repositoryItemMRUEditBusinessName";
            // 
            // panelFooter
            // 
            this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter.Controls.Add(this.ckEdtInclusiveTax);
            this.panelFooter.Controls.Add(this.lblLocal);
            this.panelFooter.Controls.Add(this.panelTotalTax);
            this.panelFooter.Controls.Add(this.lblLocalNetTotal);
            this.panelFooter.Controls.Add(this.lblLocalTotal);
            this.panelFooter.Controls.Add(this.lblLocalDebit);
            this.panelFooter.Controls.Add(this.textEdtLocalTaxDR);
            this.panelFooter.Controls.Add(this.lblLocalCredit);
            this.panelFooter.Controls.Add(this.textEdtLocalTaxCR);
            this.panelFooter.Controls.Add(this.label12);
            this.panelFooter.Controls.Add(this.lblLocalTax);
            this.panelFooter.Controls.Add(this.label11);
            this.panelFooter.Controls.Add(this.textEdtTaxDR);
            this.panelFooter.Controls.Add(this.textEdtLocalNetTotalCR);
            this.panelFooter.Controls.Add(this.textEdtTaxCR);
            this.panelFooter.Controls.Add(this.lblTax);
            this.panelFooter.Controls.Add(this.textEdtLocalNetTotalDR);
            this.panelFooter.Controls.Add(this.textEdtNetTotalCR);
            this.panelFooter.Controls.Add(this.lblNetTotal);
            this.panelFooter.Controls.Add(this.textEdtNetTotalDR);
            this.panelFooter.Controls.Add(this.textEdtLocalTotalCR);
            this.panelFooter.Controls.Add(this.textEdtLocalTotalDR);
            this.panelFooter.Controls.Add(this.textEdtTotalCR);
            this.panelFooter.Controls.Add(this.lblTotal);
            this.panelFooter.Controls.Add(this.textEdtTotalDR);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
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
            // lblLocal
            // 
            resources.ApplyResources(this.lblLocal, "lblLocal");
            this.lblLocal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocal.Name = "lblLocal";
            // 
            // panelTotalTax
            // 
            this.panelTotalTax.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelTotalTax.Appearance.BackColor")));
            this.panelTotalTax.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panelTotalTax.Appearance.BackColor2")));
            this.panelTotalTax.Appearance.Options.UseBackColor = true;
            this.panelTotalTax.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTotalTax.Controls.Add(this.textEdtLocalTaxableDR);
            this.panelTotalTax.Controls.Add(this.textEdtLocalTaxableCR);
            this.panelTotalTax.Controls.Add(this.lblLocalTaxable);
            this.panelTotalTax.Controls.Add(this.textEdtTaxableDR);
            this.panelTotalTax.Controls.Add(this.textEdtTaxableCR);
            this.panelTotalTax.Controls.Add(this.lblTaxable);
            resources.ApplyResources(this.panelTotalTax, "panelTotalTax");
            this.panelTotalTax.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTotalTax.LookAndFeel.UseWindowsXPTheme = true;
            this.panelTotalTax.Name = "panelTotalTax";
            // 
            // textEdtLocalTaxableDR
            // 
            resources.ApplyResources(this.textEdtLocalTaxableDR, "textEdtLocalTaxableDR");
            this.textEdtLocalTaxableDR.Name = "textEdtLocalTaxableDR";
            this.textEdtLocalTaxableDR.Properties.AllowFocused = false;
            this.textEdtLocalTaxableDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxableDR.Properties.Appearance.BackColor")));
            this.textEdtLocalTaxableDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTaxableDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxableDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTaxableDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTaxableDR.Properties.ReadOnly = true;
            this.textEdtLocalTaxableDR.TabStop = false;
            // 
            // textEdtLocalTaxableCR
            // 
            resources.ApplyResources(this.textEdtLocalTaxableCR, "textEdtLocalTaxableCR");
            this.textEdtLocalTaxableCR.Name = "textEdtLocalTaxableCR";
            this.textEdtLocalTaxableCR.Properties.AllowFocused = false;
            this.textEdtLocalTaxableCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxableCR.Properties.Appearance.BackColor")));
            this.textEdtLocalTaxableCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTaxableCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxableCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTaxableCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTaxableCR.Properties.ReadOnly = true;
            this.textEdtLocalTaxableCR.TabStop = false;
            // 
            // lblLocalTaxable
            // 
            resources.ApplyResources(this.lblLocalTaxable, "lblLocalTaxable");
            this.lblLocalTaxable.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalTaxable.Name = "lblLocalTaxable";
            // 
            // textEdtTaxableDR
            // 
            resources.ApplyResources(this.textEdtTaxableDR, "textEdtTaxableDR");
            this.textEdtTaxableDR.Name = "textEdtTaxableDR";
            this.textEdtTaxableDR.Properties.AllowFocused = false;
            this.textEdtTaxableDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxableDR.Properties.Appearance.BackColor")));
            this.textEdtTaxableDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTaxableDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxableDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTaxableDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTaxableDR.Properties.ReadOnly = true;
            this.textEdtTaxableDR.TabStop = false;
            // 
            // textEdtTaxableCR
            // 
            resources.ApplyResources(this.textEdtTaxableCR, "textEdtTaxableCR");
            this.textEdtTaxableCR.Name = "textEdtTaxableCR";
            this.textEdtTaxableCR.Properties.AllowFocused = false;
            this.textEdtTaxableCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxableCR.Properties.Appearance.BackColor")));
            this.textEdtTaxableCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTaxableCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxableCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTaxableCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTaxableCR.Properties.ReadOnly = true;
            this.textEdtTaxableCR.TabStop = false;
            // 
            // lblTaxable
            // 
            resources.ApplyResources(this.lblTaxable, "lblTaxable");
            this.lblTaxable.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxable.Name = "lblTaxable";
            // 
            // lblLocalNetTotal
            // 
            resources.ApplyResources(this.lblLocalNetTotal, "lblLocalNetTotal");
            this.lblLocalNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalNetTotal.Name = "lblLocalNetTotal";
            // 
            // lblLocalTotal
            // 
            resources.ApplyResources(this.lblLocalTotal, "lblLocalTotal");
            this.lblLocalTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalTotal.Name = "lblLocalTotal";
            // 
            // lblLocalDebit
            // 
            resources.ApplyResources(this.lblLocalDebit, "lblLocalDebit");
            this.lblLocalDebit.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalDebit.Name = "lblLocalDebit";
            // 
            // textEdtLocalTaxDR
            // 
            resources.ApplyResources(this.textEdtLocalTaxDR, "textEdtLocalTaxDR");
            this.textEdtLocalTaxDR.Name = "textEdtLocalTaxDR";
            this.textEdtLocalTaxDR.Properties.AllowFocused = false;
            this.textEdtLocalTaxDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxDR.Properties.Appearance.BackColor")));
            this.textEdtLocalTaxDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTaxDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTaxDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTaxDR.Properties.ReadOnly = true;
            this.textEdtLocalTaxDR.TabStop = false;
            // 
            // lblLocalCredit
            // 
            resources.ApplyResources(this.lblLocalCredit, "lblLocalCredit");
            this.lblLocalCredit.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalCredit.Name = "lblLocalCredit";
            // 
            // textEdtLocalTaxCR
            // 
            resources.ApplyResources(this.textEdtLocalTaxCR, "textEdtLocalTaxCR");
            this.textEdtLocalTaxCR.Name = "textEdtLocalTaxCR";
            this.textEdtLocalTaxCR.Properties.AllowFocused = false;
            this.textEdtLocalTaxCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxCR.Properties.Appearance.BackColor")));
            this.textEdtLocalTaxCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTaxCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTaxCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTaxCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTaxCR.Properties.ReadOnly = true;
            this.textEdtLocalTaxCR.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Name = "label12";
            // 
            // lblLocalTax
            // 
            resources.ApplyResources(this.lblLocalTax, "lblLocalTax");
            this.lblLocalTax.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalTax.Name = "lblLocalTax";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // textEdtTaxDR
            // 
            resources.ApplyResources(this.textEdtTaxDR, "textEdtTaxDR");
            this.textEdtTaxDR.Name = "textEdtTaxDR";
            this.textEdtTaxDR.Properties.AllowFocused = false;
            this.textEdtTaxDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxDR.Properties.Appearance.BackColor")));
            this.textEdtTaxDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTaxDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTaxDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTaxDR.Properties.ReadOnly = true;
            this.textEdtTaxDR.TabStop = false;
            // 
            // textEdtLocalNetTotalCR
            // 
            resources.ApplyResources(this.textEdtLocalNetTotalCR, "textEdtLocalNetTotalCR");
            this.textEdtLocalNetTotalCR.Name = "textEdtLocalNetTotalCR";
            this.textEdtLocalNetTotalCR.Properties.AllowFocused = false;
            this.textEdtLocalNetTotalCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalCR.Properties.Appearance.BackColor")));
            this.textEdtLocalNetTotalCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalNetTotalCR.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdtLocalNetTotalCR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalCR.Properties.AppearanceDisabled.ForeColor")));
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdtLocalNetTotalCR.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalNetTotalCR.Properties.ReadOnly = true;
            this.textEdtLocalNetTotalCR.TabStop = false;
            // 
            // textEdtTaxCR
            // 
            resources.ApplyResources(this.textEdtTaxCR, "textEdtTaxCR");
            this.textEdtTaxCR.Name = "textEdtTaxCR";
            this.textEdtTaxCR.Properties.AllowFocused = false;
            this.textEdtTaxCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxCR.Properties.Appearance.BackColor")));
            this.textEdtTaxCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTaxCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTaxCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTaxCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTaxCR.Properties.ReadOnly = true;
            this.textEdtTaxCR.TabStop = false;
            // 
            // lblTax
            // 
            resources.ApplyResources(this.lblTax, "lblTax");
            this.lblTax.BackColor = System.Drawing.Color.Transparent;
            this.lblTax.Name = "lblTax";
            // 
            // textEdtLocalNetTotalDR
            // 
            resources.ApplyResources(this.textEdtLocalNetTotalDR, "textEdtLocalNetTotalDR");
            this.textEdtLocalNetTotalDR.Name = "textEdtLocalNetTotalDR";
            this.textEdtLocalNetTotalDR.Properties.AllowFocused = false;
            this.textEdtLocalNetTotalDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalDR.Properties.Appearance.BackColor")));
            this.textEdtLocalNetTotalDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalNetTotalDR.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdtLocalNetTotalDR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalNetTotalDR.Properties.AppearanceDisabled.ForeColor")));
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdtLocalNetTotalDR.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalNetTotalDR.Properties.ReadOnly = true;
            this.textEdtLocalNetTotalDR.TabStop = false;
            // 
            // textEdtNetTotalCR
            // 
            resources.ApplyResources(this.textEdtNetTotalCR, "textEdtNetTotalCR");
            this.textEdtNetTotalCR.Name = "textEdtNetTotalCR";
            this.textEdtNetTotalCR.Properties.AllowFocused = false;
            this.textEdtNetTotalCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtNetTotalCR.Properties.Appearance.BackColor")));
            this.textEdtNetTotalCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtNetTotalCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtNetTotalCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtNetTotalCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtNetTotalCR.Properties.ReadOnly = true;
            this.textEdtNetTotalCR.TabStop = false;
            // 
            // lblNetTotal
            // 
            resources.ApplyResources(this.lblNetTotal, "lblNetTotal");
            this.lblNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblNetTotal.Name = "lblNetTotal";
            // 
            // textEdtNetTotalDR
            // 
            resources.ApplyResources(this.textEdtNetTotalDR, "textEdtNetTotalDR");
            this.textEdtNetTotalDR.Name = "textEdtNetTotalDR";
            this.textEdtNetTotalDR.Properties.AllowFocused = false;
            this.textEdtNetTotalDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtNetTotalDR.Properties.Appearance.BackColor")));
            this.textEdtNetTotalDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtNetTotalDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtNetTotalDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtNetTotalDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtNetTotalDR.Properties.ReadOnly = true;
            this.textEdtNetTotalDR.TabStop = false;
            // 
            // textEdtLocalTotalCR
            // 
            resources.ApplyResources(this.textEdtLocalTotalCR, "textEdtLocalTotalCR");
            this.textEdtLocalTotalCR.Name = "textEdtLocalTotalCR";
            this.textEdtLocalTotalCR.Properties.AllowFocused = false;
            this.textEdtLocalTotalCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalCR.Properties.Appearance.BackColor")));
            this.textEdtLocalTotalCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTotalCR.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdtLocalTotalCR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalCR.Properties.AppearanceDisabled.ForeColor")));
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdtLocalTotalCR.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalTotalCR.Properties.ReadOnly = true;
            this.textEdtLocalTotalCR.TabStop = false;
            // 
            // textEdtLocalTotalDR
            // 
            resources.ApplyResources(this.textEdtLocalTotalDR, "textEdtLocalTotalDR");
            this.textEdtLocalTotalDR.Name = "textEdtLocalTotalDR";
            this.textEdtLocalTotalDR.Properties.AllowFocused = false;
            this.textEdtLocalTotalDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalDR.Properties.Appearance.BackColor")));
            this.textEdtLocalTotalDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtLocalTotalDR.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdtLocalTotalDR.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("textEdtLocalTotalDR.Properties.AppearanceDisabled.ForeColor")));
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.textEdtLocalTotalDR.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdtLocalTotalDR.Properties.ReadOnly = true;
            this.textEdtLocalTotalDR.TabStop = false;
            // 
            // textEdtTotalCR
            // 
            resources.ApplyResources(this.textEdtTotalCR, "textEdtTotalCR");
            this.textEdtTotalCR.Name = "textEdtTotalCR";
            this.textEdtTotalCR.Properties.AllowFocused = false;
            this.textEdtTotalCR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTotalCR.Properties.Appearance.BackColor")));
            this.textEdtTotalCR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTotalCR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTotalCR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTotalCR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTotalCR.Properties.ReadOnly = true;
            this.textEdtTotalCR.TabStop = false;
            // 
            // lblTotal
            // 
            resources.ApplyResources(this.lblTotal, "lblTotal");
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.Name = "lblTotal";
            // 
            // textEdtTotalDR
            // 
            resources.ApplyResources(this.textEdtTotalDR, "textEdtTotalDR");
            this.textEdtTotalDR.Name = "textEdtTotalDR";
            this.textEdtTotalDR.Properties.AllowFocused = false;
            this.textEdtTotalDR.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTotalDR.Properties.Appearance.BackColor")));
            this.textEdtTotalDR.Properties.Appearance.Options.UseBackColor = true;
            this.textEdtTotalDR.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("textEdtTotalDR.Properties.AppearanceDisabled.BackColor")));
            this.textEdtTotalDR.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.textEdtTotalDR.Properties.ReadOnly = true;
            this.textEdtTotalDR.TabStop = false;
            // 
            // panel5
            // 
            this.panel5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.ckEdtPostDetailDesc);
            this.panel5.Controls.Add(this.sbtnSelectAll);
            this.panel5.Controls.Add(this.sbtnRangeSet);
            this.panel5.Controls.Add(this.sbtnUndo);
            this.panel5.Controls.Add(this.sbtnAddDTL);
            this.panel5.Controls.Add(this.sbtnDeleteDTL);
            this.panel5.Controls.Add(this.sbtnDown);
            this.panel5.Controls.Add(this.sbtnUp);
            this.panel5.Controls.Add(this.sbtnInsertBefore);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // ckEdtPostDetailDesc
            // 
            resources.ApplyResources(this.ckEdtPostDetailDesc, "ckEdtPostDetailDesc");
            this.ckEdtPostDetailDesc.Name = "ckEdtPostDetailDesc";
            this.ckEdtPostDetailDesc.Properties.Caption = resources.GetString("ckEdtPostDetailDesc.Properties.Caption");
            this.ckEdtPostDetailDesc.Properties.ValueChecked = "T";
            this.ckEdtPostDetailDesc.Properties.ValueUnchecked = "F";
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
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
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barItemCopyWholeDocument,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barSubItem2,
            this.barItemCopyFrom,
            this.barItemCopyTo,
            this.barItemCopySelectedDetails,
            this.iUndoMaster,
            this.iEditMRU,
            this.barItemCopyAsTabDelimitedText,
            this.barBtnSaveInKIV,
            this.iEditGridDescriptionMRU,
            this.barSubItem3,
            this.barBtnViewPostingDetails,
            this.barBtnShowTaxSummary,
            this.iSetTaxDate,
            this.barSubItemRoundingMethod,
            this.barChkItmWholeDocument_Ver1,
            this.barChkItmWholeDocument_Ver2,
            this.barChkItmLineByLine_Ver1,
            this.iEditGridBusinessNameMRU,
            this.barChkItmWholeDocument_Ver3,
            this.barChkItmLineByLine_Ver2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 24;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAsTabDelimitedText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteItemDetailOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditMRU, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditGridDescriptionMRU),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditGridBusinessNameMRU),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetTaxDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRoundingMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV, true)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemCopyAsTabDelimitedText
            // 
            resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
            this.barItemCopyAsTabDelimitedText.Id = 10;
            this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
            this.barItemCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRU
            // 
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.Id = 9;
            this.iEditMRU.Name = "iEditMRU";
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            // 
            // iEditGridDescriptionMRU
            // 
            resources.ApplyResources(this.iEditGridDescriptionMRU, "iEditGridDescriptionMRU");
            this.iEditGridDescriptionMRU.Id = 12;
            this.iEditGridDescriptionMRU.Name = "iEditGridDescriptionMRU";
            this.iEditGridDescriptionMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditGridDescriptionMRU_ItemClick);
            // 
            // iEditGridBusinessNameMRU
            // 
            resources.ApplyResources(this.iEditGridBusinessNameMRU, "iEditGridBusinessNameMRU");
            this.iEditGridBusinessNameMRU.Id = 21;
            this.iEditGridBusinessNameMRU.Name = "iEditGridBusinessNameMRU";
            this.iEditGridBusinessNameMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditGridBusinessNameMRU_ItemClick);
            // 
            // iSetTaxDate
            // 
            resources.ApplyResources(this.iSetTaxDate, "iSetTaxDate");
            this.iSetTaxDate.Id = 16;
            this.iSetTaxDate.Name = "iSetTaxDate";
            this.iSetTaxDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetTaxDate_ItemClick);
            // 
            // barSubItemRoundingMethod
            // 
            resources.ApplyResources(this.barSubItemRoundingMethod, "barSubItemRoundingMethod");
            this.barSubItemRoundingMethod.Id = 17;
            this.barSubItemRoundingMethod.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver2)});
            this.barSubItemRoundingMethod.Name = "barSubItemRoundingMethod";
            this.barSubItemRoundingMethod.Popup += new System.EventHandler(this.barSubItemRoundingMethod_Popup);
            // 
            // barChkItmWholeDocument_Ver1
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver1, "barChkItmWholeDocument_Ver1");
            this.barChkItmWholeDocument_Ver1.Id = 18;
            this.barChkItmWholeDocument_Ver1.Name = "barChkItmWholeDocument_Ver1";
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver2
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver2, "barChkItmWholeDocument_Ver2");
            this.barChkItmWholeDocument_Ver2.Id = 19;
            this.barChkItmWholeDocument_Ver2.Name = "barChkItmWholeDocument_Ver2";
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver3
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver3, "barChkItmWholeDocument_Ver3");
            this.barChkItmWholeDocument_Ver3.Id = 22;
            this.barChkItmWholeDocument_Ver3.Name = "barChkItmWholeDocument_Ver3";
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver1
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver1, "barChkItmLineByLine_Ver1");
            this.barChkItmLineByLine_Ver1.Id = 20;
            this.barChkItmLineByLine_Ver1.Name = "barChkItmLineByLine_Ver1";
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver2
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver2, "barChkItmLineByLine_Ver2");
            this.barChkItmLineByLine_Ver2.Id = 23;
            this.barChkItmLineByLine_Ver2.Name = "barChkItmLineByLine_Ver2";
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barBtnSaveInKIV
            // 
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.Id = 11;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barItemCopyFrom
            // 
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            // 
            // barItemCopyTo
            // 
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            this.barItemCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 13;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewPostingDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnShowTaxSummary)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barBtnViewPostingDetails
            // 
            resources.ApplyResources(this.barBtnViewPostingDetails, "barBtnViewPostingDetails");
            this.barBtnViewPostingDetails.Id = 14;
            this.barBtnViewPostingDetails.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F11))));
            this.barBtnViewPostingDetails.Name = "barBtnViewPostingDetails";
            this.barBtnViewPostingDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewPostingDetails_ItemClick);
            // 
            // barBtnShowTaxSummary
            // 
            resources.ApplyResources(this.barBtnShowTaxSummary, "barBtnShowTaxSummary");
            this.barBtnShowTaxSummary.Id = 15;
            this.barBtnShowTaxSummary.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T))));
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // repositoryItemLookUpEditTariffCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTariffCode, "repositoryItemLookUpEditTariffCode");
            this.repositoryItemLookUpEditTariffCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTariffCode.Buttons"))))});
            this.repositoryItemLookUpEditTariffCode.Name = "repositoryItemLookUpEditTariffCode";
            // 
            // FormJournalEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormJournalEntry";
            this.Activated += new System.EventHandler(this.FormJournalEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormJournalEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormJournalEntry_Deactivate);
            this.Load += new System.EventHandler(this.FormJournalEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormJournalEntry_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormJournalEntry_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormJournalEntry_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrency)).EndInit();
            this.panelToTaxCurrency.ResumeLayout(false);
            this.panelToTaxCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtToTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditJournalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCurrency)).EndInit();
            this.panelCurrency.ResumeLayout(false);
            this.panelCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewJournalEntryDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSupplyPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditTaxDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMRUEditBusinessName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotalTax)).EndInit();
            this.panelTotalTax.ResumeLayout(false);
            this.panelTotalTax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxableDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxableCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxableDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxableCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTaxCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalNetTotalCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTaxCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalNetTotalDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtNetTotalCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtNetTotalDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTotalCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtLocalTotalDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTotalCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdtTotalDR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostDetailDesc.Properties)).EndInit();
            this.tabPageExternalLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTariffCode)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
