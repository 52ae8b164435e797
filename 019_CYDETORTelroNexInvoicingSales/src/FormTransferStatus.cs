/*
 * Shows, in a dialog, how a sales document's lines and value have been carried into later
 * documents. The constructor lays out the controls, wraps the passed DataSet in a
 * SalesTransferToStatusSQL, and fills three grids from it: a master-detail grid of document lines
 * with their partial transfers, a grid of documents it was fully transferred to, and a
 * value-transfer grid used only for "SO". The setup calls must run in the constructor's order,
 * because SetModuleFeature hides columns and deletes group summaries that InitFormControls has
 * just added. The Load handler then rearranges the panels according to which of them the Init
 * methods hid.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraEditors.Controls;
using System;
using System.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Read-only status dialog: every data column is built with AllowEdit false, and the single
    /// button only closes the form with DialogResult.Cancel.
    /// </summary>
    public class FormTransferStatus : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the designer components and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelFullTransfer;
        private DevExpress.XtraEditors.PanelControl panelPartialTransfer;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchName;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCanSync;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverContact;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn ColDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCTransferedQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter1Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter2Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFooter3Amt;
        private DevExpress.XtraGrid.Columns.GridColumn colFullDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialRate;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPartialUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemainingFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRemainingQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferedQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colXferUomQty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        /// <summary>
        /// Master-detail grid: its main view lists document lines, and gridViewPartialTransferred
        /// shows the partial transfer rows under each line.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlPartial;
        /// <summary>
        /// Bound only when the document type is "SO"; otherwise its tab is hidden, or removed in
        /// the express edition.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlValueTransfer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFull;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartial;
        /// <summary>
        /// Child view shown under a detail row; its columns bind to fields of the partial status
        /// table returned by GetPartialTransferStatus.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartialTransferred;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageTransferStatus;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageValueTransferStatus;
        private System.Windows.Forms.Label labelFullTransfer;
        private System.Windows.Forms.Label labelPartialTransfer;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl gridControlFull;
        /// <summary>
        /// Passed to FormControlUtil and to the settings, authentication, license and registry
        /// lookups.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Supplies the detail, partial, full and value tables that the Init methods bind; it is
        /// set before any of them runs.
        /// </summary>
        private SalesTransferToStatus myTransferStatus;
        /// <summary>
        /// Drives the type-specific branches: "SO" keeps the value tab, "QT" hides the FOC columns,
        /// and "DO" applies the view-price permission.
        /// </summary>
        private string myDocType;
        /// <summary>
        /// Supplies the currency format string used in the group footer sums.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Checked for the view-price access right in SetModuleFeature.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources: the transfer-status tab holds the partial and full
        /// panels split by a splitter, the second tab holds the value grid, and the top label and
        /// bottom button panel sit around them. Field names set here are what the bound tables must
        /// provide, and InitFormControls formats columns by these same names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransferStatus));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridViewPartialTransferred = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartialQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartialUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartialFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartialRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartialUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colXferUomQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlPartial = new DevExpress.XtraGrid.GridControl();
            this.gridViewPartial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemainingQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferedQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCTransferedQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemainingFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageTransferStatus = new DevExpress.XtraTab.XtraTabPage();
            this.panelPartialTransfer = new DevExpress.XtraEditors.PanelControl();
            this.labelPartialTransfer = new System.Windows.Forms.Label();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelFullTransfer = new DevExpress.XtraEditors.PanelControl();
            this.labelFullTransfer = new System.Windows.Forms.Label();
            this.gridControlFull = new DevExpress.XtraGrid.GridControl();
            this.gridViewFull = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter1Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter2Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter3Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCanSync = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageValueTransferStatus = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlValueTransfer = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartialTransferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageTransferStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPartialTransfer)).BeginInit();
            this.panelPartialTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFullTransfer)).BeginInit();
            this.panelFullTransfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            this.xtraTabPageValueTransferStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlValueTransfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridViewPartialTransferred
            // 
            resources.ApplyResources(this.gridViewPartialTransferred, "gridViewPartialTransferred");
            this.gridViewPartialTransferred.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDebtorCode,
            this.colPartialQty,
            this.colPartialUOM,
            this.colPartialFOCQty,
            this.colPartialRate,
            this.colPartialUnitPrice,
            this.colXferUomQty,
            this.ColDocType});
            this.gridViewPartialTransferred.GridControl = this.gridControlPartial;
            this.gridViewPartialTransferred.Name = "gridViewPartialTransferred";
            this.gridViewPartialTransferred.OptionsCustomization.AllowGroup = false;
            this.gridViewPartialTransferred.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewPartialTransferred.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewPartialTransferred.OptionsView.ShowGroupPanel = false;
            this.gridViewPartialTransferred.OptionsView.ShowIndicator = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.ReadOnly = true;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            this.colDebtorCode.OptionsColumn.ReadOnly = true;
            // 
            // colPartialQty
            // 
            resources.ApplyResources(this.colPartialQty, "colPartialQty");
            this.colPartialQty.FieldName = "Qty";
            this.colPartialQty.Name = "colPartialQty";
            this.colPartialQty.OptionsColumn.AllowEdit = false;
            this.colPartialQty.OptionsColumn.ReadOnly = true;
            // 
            // colPartialUOM
            // 
            resources.ApplyResources(this.colPartialUOM, "colPartialUOM");
            this.colPartialUOM.FieldName = "UOM";
            this.colPartialUOM.Name = "colPartialUOM";
            this.colPartialUOM.OptionsColumn.AllowEdit = false;
            this.colPartialUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPartialFOCQty
            // 
            resources.ApplyResources(this.colPartialFOCQty, "colPartialFOCQty");
            this.colPartialFOCQty.FieldName = "FOCQty";
            this.colPartialFOCQty.Name = "colPartialFOCQty";
            this.colPartialFOCQty.OptionsColumn.AllowEdit = false;
            this.colPartialFOCQty.OptionsColumn.ReadOnly = true;
            // 
            // colPartialRate
            // 
            resources.ApplyResources(this.colPartialRate, "colPartialRate");
            this.colPartialRate.FieldName = "Rate";
            this.colPartialRate.Name = "colPartialRate";
            this.colPartialRate.OptionsColumn.AllowEdit = false;
            this.colPartialRate.OptionsColumn.ReadOnly = true;
            // 
            // colPartialUnitPrice
            // 
            resources.ApplyResources(this.colPartialUnitPrice, "colPartialUnitPrice");
            this.colPartialUnitPrice.FieldName = "UnitPrice";
            this.colPartialUnitPrice.Name = "colPartialUnitPrice";
            this.colPartialUnitPrice.OptionsColumn.AllowEdit = false;
            this.colPartialUnitPrice.OptionsColumn.ReadOnly = true;
            // 
            // colXferUomQty
            // 
            resources.ApplyResources(this.colXferUomQty, "colXferUomQty");
            this.colXferUomQty.FieldName = "Qty2";
            this.colXferUomQty.Name = "colXferUomQty";
            this.colXferUomQty.OptionsColumn.AllowEdit = false;
            this.colXferUomQty.OptionsColumn.ReadOnly = true;
            // 
            // ColDocType
            // 
            resources.ApplyResources(this.ColDocType, "ColDocType");
            this.ColDocType.FieldName = "DocType";
            this.ColDocType.Name = "ColDocType";
            this.ColDocType.OptionsColumn.AllowEdit = false;
            this.ColDocType.OptionsColumn.ReadOnly = true;
            // 
            // gridControlPartial
            // 
            resources.ApplyResources(this.gridControlPartial, "gridControlPartial");
            this.gridControlPartial.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlPartial.EmbeddedNavigator.AccessibleDescription");
            this.gridControlPartial.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlPartial.EmbeddedNavigator.AccessibleName");
            this.gridControlPartial.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlPartial.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlPartial.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlPartial.EmbeddedNavigator.Anchor")));
            this.gridControlPartial.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlPartial.EmbeddedNavigator.BackgroundImage")));
            this.gridControlPartial.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlPartial.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlPartial.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlPartial.EmbeddedNavigator.ImeMode")));
            this.gridControlPartial.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlPartial.EmbeddedNavigator.MaximumSize")));
            this.gridControlPartial.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlPartial.EmbeddedNavigator.TextLocation")));
            this.gridControlPartial.EmbeddedNavigator.ToolTip = resources.GetString("gridControlPartial.EmbeddedNavigator.ToolTip");
            this.gridControlPartial.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlPartial.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlPartial.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlPartial.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gridViewPartialTransferred;
            gridLevelNode1.RelationName = "Level1";
            this.gridControlPartial.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlPartial.MainView = this.gridViewPartial;
            this.gridControlPartial.Name = "gridControlPartial";
            this.gridControlPartial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPartial,
            this.gridViewPartialTransferred});
            // 
            // gridViewPartial
            // 
            resources.ApplyResources(this.gridViewPartial, "gridViewPartial");
            this.gridViewPartial.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colDescription,
            this.colUOM,
            this.colQty,
            this.colSmallestQty,
            this.colRemainingQty,
            this.colTransferedQty,
            this.colFOCQty,
            this.colFOCTransferedQty,
            this.colRemainingFOCQty,
            this.colRate,
            this.colUnitPrice});
            this.gridViewPartial.GridControl = this.gridControlPartial;
            this.gridViewPartial.Name = "gridViewPartial";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            this.colQty.OptionsColumn.ReadOnly = true;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.OptionsColumn.AllowEdit = false;
            this.colSmallestQty.OptionsColumn.ReadOnly = true;
            // 
            // colRemainingQty
            // 
            resources.ApplyResources(this.colRemainingQty, "colRemainingQty");
            this.colRemainingQty.FieldName = "RemainingQty";
            this.colRemainingQty.Name = "colRemainingQty";
            this.colRemainingQty.OptionsColumn.AllowEdit = false;
            this.colRemainingQty.OptionsColumn.ReadOnly = true;
            // 
            // colTransferedQty
            // 
            resources.ApplyResources(this.colTransferedQty, "colTransferedQty");
            this.colTransferedQty.FieldName = "TransferedQty";
            this.colTransferedQty.Name = "colTransferedQty";
            this.colTransferedQty.OptionsColumn.AllowEdit = false;
            this.colTransferedQty.OptionsColumn.ReadOnly = true;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsColumn.AllowEdit = false;
            this.colFOCQty.OptionsColumn.ReadOnly = true;
            // 
            // colFOCTransferedQty
            // 
            resources.ApplyResources(this.colFOCTransferedQty, "colFOCTransferedQty");
            this.colFOCTransferedQty.FieldName = "FOCTransferedQty";
            this.colFOCTransferedQty.Name = "colFOCTransferedQty";
            this.colFOCTransferedQty.OptionsColumn.AllowEdit = false;
            this.colFOCTransferedQty.OptionsColumn.ReadOnly = true;
            // 
            // colRemainingFOCQty
            // 
            resources.ApplyResources(this.colRemainingFOCQty, "colRemainingFOCQty");
            this.colRemainingFOCQty.FieldName = "RemainingFOCQty";
            this.colRemainingFOCQty.Name = "colRemainingFOCQty";
            this.colRemainingFOCQty.OptionsColumn.AllowEdit = false;
            this.colRemainingFOCQty.OptionsColumn.ReadOnly = true;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            this.colRate.OptionsColumn.ReadOnly = true;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            this.colUnitPrice.OptionsColumn.ReadOnly = true;
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageTransferStatus;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageTransferStatus,
            this.xtraTabPageValueTransferStatus});
            // 
            // xtraTabPageTransferStatus
            // 
            resources.ApplyResources(this.xtraTabPageTransferStatus, "xtraTabPageTransferStatus");
            this.xtraTabPageTransferStatus.Controls.Add(this.panelPartialTransfer);
            this.xtraTabPageTransferStatus.Controls.Add(this.splitterControl1);
            this.xtraTabPageTransferStatus.Controls.Add(this.panelFullTransfer);
            this.xtraTabPageTransferStatus.Name = "xtraTabPageTransferStatus";
            // 
            // panelPartialTransfer
            // 
            resources.ApplyResources(this.panelPartialTransfer, "panelPartialTransfer");
            this.panelPartialTransfer.BorderStyle = BorderStyles.NoBorder;
            this.panelPartialTransfer.Controls.Add(this.labelPartialTransfer);
            this.panelPartialTransfer.Controls.Add(this.gridControlPartial);
            this.panelPartialTransfer.Name = "panelPartialTransfer";
            // 
            // labelPartialTransfer
            // 
            resources.ApplyResources(this.labelPartialTransfer, "labelPartialTransfer");
            this.labelPartialTransfer.Name = "labelPartialTransfer";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelFullTransfer
            // 
            resources.ApplyResources(this.panelFullTransfer, "panelFullTransfer");
            this.panelFullTransfer.BorderStyle = BorderStyles.NoBorder;
            this.panelFullTransfer.Controls.Add(this.labelFullTransfer);
            this.panelFullTransfer.Controls.Add(this.gridControlFull);
            this.panelFullTransfer.Name = "panelFullTransfer";
            // 
            // labelFullTransfer
            // 
            resources.ApplyResources(this.labelFullTransfer, "labelFullTransfer");
            this.labelFullTransfer.Name = "labelFullTransfer";
            // 
            // gridControlFull
            // 
            resources.ApplyResources(this.gridControlFull, "gridControlFull");
            this.gridControlFull.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlFull.EmbeddedNavigator.AccessibleDescription");
            this.gridControlFull.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlFull.EmbeddedNavigator.AccessibleName");
            this.gridControlFull.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlFull.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlFull.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlFull.EmbeddedNavigator.Anchor")));
            this.gridControlFull.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlFull.EmbeddedNavigator.BackgroundImage")));
            this.gridControlFull.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlFull.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlFull.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Append.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gridControlFull.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gridControlFull.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlFull.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlFull.EmbeddedNavigator.ImeMode")));
            this.gridControlFull.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlFull.EmbeddedNavigator.MaximumSize")));
            this.gridControlFull.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlFull.EmbeddedNavigator.TextLocation")));
            this.gridControlFull.EmbeddedNavigator.ToolTip = resources.GetString("gridControlFull.EmbeddedNavigator.ToolTip");
            this.gridControlFull.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlFull.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlFull.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlFull.EmbeddedNavigator.ToolTipTitle");
            this.gridControlFull.MainView = this.gridViewFull;
            this.gridControlFull.Name = "gridControlFull";
            this.gridControlFull.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit_Cancelled});
            this.gridControlFull.UseEmbeddedNavigator = true;
            this.gridControlFull.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFull});
            // 
            // gridViewFull
            // 
            resources.ApplyResources(this.gridViewFull, "gridViewFull");
            this.gridViewFull.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.colDocDate,
            this.gridColumn2,
            this.colDebtorName,
            this.colPhone1,
            this.colFax1,
            this.colAttention,
            this.colRef,
            this.gridColumn3,
            this.colDisplayTerm,
            this.colAgent,
            this.colBranchName,
            this.colInvAddr1,
            this.colInvAddr2,
            this.colInvAddr3,
            this.colInvAddr4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colDeliverPhone1,
            this.colDeliverFax1,
            this.colDeliverContact,
            this.colSalesExemptionNo,
            this.colSalesExemptionExpiryDate,
            this.colTotal,
            this.colFooter1Amt,
            this.colFooter2Amt,
            this.colFooter3Amt,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colRemark1,
            this.colRemark2,
            this.colRemark3,
            this.colRemark4,
            this.colPrintCount,
            this.colCancelled,
            this.colLastModified,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colRefDocNo,
            this.colCanSync,
            this.colLastUpdate,
            this.colFullDocType});
            this.gridViewFull.CustomizationFormBounds = new System.Drawing.Rectangle(610, 299, 208, 156);
            this.gridViewFull.GridControl = this.gridControlFull;
            this.gridViewFull.Name = "gridViewFull";
            this.gridViewFull.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewFull.OptionsView.ShowFooter = true;
            this.gridViewFull.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "DocNo";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "DebtorCode";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "Description";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colBranchName
            // 
            resources.ApplyResources(this.colBranchName, "colBranchName");
            this.colBranchName.FieldName = "BranchCode";
            this.colBranchName.Name = "colBranchName";
            this.colBranchName.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr1
            // 
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr2
            // 
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr3
            // 
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colInvAddr4
            // 
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            this.colDeliverAddr1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            this.colDeliverAddr2.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            this.colDeliverAddr3.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            this.colDeliverAddr4.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverPhone1
            // 
            resources.ApplyResources(this.colDeliverPhone1, "colDeliverPhone1");
            this.colDeliverPhone1.FieldName = "DeliverPhone1";
            this.colDeliverPhone1.Name = "colDeliverPhone1";
            this.colDeliverPhone1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverFax1
            // 
            resources.ApplyResources(this.colDeliverFax1, "colDeliverFax1");
            this.colDeliverFax1.FieldName = "DeliverFax1";
            this.colDeliverFax1.Name = "colDeliverFax1";
            this.colDeliverFax1.OptionsColumn.AllowEdit = false;
            // 
            // colDeliverContact
            // 
            resources.ApplyResources(this.colDeliverContact, "colDeliverContact");
            this.colDeliverContact.FieldName = "DeliverContact";
            this.colDeliverContact.Name = "colDeliverContact";
            this.colDeliverContact.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionNo
            // 
            resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
            this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.colSalesExemptionNo.Name = "colSalesExemptionNo";
            this.colSalesExemptionNo.OptionsColumn.AllowEdit = false;
            // 
            // colSalesExemptionExpiryDate
            // 
            resources.ApplyResources(this.colSalesExemptionExpiryDate, "colSalesExemptionExpiryDate");
            this.colSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.Name = "colSalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary"))))});
            // 
            // colFooter1Amt
            // 
            resources.ApplyResources(this.colFooter1Amt, "colFooter1Amt");
            this.colFooter1Amt.FieldName = "Footer1Amt";
            this.colFooter1Amt.Name = "colFooter1Amt";
            this.colFooter1Amt.OptionsColumn.AllowEdit = false;
            this.colFooter1Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter2Amt
            // 
            resources.ApplyResources(this.colFooter2Amt, "colFooter2Amt");
            this.colFooter2Amt.FieldName = "Footer2Amt";
            this.colFooter2Amt.Name = "colFooter2Amt";
            this.colFooter2Amt.OptionsColumn.AllowEdit = false;
            this.colFooter2Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFooter3Amt
            // 
            resources.ApplyResources(this.colFooter3Amt, "colFooter3Amt");
            this.colFooter3Amt.FieldName = "Footer3Amt";
            this.colFooter3Amt.Name = "colFooter3Amt";
            this.colFooter3Amt.OptionsColumn.AllowEdit = false;
            this.colFooter3Amt.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.OptionsFilter.AllowFilter = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colRemark1
            // 
            resources.ApplyResources(this.colRemark1, "colRemark1");
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            resources.ApplyResources(this.colRemark2, "colRemark2");
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            resources.ApplyResources(this.colRemark3, "colRemark3");
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            resources.ApplyResources(this.colRemark4, "colRemark4");
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.AutoComplete")));
            this.repositoryItemTextEdit_Cancelled.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.BeepOnError")));
            this.repositoryItemTextEdit_Cancelled.Mask.EditMask = resources.GetString("repositoryItemTextEdit_Cancelled.Mask.EditMask");
            this.repositoryItemTextEdit_Cancelled.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit_Cancelled.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.MaskType")));
            this.repositoryItemTextEdit_Cancelled.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.PlaceHolder")));
            this.repositoryItemTextEdit_Cancelled.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.SaveLiteral")));
            this.repositoryItemTextEdit_Cancelled.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit_Cancelled.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colCanSync
            // 
            resources.ApplyResources(this.colCanSync, "colCanSync");
            this.colCanSync.FieldName = "CanSync";
            this.colCanSync.Name = "colCanSync";
            this.colCanSync.OptionsColumn.AllowEdit = false;
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            this.colLastUpdate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colFullDocType
            // 
            resources.ApplyResources(this.colFullDocType, "colFullDocType");
            this.colFullDocType.FieldName = "DocType";
            this.colFullDocType.Name = "colFullDocType";
            this.colFullDocType.OptionsColumn.AllowEdit = false;
            // 
            // xtraTabPageValueTransferStatus
            // 
            resources.ApplyResources(this.xtraTabPageValueTransferStatus, "xtraTabPageValueTransferStatus");
            this.xtraTabPageValueTransferStatus.Controls.Add(this.gridControlValueTransfer);
            this.xtraTabPageValueTransferStatus.Name = "xtraTabPageValueTransferStatus";
            // 
            // gridControlValueTransfer
            // 
            resources.ApplyResources(this.gridControlValueTransfer, "gridControlValueTransfer");
            this.gridControlValueTransfer.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControlValueTransfer.EmbeddedNavigator.AccessibleDescription");
            this.gridControlValueTransfer.EmbeddedNavigator.AccessibleName = resources.GetString("gridControlValueTransfer.EmbeddedNavigator.AccessibleName");
            this.gridControlValueTransfer.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControlValueTransfer.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.Anchor")));
            this.gridControlValueTransfer.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.BackgroundImage")));
            this.gridControlValueTransfer.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControlValueTransfer.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.ImeMode")));
            this.gridControlValueTransfer.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.MaximumSize")));
            this.gridControlValueTransfer.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.TextLocation")));
            this.gridControlValueTransfer.EmbeddedNavigator.ToolTip = resources.GetString("gridControlValueTransfer.EmbeddedNavigator.ToolTip");
            this.gridControlValueTransfer.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControlValueTransfer.EmbeddedNavigator.ToolTipIconType")));
            this.gridControlValueTransfer.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControlValueTransfer.EmbeddedNavigator.ToolTipTitle");
            this.gridControlValueTransfer.MainView = this.gridView1;
            this.gridControlValueTransfer.Name = "gridControlValueTransfer";
            this.gridControlValueTransfer.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
            this.gridView1.GridControl = this.gridControlValueTransfer;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "DocType";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "DocNo";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "DocDate";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            // 
            // gridColumn7
            // 
            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.FieldName = "TransferedAmount";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.BorderStyle = BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Name = "panelTop";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sBtnOK);
            this.panelBottom.Name = "panelBottom";
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnOK.Name = "sBtnOK";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.xtraTabControl1);
            this.panelControl1.Name = "panelControl1";
            // 
            // FormTransferStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnOK;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormTransferStatus";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormTransferStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartialTransferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageTransferStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPartialTransfer)).EndInit();
            this.panelPartialTransfer.ResumeLayout(false);
            this.panelPartialTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFullTransfer)).EndInit();
            this.panelFullTransfer.ResumeLayout(false);
            this.panelFullTransfer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            this.xtraTabPageValueTransferStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlValueTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The text argument becomes the blue caption at the top. The data set and database setting
        /// are handed to SalesTransferToStatusSQL, which supplies every table this form shows.
        /// </summary>
        public FormTransferStatus(String docType, DataSet ds, DBSetting dbSetting, string textToDisplay)
        {
            InitializeComponent();
            // Runs straight after the designer setup and before any of the form's own state is
            // assigned.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = global::CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            label1.Text = textToDisplay;
            myDocType = docType;

            // Must be created before the Init methods, since each of them reads its table from
            // this object.
            myTransferStatus = new SalesTransferToStatusSQL(docType, ds, dbSetting);
            Init();
            InitPartial();
            InitFull();
            // InitFormControls follows the binding methods, and SetModuleFeature comes last so
            // that it can undo the column visibility and group summaries set before it.
            InitValue();
            this.InitFormControls();
            SetModuleFeature();
        }

        /// <summary>
        /// Hides the value-transfer tab for every type except "SO". SetModuleFeature may later
        /// remove the tab altogether.
        /// </summary>
        private void Init()
        {
            if (myDocType != "SO")
                xtraTabPageValueTransferStatus.PageVisible = false;
        }

        /// <summary>
        /// Binds the partial grid as master-detail: the detail rows form the top level, and the
        /// partial status rows appear under them through a DataRelation.
        /// </summary>
        private void InitPartial()
        {
            var tblParitalStatus = myTransferStatus.GetPartialTransferStatus();
            // A DataTable can belong to only one DataSet, so the detail table is copied before it
            // is added to the new set.
            var tblDetail = myTransferStatus.DetailTable.Copy();

            DataSet aDS = new DataSet();
            aDS.Tables.Add(tblParitalStatus);
            aDS.Tables.Add(tblDetail);

            // Quotations have no FOC quantities, so the FOC columns are hidden in both the line
            // view and the child view.
            if (myDocType == "QT")
            {
                colFOCQty.Visible = false;
                colFOCTransferedQty.Visible = false;
                colRemainingFOCQty.Visible = false;
                colPartialFOCQty.Visible = false;
            }
            else
            {
                // For the other types the three FOC columns stay bound to their FOC fields.
                colFOCQty.FieldName = "FOCQty";
                colFOCTransferedQty.FieldName = "FOCTransferedQty";
                colRemainingFOCQty.FieldName = "RemainingFOCQty";
            }

            // With no detail rows, no relation is made and the panel is hidden below. The
            // relation's default constraints require DtlKey values to be unique and every
            // FromDocDtlKey to match a DtlKey, or Add throws.
            if (tblDetail.Rows.Count > 0)
            {
                // Links each detail row to the partial rows whose FromDocDtlKey equals its DtlKey.
                // For example, a line with DtlKey 7 expands to show the transfer rows that carry
                // FromDocDtlKey 7.
                System.Data.DataRelation aRelation = new System.Data.DataRelation("Detailed Status"
                       , tblDetail.Columns["DtlKey"]
                       , tblParitalStatus.Columns["FromDocDtlKey"]
                       );
                aDS.Relations.Add(aRelation);
            }

            // The level node name must match the relation name "Detailed Status", so that the grid
            // shows the child view for that relation.
            this.gridControlPartial.LevelTree.Nodes.Add("Detailed Status", this.gridViewPartialTransferred);
            // Bound to the table rather than the set, so the grid finds the relation through the
            // table's DataSet.
            this.gridControlPartial.DataSource = tblDetail;
            this.gridControlPartial.ForceInitialize();

            // An empty detail table hides the whole panel, and FormTransferStatus_Load then
            // decides how the remaining space is used.
            if (tblDetail.Rows.Count == 0)
            {
                panelPartialTransfer.Visible = false;
            }
        }

        /// <summary>
        /// Binds the full-transfer grid only when the table exists and has rows. Otherwise both the
        /// grid and its panel are hidden, which the Load handler reads back.
        /// </summary>
        private void InitFull()
        {
            System.Data.DataTable aTableFullTransferredStatus;
            aTableFullTransferredStatus = myTransferStatus.GetFullTransferStatus();
            if (aTableFullTransferredStatus != null && aTableFullTransferredStatus.Rows.Count > 0)
            {
                gridControlFull.DataSource = aTableFullTransferredStatus;
            }
            else
            {
                gridControlFull.Visible = false;
                panelFullTransfer.Visible = false;
            }
        }

        /// <summary>
        /// Only "SO" loads value transfers; a null table leaves the value grid unbound and empty.
        /// </summary>
        private void InitValue()
        {
            if (myDocType == "SO")
            {
                System.Data.DataTable aTableValueTransferredStatus;
                aTableValueTransferredStatus = myTransferStatus.GetValueTransferStatus();
                if (aTableValueTransferredStatus != null)
                {
                    gridControlValueTransfer.DataSource = aTableValueTransferredStatus;
                }
            }
        }

        /// <summary>
        /// Registers field names with format categories (currency, currency rate, date, date-time,
        /// quantity, price) and applies them to the whole form. Columns are matched by field name,
        /// so a shared name such as "Qty" gets the same format in the line view and the child view.
        /// </summary>
        private void InitFormControls()
        {
            var aFormControl = new FormControlUtil(myDBSetting);
            aFormControl.AddField("Tax", "Currency");
            aFormControl.AddField("LocalNetTotal", "Currency");
            aFormControl.AddField("NetTotal", "Currency");
            aFormControl.AddField("Footer1Amt", "Currency");
            aFormControl.AddField("Footer2Amt", "Currency");
            aFormControl.AddField("Footer3Amt", "Currency");
            aFormControl.AddField("Total", "Currency");

            aFormControl.AddField("CurrencyRate", "CurrencyRate");

            aFormControl.AddField("DocDate", "Date");
            aFormControl.AddField("LastModified", "DateTime");
            aFormControl.AddField("CreatedTimeStamp", "DateTime");

            aFormControl.AddField("Rate", "Quantity");
            aFormControl.AddField("Qty", "Quantity");
            aFormControl.AddField("Qty2", "Quantity");
            aFormControl.AddField("SmallestQty", "Quantity");
            aFormControl.AddField("RemainingQty", "Quantity");
            aFormControl.AddField("TransferedQty", "Quantity");
            aFormControl.AddField("UnitPrice", "Price");
            aFormControl.AddField("SubTotal", "Currency");
            aFormControl.AddField("FOCQty", "Quantity");
            aFormControl.AddField("FOCTransferedQty", "Quantity");
            aFormControl.AddField("RemainingFOCQty", "Quantity");

            aFormControl.AddField("TransferedAmount", "Currency");

            // The formats take effect only after every field has been registered.
            aFormControl.InitControls(this);

            // Adds group-row summaries to the full grid: one count of documents and four currency
            // sums. SetModuleFeature relies on the sums being the only Sum items when it removes
            // them.
            gridViewFull.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null
                , CYDETOR.Localization.Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}")
                );
            gridViewFull.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null
                , CYDETOR.Localization.Localizer.GetString(GridGroupSummaryItemStringId.Total
                    , this.myDecimalSetting.GetCurrencyFormatString(0))
                );
            gridViewFull.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null
                , CYDETOR.Localization.Localizer.GetString(GridGroupSummaryItemStringId.NetTotal
                    , this.myDecimalSetting.GetCurrencyFormatString(0))
                );
            gridViewFull.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null
                , CYDETOR.Localization.Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotal
                    , this.myDecimalSetting.GetCurrencyFormatString(0))
                );
            gridViewFull.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null
                , CYDETOR.Localization.Localizer.GetString(GridGroupSummaryItemStringId.Tax
                    , this.myDecimalSetting.GetCurrencyFormatString(0))
                );
        }

        /// <summary>
        /// Hides columns and tabs by licence and permission. It runs after InitFormControls, so its
        /// visibility changes and summary removals are the final state.
        /// </summary>
        private void SetModuleFeature()
        {
            var aModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            var aDBReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            // Price data is visible if the user holds the view-price right or the express edition
            // is licensed.
            bool hasAccessViewPricePermission = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_VIEW_PRICE")
                || aModuleControl.ExpressEdition.Has;

            // Without multi-UOM, rate, smallest quantity and second-UOM quantity columns are
            // hidden. Turning off ShowInCustomizationForm also keeps the user from restoring them
            // through the column chooser.
            if (!aModuleControl.MultiUOM.Enable)
            {
                colRate.VisibleIndex = -1;
                colRate.OptionsColumn.ShowInCustomizationForm = false;
                colSmallestQty.VisibleIndex = -1;
                colSmallestQty.OptionsColumn.ShowInCustomizationForm = false;
                colXferUomQty.VisibleIndex = -1;
                colXferUomQty.OptionsColumn.ShowInCustomizationForm = false;

                colPartialRate.VisibleIndex = -1;
                colPartialRate.OptionsColumn.ShowInCustomizationForm = false;
            }
            // Without the FOC module, the four FOC columns are hidden in both views in the same
            // way. For "QT" they are already hidden by InitPartial.
            if (!aModuleControl.FOC.Enable)
            {
                colFOCQty.VisibleIndex = -1;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = false;
                colFOCTransferedQty.VisibleIndex = -1;
                colFOCTransferedQty.OptionsColumn.ShowInCustomizationForm = false;
                colRemainingFOCQty.VisibleIndex = -1;
                colRemainingFOCQty.OptionsColumn.ShowInCustomizationForm = false;
                colPartialFOCQty.VisibleIndex = -1;
                colPartialFOCQty.OptionsColumn.ShowInCustomizationForm = false;
            }

            // The express edition removes the value tab entirely, even for "SO", where Init left
            // it visible.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                xtraTabControl1.TabPages.Remove(this.xtraTabPageValueTransferStatus);
            }
            // Price columns are hidden only for "DO"; for other types they stay as the designer
            // set them.
            if (myDocType == "DO")
            {
                bool blnHasAccessViewPricePermission = hasAccessViewPricePermission;
                colNetTotal.Visible = blnHasAccessViewPricePermission;
                colLocalNetTotal.Visible = blnHasAccessViewPricePermission;
                colTax.Visible = blnHasAccessViewPricePermission;
                colTotal.Visible = blnHasAccessViewPricePermission;
                colFooter1Amt.Visible = blnHasAccessViewPricePermission;
                colFooter2Amt.Visible = blnHasAccessViewPricePermission;
                colFooter3Amt.Visible = blnHasAccessViewPricePermission;
                colUnitPrice.Visible = blnHasAccessViewPricePermission;
                colPartialUnitPrice.Visible = blnHasAccessViewPricePermission;
                gridColumn7.Visible = blnHasAccessViewPricePermission;

                colNetTotal.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colTax.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colTotal.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colFooter1Amt.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colFooter2Amt.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colFooter3Amt.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colUnitPrice.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                colPartialUnitPrice.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;
                gridColumn7.OptionsColumn.ShowInCustomizationForm = blnHasAccessViewPricePermission;

                // The group footers sum only amount fields, so they are dropped with the columns.
                if (!blnHasAccessViewPricePermission)
                {
                    // Walks backwards because RemoveAt shifts the later items down one place. For
                    // example, with five items (the count at index 0 and sums at 1 to 4), i runs
                    // from 4 to 1, removing each sum and leaving only the count. A forward loop
                    // would skip the item after each removal.
                    for (int i = gridViewFull.GroupSummary.Count - 1; i >= 0; i--)
                    {
                        if (gridViewFull.GroupSummary[i].SummaryType == DevExpress.Data.SummaryItemType.Sum)
                            gridViewFull.GroupSummary.RemoveAt(i);
                    }
                }

            }

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Lays out the panels after the Init methods have hidden the empty ones. The splitter
        /// appears only when both panels are visible. When only the full panel is visible, it fills
        /// the tab. When only the partial panel is visible, the splitter is hidden and the designer
        /// docking is kept.
        /// </summary>
        private void FormTransferStatus_Load(object sender, EventArgs e)
        {
            splitterControl1.Visible = panelFullTransfer.Visible && panelPartialTransfer.Visible;
            if (panelFullTransfer.Visible && !panelPartialTransfer.Visible)
            {
                panelFullTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else if (!panelFullTransfer.Visible && !panelPartialTransfer.Visible)
            {
                // When neither panel has data, the full panel is shown again only to carry a "no
                // transfer details" message in its label; its grid stays hidden from InitFull.
                this.labelFullTransfer.Text = CYDETOR.Localization.Localizer.GetString(SalesCommonStringId.Code_NoTransferDetails);
                panelFullTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
                panelFullTransfer.Visible = true;
            }
        }

        #endregion

    }
}
