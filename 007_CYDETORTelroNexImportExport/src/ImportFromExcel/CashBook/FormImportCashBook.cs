/*
 * Lets a user paste tab-delimited cash book data from the clipboard, check it in a three-level
 * grid (master documents, detail lines, payment detail lines), correct it in place, and save it.
 * The constructor creates one ImportCashBook object, which every handler then shares, and it also
 * builds the lookup editors, number and date formats, and tax options. The Copy button passes the
 * two option combos to that object, imports the clipboard text, and binds the master table to the
 * grid. Each cell edit at any level re-validates the focused master document's detail and payment
 * rows and then refreshes the New, Update and Error totals. OK commits pending grid edits before
 * calling SaveDataSet.
 */
#region Using Directives
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.CashBook
{
    /// <summary>
    /// InitForm reads this attribute's WindowState and MergeMainMenu from any form type it launches
    /// that carries it.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportCashBook : XtraForm
    {
        #region Private Members

        /// <summary>
        /// Connection settings, set once in the constructor and handed to the import object, every
        /// lookup builder, the layout and format utilities, and every form launched from here.
        /// </summary>
        private DBSetting myDBSetting = null;

        /// <summary>
        /// Shared import state. It holds the master, detail and payment detail tables and the
        /// lookup tables that the draw handlers check. It is created in the constructor before any
        /// handler can run, so the null checks in the edit handlers only matter during
        /// construction.
        /// </summary>
        private ImportCashBook myImportCashBook;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        /// <summary>
        /// The project, department and tax type builders each fill two repository items: one for
        /// detail lines and one for the bank-charge columns of payment lines.
        /// </summary>
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private PaymentMethodLookupEditBuilder myPaymentMethodLookupEditBuilder;
        private CashBookEntryAccountLookupEditBuilder myCashBookEntryAccountLookupEditBuilder;
        /// <summary>
        /// Caption of the main window. InitForm appends it to a launched form's title when that
        /// form does not merge menus.
        /// </summary>
        private string myMainFormText = null;
        /// <summary>
        /// May be null. InitForm then gives the launched form its own window menu instead of
        /// merging.
        /// </summary>
        private DevExpress.XtraBars.BarManager myMainBarManager = null;
        #endregion Private Members

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        /// <summary>
        /// Its SelectedIndex, not its text, goes to the import object as DateTimeOption, so the
        /// item order in the resources is significant.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        /// <summary>
        /// Its Text goes to the import object as DuplicateDocNoAction. This happens both when the
        /// selection changes and again just before each import.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDuplicateDocNoAction;
        /// <summary>
        /// Read-only. After each successful import it shows the import object's Error text.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        /// <summary>
        /// Bound to the StatusDesc column of the master table, so it follows the grid's current
        /// master row.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// Backs the IsRCHQ payment column. It stores "T" and "F" strings and shows null as
        /// unchecked.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        /// <summary>
        /// SummaryTotal casts this grid's DataSource to DataTable, so only a DataTable, as
        /// ProcessClipboard assigns, may be bound here.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPaymentDetail;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Supplies the clipboard text that ProcessClipboard imports.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
        /// <summary>
        /// Shown only when the UseTaxType registry flag is set. Its state is read from the import
        /// object in the constructor and written back just before each save.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        /// <summary>
        /// lblNew, lblUpdate and lblError receive the formatted sums from SummaryTotal. The
        /// controls ending in 2 are not written by code here.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        /// <summary>
        /// Hidden by the constructor unless the resolved tax base currency is "MYR".
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, and then managed components must
            // not be touched.
            if (disposing)
            {
                if (components != null)
                {
                    // barManager1 was created with this container, so it is disposed here too.
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportCashBook));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPaymentMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditBankChargeProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditBankChargeDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gvPaymentDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.ucClipboardDataEncoding = new global::CYDETOR.TelroNex.ImportExport.UCClipboardDataEncoding();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError = new DevExpress.XtraEditors.TextEdit();
            this.lblError2 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate2 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNew2 = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelHeader1 = new global::CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPaymentDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colToAccountRate,
            this.colDeptNo,
            this.colProjNo,
            this.colTaxType,
            this.colDetailDescription,
            this.colFurtherDescription,
            this.colSalesAgent,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxBName,
            this.colTaxRefNo,
            this.colTaxBillDate,
            this.colTaxPermitNo,
            this.colTaxExportCountry,
            this.colAmount,
            this.colTaxableAmount,
            this.colTaxAdjustment,
            this.colTax,
            this.colRCHQAmount});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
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
            // 
            // colToAccountRate
            // 
            resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
            this.colToAccountRate.FieldName = "ToAccountRate";
            this.colToAccountRate.Name = "colToAccountRate";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEditDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
            this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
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
            // colTaxType
            // 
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
            // colDetailDescription
            // 
            resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
            this.colDetailDescription.FieldName = "DetailDescription";
            this.colDetailDescription.Name = "colDetailDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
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
            // colTaxBName
            // 
            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";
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
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTaxExportCountry
            // 
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colTaxableAmount
            // 
            resources.ApplyResources(this.colTaxableAmount, "colTaxableAmount");
            this.colTaxableAmount.FieldName = "TaxableAmt";
            this.colTaxableAmount.Name = "colTaxableAmount";
            // 
            // colTaxAdjustment
            // 
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colRCHQAmount
            // 
            resources.ApplyResources(this.colRCHQAmount, "colRCHQAmount");
            this.colRCHQAmount.FieldName = "RCHQAmount";
            this.colRCHQAmount.Name = "colRCHQAmount";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode2.LevelTemplate = this.gvPaymentDetail;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditCurrencyCode,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditPaymentMethod,
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemLookUpEditBankChargeTaxType,
            this.repositoryItemLookUpEditBankChargeProjNo,
            this.repositoryItemLookUpEditBankChargeDeptNo});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvPaymentDetail,
            this.gvDetail});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colSuccessed,
            this.colDocNo,
            this.colDocDate,
            this.colTaxDate,
            this.colDocType,
            this.colDealWith,
            this.colDescription,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colInclusiveTax,
            this.colNote,
            this.colRowNo,
            this.colTotalAmount,
            this.colDocNo2});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
            this.gvMaster.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvMaster_CellValueChanged);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrencyCode;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
            this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons"))))});
            this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colToTaxCurrencyRate
            // 
            resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
            this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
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
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            // 
            // colTotalAmount
            // 
            resources.ApplyResources(this.colTotalAmount, "colTotalAmount");
            this.colTotalAmount.FieldName = "TotalAmount";
            this.colTotalAmount.Name = "colTotalAmount";
            this.colTotalAmount.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // repositoryItemLookUpEditPaymentMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPaymentMethod, "repositoryItemLookUpEditPaymentMethod");
            this.repositoryItemLookUpEditPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPaymentMethod.Buttons"))))});
            this.repositoryItemLookUpEditPaymentMethod.Name = "repositoryItemLookUpEditPaymentMethod";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo, "repositoryItemLookUpEditBankChargeProjNo");
            this.repositoryItemLookUpEditBankChargeProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo.Name = "repositoryItemLookUpEditBankChargeProjNo";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo, "repositoryItemLookUpEditBankChargeDeptNo");
            this.repositoryItemLookUpEditBankChargeDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo.Name = "repositoryItemLookUpEditBankChargeDeptNo";
            // 
            // gvPaymentDetail
            // 
            this.gvPaymentDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentMethod,
            this.colChequeNo,
            this.colPaymentAmount,
            this.colBankCharge,
            this.colToBankRate,
            this.colBankChargeTaxType,
            this.colBankChargeTaxRefNo,
            this.colBankChargeProjNo,
            this.colBankChargeDeptNo,
            this.colPaymentBy,
            this.colFloatDay,
            this.colIsRCHQ,
            this.colRCHQDate});
            this.gvPaymentDetail.GridControl = this.gctrReport;
            this.gvPaymentDetail.Name = "gvPaymentDetail";
            this.gvPaymentDetail.OptionsView.ShowGroupPanel = false;
            this.gvPaymentDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvPaymentDetail_CustomDrawCell);
            this.gvPaymentDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvPaymentDetail_CellValueChanged);
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.ColumnEdit = this.repositoryItemLookUpEditPaymentMethod;
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colPaymentAmount
            // 
            resources.ApplyResources(this.colPaymentAmount, "colPaymentAmount");
            this.colPaymentAmount.FieldName = "PaymentAmt";
            this.colPaymentAmount.Name = "colPaymentAmount";
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            // 
            // colToBankRate
            // 
            resources.ApplyResources(this.colToBankRate, "colToBankRate");
            this.colToBankRate.FieldName = "ToBankRate";
            this.colToBankRate.Name = "colToBankRate";
            // 
            // colBankChargeTaxType
            // 
            resources.ApplyResources(this.colBankChargeTaxType, "colBankChargeTaxType");
            this.colBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            this.colBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType.Name = "colBankChargeTaxType";
            // 
            // colBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.colBankChargeTaxRefNo, "colBankChargeTaxRefNo");
            this.colBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.colBankChargeTaxRefNo.Name = "colBankChargeTaxRefNo";
            // 
            // colBankChargeProjNo
            // 
            resources.ApplyResources(this.colBankChargeProjNo, "colBankChargeProjNo");
            this.colBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo;
            this.colBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.colBankChargeProjNo.Name = "colBankChargeProjNo";
            // 
            // colBankChargeDeptNo
            // 
            resources.ApplyResources(this.colBankChargeDeptNo, "colBankChargeDeptNo");
            this.colBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo;
            this.colBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.colBankChargeDeptNo.Name = "colBankChargeDeptNo";
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            // 
            // colFloatDay
            // 
            resources.ApplyResources(this.colFloatDay, "colFloatDay");
            this.colFloatDay.FieldName = "FloatDay";
            this.colFloatDay.Name = "colFloatDay";
            // 
            // colIsRCHQ
            // 
            resources.ApplyResources(this.colIsRCHQ, "colIsRCHQ");
            this.colIsRCHQ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsRCHQ.FieldName = "IsRCHQ";
            this.colIsRCHQ.Name = "colIsRCHQ";
            // 
            // colRCHQDate
            // 
            resources.ApplyResources(this.colRCHQDate, "colRCHQDate");
            this.colRCHQDate.FieldName = "RCHQDate";
            this.colRCHQDate.Name = "colRCHQDate";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkedtAllowByPassTaxTransSeverity
            // 
            resources.ApplyResources(this.chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
            this.chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseFont = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseForeColor = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            // 
            // cbDuplicateDocNoAction
            // 
            resources.ApplyResources(this.cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
            this.cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
            this.cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons"))))});
            this.cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDuplicateDocNoAction.Properties.Items"),
            resources.GetString("cbDuplicateDocNoAction.Properties.Items1")});
            this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDuplicateDocNoAction.SelectedIndexChanged += new System.EventHandler(this.cbDuplicateDocNoAction_SelectedIndexChanged);
            // 
            // cbDateTime
            // 
            resources.ApplyResources(this.cbDateTime, "cbDateTime");
            this.cbDateTime.Name = "cbDateTime";
            this.cbDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDateTime.Properties.Buttons"))))});
            this.cbDateTime.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDateTime.Properties.Items"),
            resources.GetString("cbDateTime.Properties.Items1"),
            resources.GetString("cbDateTime.Properties.Items2"),
            resources.GetString("cbDateTime.Properties.Items3"),
            resources.GetString("cbDateTime.Properties.Items4"),
            resources.GetString("cbDateTime.Properties.Items5")});
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panel1);
            this.panelControl2.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.lblError2);
            this.panel1.Controls.Add(this.lblUpdate);
            this.panel1.Controls.Add(this.lblUpdate2);
            this.panel1.Controls.Add(this.lblNew);
            this.panel1.Controls.Add(this.lblNew2);
            this.panel1.Controls.Add(this.label7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            this.lblError.Properties.AllowFocused = false;
            this.lblError.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.BorderColor")));
            this.lblError.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.ForeColor")));
            this.lblError.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblError2
            // 
            resources.ApplyResources(this.lblError2, "lblError2");
            this.lblError2.Name = "lblError2";
            this.lblError2.Properties.AllowFocused = false;
            this.lblError2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.Appearance.BackColor")));
            this.lblError2.Properties.Appearance.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.BackColor")));
            this.lblError2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.ForeColor")));
            this.lblError2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblError2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblUpdate
            // 
            resources.ApplyResources(this.lblUpdate, "lblUpdate");
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Properties.AllowFocused = false;
            this.lblUpdate.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.BorderColor")));
            this.lblUpdate.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUpdate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblUpdate2
            // 
            resources.ApplyResources(this.lblUpdate2, "lblUpdate2");
            this.lblUpdate2.Name = "lblUpdate2";
            this.lblUpdate2.Properties.AllowFocused = false;
            this.lblUpdate2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.Appearance.BackColor")));
            this.lblUpdate2.Properties.Appearance.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.BackColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdate2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AllowFocused = false;
            this.lblNew.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.BorderColor")));
            this.lblNew.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblNew2
            // 
            resources.ApplyResources(this.lblNew2, "lblNew2");
            this.lblNew2.Name = "lblNew2";
            this.lblNew2.Properties.AllowFocused = false;
            this.lblNew2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.Appearance.BackColor")));
            this.lblNew2.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.BackColor")));
            this.lblNew2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblNew2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.xtraTabControl1);
            this.panelControl5.Name = "panelControl5";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // memoedtStatusDesc
            // 
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label6);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // FormImportCashBook
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportCashBook";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPaymentDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Constructors and Destructor

        public FormImportCashBook(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            // Must run before anything below, because every later step touches designer-created
            // controls or repository items.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;

            myImportCashBook = ImportCashBook.Create(myDBSetting);
            // One instance per grid view, all keyed by this form's Name. The instances are not
            // kept in fields.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvPaymentDetail);

            // Builds the lookup editors first, then registers the field formats through
            // InitializeFormControl.
            InitLookupEdit();
            InitializeFormControl();

            DBRegistry lvDB = DBRegistry.Create(myDBSetting);

            bool useTaxType = lvDB.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            // Without the tax type feature the bypass option is hidden, but its value is still
            // copied to the import object on save.
            this.chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;

            this.chkedtAllowByPassTaxTransSeverity.Checked = myImportCashBook.AllowByPassTaxTransSeverity;

            // Hide the Tax Date column when the tax base currency is not MYR
            GeneralSetting aSetting = GeneralSetting.GetOrCreate(myDBSetting);
            // A non-empty registry value takes precedence over the local currency. For example,
            // registry "SGD" with local "MYR" hides the column, while registry "" with local "MYR"
            // keeps it visible.
            string serverTaxCurrencyCode = lvDB.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (serverTaxCurrencyCode.Length == 0)
            {
                serverTaxCurrencyCode = aSetting.LocalCurrencyCode;
            }
            if (serverTaxCurrencyCode != "MYR")
            {
                this.colTaxDate.Visible = false;
            }

            // Runs last and on the master view only, with the key "CB".
            new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gvMaster, "CB");

        }

        /// <summary>
        /// Binds each lookup repository item to data read through myDBSetting. The grid columns
        /// show these editors for AccNo, CurrencyCode, ProjNo, DeptNo, TaxType, SalesAgent,
        /// PaymentMethod and the bank-charge fields.
        /// </summary>
        private void InitLookupEdit()
        {
            this.myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            this.myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrencyCode, myDBSetting);

            this.myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            this.myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);
            this.myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeProjNo, myDBSetting);

            this.myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            this.myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);
            this.myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);

            this.myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            this.myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);
            this.myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);

            this.mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            this.mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);

            this.myPaymentMethodLookupEditBuilder = new PaymentMethodLookupEditBuilder();
            this.myPaymentMethodLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPaymentMethod, myDBSetting);

            this.myCashBookEntryAccountLookupEditBuilder = new CashBookEntryAccountLookupEditBuilder();
            this.myCashBookEntryAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

        }

        /// <summary>
        /// Maps grid field names to format kinds and then applies them to every control on the
        /// form. Names must match the columns' FieldName values exactly, such as "TaxableAmt" and
        /// "PaymentAmt", not the column names. Fields not listed, such as Tax and TaxAdjustment,
        /// are not registered here.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxDate", "Date");
            formControlUtil.AddField("RCHQDate", "Date");

            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToAccountRate", "CurrencyRate");
            formControlUtil.AddField("ToBankRate", "CurrencyRate");

            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("TaxableAmt", "Currency");

            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("BankCharge", "Currency");

            formControlUtil.AddField("RCHQAmount", "Currency");
            formControlUtil.AddField("TotalAmount", "Currency");

            formControlUtil.AddField("TaxBillDate", "Date");

            formControlUtil.InitControls(this);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Shows a wait cursor for the whole import and restores the previous cursor in the finally
        /// block, even on failure.
        /// </summary>
        private void sbtnCopy_Click(object sender, System.EventArgs e)
        {
            Cursor lvCurrCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ProcessClipboard();
            }
            finally
            {
                Cursor.Current = lvCurrCursor;

                // Expands every master row so the detail and payment levels show at once. This
                // also runs if ProcessClipboard throws something other than a clipboard error,
                // which then propagates after the finally block.
                for (int i = 0; i < this.gvMaster.RowCount; i++)
                {
                    this.gvMaster.ExpandMasterRow(i);
                }
            }
        }

        /// <summary>
        /// On success it replaces the grid's data, rebinds the status memo, shows the import errors
        /// and recomputes the totals. On failure it shows a message and leaves the grid as it was.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string lvClipboardText = this.ucClipboardDataEncoding.GetClipboardText();
                // Empty clipboard text skips the import and shows the ClipboardIsNothing message.
                if (lvClipboardText.Length > 0)
                {
                    // Options are copied at import time. With nothing selected, SelectedIndex is
                    // -1 and is passed on as is.
                    myImportCashBook.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportCashBook.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
                    // A false result shows the InvalidDocNo message. The earlier grid contents and
                    // bindings stay in place.
                    if (myImportCashBook.ImportFromTabDelimitedText(lvClipboardText))
                    {
                        // Commits any open edit in the main view before its data source is
                        // replaced.
                        gctrReport.MainView.UpdateCurrentRow();

                        gctrReport.DataSource = myImportCashBook.ImportCashBookMasterTable;
                        gctrReport.ForceInitialize();
                        // Detail views attach by relation name, so these names must match the
                        // relations in the import object's dataset.
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        gctrReport.LevelTree.Nodes.Add("MasterPaymentDetailRelation", this.gvPaymentDetail);

                        // Cleared first because each import rebinds the memo. A second binding to
                        // "EditValue" on the same control would throw.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportCashBook.ImportCashBookMasterTable, "StatusDesc");
                        memoEditCriteria.EditValue = myImportCashBook.Error;

                        // Totals are recomputed from the newly bound master table.
                        SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                        return;
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }

            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // Clipboard access failures surface as ExternalException. Other exceptions are not
                // caught here.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            // On success the form stays open and the totals are refreshed. A false result from
            // SaveDataSet shows nothing here, and a DataAccessException is shown as an error.
            Cursor lvCurrCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits edits still open in any of the three views, so the save sees the latest
                // cell values.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvPaymentDetail);

                // Copied on every save, so unticking the box after an earlier save takes effect
                // for the next one.
                myImportCashBook.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;
                if (myImportCashBook.SaveDataSet())
                {
                    // Keeps the form open after a successful save so the updated statuses stay
                    // visible.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    // Statuses may change on save, so the New, Update and Error sums are
                    // recomputed.
                    this.SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = lvCurrCursor;
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Re-validates the whole focused master document, not only the edited cell, and then
        /// refreshes the totals.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportCashBook != null)
            {
                // Uses the focused row rather than e.RowHandle. With no focused data row, nothing
                // is re-validated.
                DataRow aDataRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aDataRow == null)
                {
                    return;
                }

                string ErrorText = "";
                // Error text from every payment row of the document is concatenated in table
                // order. For example, two payment rows returning "A" and "B" give "AB".
                DataRow[] PaymentDetailRows = myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                foreach (DataRow PaymentDetailRow in PaymentDetailRows)
                {
                    // The concatenated payment text is then passed to every detail row of the same
                    // document.
                    ErrorText += myImportCashBook.UpdateDataSetOnPaymentDetail(PaymentDetailRow);
                }

                DataRow[] aDataRowsDetail = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                if (aDataRowsDetail.Length > 0)
                {
                    foreach (DataRow aDataRowDetail in aDataRowsDetail)
                    {
                        // With three detail rows, UpdateDataSet runs three times, each time with
                        // the same master row and ErrorText.
                        myImportCashBook.UpdateDataSet(aDataRow, aDataRowDetail, ErrorText, false);
                    }
                }
                else
                {
                    // A document without detail lines is still validated once, with a null detail
                    // row.
                    myImportCashBook.UpdateDataSet(aDataRow, null, ErrorText, false);
                }

                SummaryTotal();
            }
        }

        /// <summary>
        /// Fires from the detail view that raised the edit, so sender is used to read the edited
        /// row. The owning document still comes from gvMaster's focused row.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView aGridView = sender as GridView;
            if (aGridView == null)
            {
                return;
            }

            if (myImportCashBook != null)
            {
                DataRow aDataRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aDataRow == null)
                {
                    return;
                }

                string ErrorText = "";
                DataRow[] PaymentDetailRows = myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                foreach (DataRow PaymentDetailRow in PaymentDetailRows)
                {
                    ErrorText += myImportCashBook.UpdateDataSetOnPaymentDetail(PaymentDetailRow);
                }

                DataRow[] aDataRowsDetail = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                // Unlike the master handler, a document with no detail rows gets no UpdateDataSet
                // call here.
                foreach (DataRow aDataRowDetail in aDataRowsDetail)
                {
                    myImportCashBook.UpdateDataSet(aDataRow, aDataRowDetail, ErrorText, false);
                }

                // Only an Amount edit changes the master TotalAmount. Other detail edits leave it
                // as it was.
                if (e.Column.FieldName == "Amount")
                {
                    DataRow detailRow = aGridView.GetDataRow(e.RowHandle);
                    // The DocKey is read from the edited detail row, which belongs to the focused
                    // master document.
                    UpdateAmount(detailRow["DocKey"].ToString());
                }

                SummaryTotal();
            }
        }

        /// <summary>
        /// Same re-validation as the detail handler, but no payment edit changes TotalAmount.
        /// </summary>
        private void gvPaymentDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {

            if (!(sender is GridView))
            {
                return;
            }

            if (myImportCashBook != null)
            {
                DataRow aDataRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aDataRow == null)
                {
                    return;
                }

                string ErrorText = "";
                DataRow[] PaymentDetailRows = myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                foreach (DataRow PaymentDetailRow in PaymentDetailRows)
                {
                    ErrorText += myImportCashBook.UpdateDataSetOnPaymentDetail(PaymentDetailRow);
                }

                DataRow[] aDataRowsDetail = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + aDataRow["DocKey"].ToString() + "'");
                foreach (DataRow aDataRowDetail in aDataRowsDetail)
                {
                    myImportCashBook.UpdateDataSet(aDataRow, aDataRowDetail, ErrorText, false);
                }

                SummaryTotal();
            }
        }

        /// <summary>
        /// When the currency code is not a key of CurrencyTable, the raw imported text is shown
        /// instead of the lookup editor's display text, so unknown codes stay visible.
        /// Rows.Contains searches by primary key, so CurrencyTable must have one.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow aDataRow = gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "CurrencyCode")
            {
                if (!myImportCashBook.CurrencyTable.Rows.Contains(aDataRow["CurrencyCode"]))
                {
                    e.DisplayText = aDataRow["CurrencyCode"].ToString();
                }
            }
        }

        /// <summary>
        /// Same raw-value display as the master view, applied to the AccNo, ProjNo, DeptNo, TaxType
        /// and SalesAgent columns against their lookup tables. Other columns draw normally.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // The row is read from the sending view, which is the expanded detail view being
            // drawn, not gvDetail itself.
            DataRow aDataRow = (sender as GridView).GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "AccNo")
            {
                if (!myImportCashBook.AccountTable.Rows.Contains(aDataRow["AccNo"]))
                {
                    e.DisplayText = aDataRow["AccNo"].ToString();
                }
            }
            else if (e.Column.FieldName == "ProjNo")
            {
                if (!myImportCashBook.ProjectTable.Rows.Contains(aDataRow["ProjNo"]))
                {
                    e.DisplayText = aDataRow["ProjNo"].ToString();
                }
            }
            else if (e.Column.FieldName == "DeptNo")
            {
                if (!myImportCashBook.DepartmentTable.Rows.Contains(aDataRow["DeptNo"]))
                {
                    e.DisplayText = aDataRow["DeptNo"].ToString();
                }
            }
            else if (e.Column.FieldName == "TaxType")
            {
                if (!myImportCashBook.TaxTypeTable.Rows.Contains(aDataRow["TaxType"]))
                {
                    e.DisplayText = aDataRow["TaxType"].ToString();
                }
            }
            else if (e.Column.FieldName == "SalesAgent")
            {
                if (!myImportCashBook.SalesAgentTable.Rows.Contains(aDataRow["SalesAgent"]))
                {
                    e.DisplayText = aDataRow["SalesAgent"].ToString();
                }
            }
        }

        /// <summary>
        /// Shows an unknown PaymentMethod code as raw text when it is not a key of
        /// PaymentMethodTable.
        /// </summary>
        private void gvPaymentDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow aDataRow = (sender as GridView).GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "PaymentMethod")
            {
                if (!myImportCashBook.PaymentMethodTable.Rows.Contains(aDataRow["PaymentMethod"]))
                {
                    e.DisplayText = aDataRow["PaymentMethod"].ToString();
                }
            }
        }

        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the import object's option in step with the combo. ProcessClipboard copies it
            // again before each import.
            myImportCashBook.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Colours only the Status cell. It compares the cell text with the localized New, Update
        /// and Error codes: green, yellow and red respectively, and white for any other value.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView aGridView = (GridView)sender;

                object aCellValue = aGridView.GetRowCellValue(e.RowHandle, aGridView.Columns["Status"]);

                Color aColor = Color.White;

                if (aCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    aColor = Color.Green;
                }
                else if (aCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    aColor = Color.Yellow;
                }
                else if (aCellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    aColor = Color.Red;
                }

                e.Appearance.BackColor = aColor;
                // The foreground is derived from the background so the text stays readable on
                // every colour.
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }
        #endregion

        /// <summary>
        /// Sums TotalAmount by the localized Status codes New, Update and Error and shows each sum
        /// with two decimals in invariant culture. For example, New rows of 120.5 and 30 show as
        /// "150.50". Rows with any other status are left out of all three totals.
        /// </summary>
        private void SummaryTotal()
        {
            decimal lvNew = 0;
            decimal lvUpdate = 0;
            decimal lvError = 0;

            // Reads the master table that ProcessClipboard bound to the grid.
            DataTable aDataTable = (DataTable)this.gctrReport.DataSource;

            // Doubling apostrophes keeps the filter valid if a localized code contains one. For
            // example, a code Don't becomes 'Don''t'.
            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                // TotalAmount is converted with CYDETOR.Data.Convert, so values of whatever type
                // the column stores are summed as decimals.
                lvNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                lvUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                lvError += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            this.lblNew.Text = lvNew.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            this.lblUpdate.Text = lvUpdate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            this.lblError.Text = lvError.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the sum of Amount over all detail rows of docKey into TotalAmount of each master
        /// row with that key. Detail amounts 100 and 25.5 give 125.5. With no detail rows,
        /// TotalAmount becomes 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] masterRows = myImportCashBook.ImportCashBookMasterTable.Select("DocKey = '" + docKey + "'");
            // Selected once, outside the loop, and reused for every matching master row.
            DataRow[] detailRows = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow masterRow in masterRows)
            {
                decimal total = 0;

                foreach (DataRow detailRow in detailRows)
                {
                    total += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                }

                masterRow["TotalAmount"] = total;
            }
        }

        #region Form Launching
        /// <summary>
        /// Callback given to ThreadForm for each launched form. It decides window state and menu
        /// handling. The default is Maximized unless the form's SingleInstanceThreadForm attribute
        /// says otherwise.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState aFormWindowsState = FormWindowState.Maximized;

            if (this.myMainBarManager != null)
            {
                System.Type aFormType = form.GetType();
                object[] attributes = aFormType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                // Forms with the attribute, or implementing IAppForm, merge menus. For IAppForm
                // forms without the attribute, mergeMainMenu stays true and the state stays
                // Maximized.
                if (attributes.Length > 0 || (aFormType.GetInterface("IAppForm") != null))
                {
                    // Form use 'SingleInstanceThreadForm' custom defined attribute meaning it need to use base form
                    bool mergeMainMenu = true;

                    if (attributes.Length > 0)
                    {
                        // Only the first attribute is read. Inherited attributes are not
                        // considered because the inherit argument is false.
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute)attributes[0];
                        aFormWindowsState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }

                    if (mergeMainMenu)
                    {
                        // Merge the Window Menu with the main MDI form of the application
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, this.myMainFormText);
                    }
                }
                else
                {
                    // Add the Window Menu for the child form
                    XtraBarUtil.AddWindowMenu(form);

                    // Display the Window Title if separate thread mode
                    form.Text += " - " + this.myMainFormText;
                }
            }
            else
            {
                // Add the Window Menu for the child form
                XtraBarUtil.AddWindowMenu(form);

                // Display the Window Title if separate thread mode
                form.Text += " - " + this.myMainFormText;
            }
            // Applied on every path, including forms with no attribute, which open Maximized.
            form.WindowState = aFormWindowsState;
        }

        private void LaunchAppForm(string className)
        {
            // The type array must match the target constructor (DBSetting, string, BarManager).
            // The main form text and bar manager use their declared types, so either may be null
            // here.
            ThreadForm aDetailThreadForm = new ThreadForm(className,
                new Type[] { this.myDBSetting.GetType(), typeof(string), typeof(DevExpress.XtraBars.BarManager) },
                new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager },
                new ThreadForm.InitForm(this.InitForm));
            // Shows the form through ThreadForm, which calls InitForm on the launched form.
            aDetailThreadForm.Show();
        }
        #endregion

        /// <summary>
        /// Closes this form and opens the ImportFromExcel2 version of the cash book import with the
        /// same settings.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            // Passes the type by its assembly-qualified name, which LaunchAppForm hands to
            // ThreadForm as the class name. The fields still hold their values after Close, so
            // they are passed on unchanged.
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook.FormImportCashBook).AssemblyQualifiedName);
        }
    }
}
