namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    partial class FormPurchaseOrderTransferFromSalesOrder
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
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "PurchaseOrderTransferFromSalesOrderCriteria.setting");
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrderTransferFromSalesOrder));
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition_NewQty;
            this.gridColumnNewQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControlPartial = new DevExpress.XtraGrid.GridControl();
            this.gridViewPartial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnXfer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Transfer = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnNewUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnRemainQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRemainUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOrgQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOrgUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRemainingSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOnHandQtyAfterCSGN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtTransferDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtTransferMasterUDF = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtFilterDate = new DevExpress.XtraEditors.CheckEdit();
            this.panelDateRange = new System.Windows.Forms.Panel();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.sbtnFilterDebtor = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lookUpEditDebtorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.sBtnFilterDocNo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            styleFormatCondition_NewQty = new DevExpress.XtraGrid.StyleFormatCondition();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTransferDetailUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTransferMasterUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtFilterDate.Properties)).BeginInit();
            this.panelDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumnNewQty
            // 
            this.gridColumnNewQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnNewQty.AppearanceCell.ForeColor")));
            this.gridColumnNewQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnNewQty, "gridColumnNewQty");
            this.gridColumnNewQty.FieldName = "NewQty";
            this.gridColumnNewQty.Name = "gridColumnNewQty";
            this.gridColumnNewQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnNewQty.OptionsFilter.AllowFilter = false;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridControlPartial);
            this.panelControl1.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // gridControlPartial
            // 
            resources.ApplyResources(this.gridControlPartial, "gridControlPartial");
            // 
            // 
            // 
            this.gridControlPartial.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlPartial.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlPartial.MainView = this.gridViewPartial;
            this.gridControlPartial.Name = "gridControlPartial";
            this.gridControlPartial.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit_UOM,
            this.repositoryItemCheckEdit_Transfer});
            this.gridControlPartial.UseEmbeddedNavigator = true;
            this.gridControlPartial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPartial});
            // 
            // gridViewPartial
            // 
            this.gridViewPartial.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnXfer,
            this.gridColumnNewQty,
            this.gridColumnNewUOM,
            this.gridColumnRemainQty,
            this.gridColumnRemainUOM,
            this.gridColumnOrgQty,
            this.gridColumnOrgUOM,
            this.gridColumnDebtorCode,
            this.gridColumnDocNo,
            this.gridColumnDate,
            this.gridColumnItemCode,
            this.gridColumnItemDescription,
            this.gridColumnDescription,
            this.gridColumnNumbering,
            this.gridColumnRemainingSmallestQty,
            this.gridColumnProjNo,
            this.gridColumnDeptNo,
            this.gridColumnUnitPrice,
            this.gridColumnDiscount,
            this.gridColumnLocation,
            this.gridColumnSubTotal,
            this.gridColumnOnHandQty,
            this.gridColumnOnHandQtyAfterCSGN});
            styleFormatCondition_NewQty.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            styleFormatCondition_NewQty.Appearance.Options.UseForeColor = true;
            styleFormatCondition_NewQty.Column = this.gridColumnNewQty;
            this.gridViewPartial.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition_NewQty});
            this.gridViewPartial.GridControl = this.gridControlPartial;
            this.gridViewPartial.Name = "gridViewPartial";
            this.gridViewPartial.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewPartial.OptionsCustomization.AllowFilter = false;
            this.gridViewPartial.OptionsCustomization.AllowGroup = false;
            this.gridViewPartial.OptionsView.ColumnAutoWidth = false;
            this.gridViewPartial.OptionsView.ShowFooter = true;
            this.gridViewPartial.OptionsView.ShowGroupPanel = false;
            this.gridViewPartial.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPartial_FocusedRowChanged);
            this.gridViewPartial.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewPartial_FocusedColumnChanged);
            // 
            // gridColumnXfer
            // 
            resources.ApplyResources(this.gridColumnXfer, "gridColumnXfer");
            this.gridColumnXfer.ColumnEdit = this.repositoryItemCheckEdit_Transfer;
            this.gridColumnXfer.FieldName = "Transfer";
            this.gridColumnXfer.Name = "gridColumnXfer";
            this.gridColumnXfer.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnXfer.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit_Transfer
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Transfer, "repositoryItemCheckEdit_Transfer");
            this.repositoryItemCheckEdit_Transfer.Name = "repositoryItemCheckEdit_Transfer";
            this.repositoryItemCheckEdit_Transfer.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // gridColumnNewUOM
            // 
            this.gridColumnNewUOM.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnNewUOM.AppearanceCell.ForeColor")));
            this.gridColumnNewUOM.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnNewUOM, "gridColumnNewUOM");
            this.gridColumnNewUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.gridColumnNewUOM.FieldName = "NewUOM";
            this.gridColumnNewUOM.Name = "gridColumnNewUOM";
            this.gridColumnNewUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnNewUOM.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // gridColumnRemainQty
            // 
            this.gridColumnRemainQty.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnRemainQty.AppearanceCell.ForeColor")));
            this.gridColumnRemainQty.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnRemainQty, "gridColumnRemainQty");
            this.gridColumnRemainQty.FieldName = "RemainingQty";
            this.gridColumnRemainQty.Name = "gridColumnRemainQty";
            this.gridColumnRemainQty.OptionsColumn.AllowEdit = false;
            this.gridColumnRemainQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnRemainQty.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnRemainUOM
            // 
            this.gridColumnRemainUOM.AppearanceCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridColumnRemainUOM.AppearanceCell.ForeColor")));
            this.gridColumnRemainUOM.AppearanceCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridColumnRemainUOM, "gridColumnRemainUOM");
            this.gridColumnRemainUOM.FieldName = "RemainingUOM";
            this.gridColumnRemainUOM.Name = "gridColumnRemainUOM";
            this.gridColumnRemainUOM.OptionsColumn.AllowEdit = false;
            this.gridColumnRemainUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnRemainUOM.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnOrgQty
            // 
            resources.ApplyResources(this.gridColumnOrgQty, "gridColumnOrgQty");
            this.gridColumnOrgQty.FieldName = "Qty";
            this.gridColumnOrgQty.Name = "gridColumnOrgQty";
            this.gridColumnOrgQty.OptionsColumn.AllowEdit = false;
            this.gridColumnOrgQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnOrgQty.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnOrgUOM
            // 
            resources.ApplyResources(this.gridColumnOrgUOM, "gridColumnOrgUOM");
            this.gridColumnOrgUOM.FieldName = "UOM";
            this.gridColumnOrgUOM.Name = "gridColumnOrgUOM";
            this.gridColumnOrgUOM.OptionsColumn.AllowEdit = false;
            this.gridColumnOrgUOM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnOrgUOM.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDebtorCode
            // 
            resources.ApplyResources(this.gridColumnDebtorCode, "gridColumnDebtorCode");
            this.gridColumnDebtorCode.FieldName = "DebtorCode";
            this.gridColumnDebtorCode.Name = "gridColumnDebtorCode";
            this.gridColumnDebtorCode.OptionsColumn.AllowEdit = false;
            this.gridColumnDebtorCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDebtorCode.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDocNo
            // 
            resources.ApplyResources(this.gridColumnDocNo, "gridColumnDocNo");
            this.gridColumnDocNo.FieldName = "DocNo";
            this.gridColumnDocNo.Name = "gridColumnDocNo";
            this.gridColumnDocNo.OptionsColumn.AllowEdit = false;
            this.gridColumnDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDocNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.FieldName = "DocDate";
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.OptionsColumn.AllowEdit = false;
            this.gridColumnDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDate.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnItemCode
            // 
            resources.ApplyResources(this.gridColumnItemCode, "gridColumnItemCode");
            this.gridColumnItemCode.FieldName = "ItemCode";
            this.gridColumnItemCode.Name = "gridColumnItemCode";
            this.gridColumnItemCode.OptionsColumn.AllowEdit = false;
            this.gridColumnItemCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnItemCode.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnItemDescription
            // 
            resources.ApplyResources(this.gridColumnItemDescription, "gridColumnItemDescription");
            this.gridColumnItemDescription.FieldName = "ItemDescription";
            this.gridColumnItemDescription.Name = "gridColumnItemDescription";
            this.gridColumnItemDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnItemDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // 
            // gridColumnDescription
            // 
            resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            this.gridColumnDescription.OptionsColumn.AllowEdit = false;
            this.gridColumnDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDescription.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnNumbering
            // 
            resources.ApplyResources(this.gridColumnNumbering, "gridColumnNumbering");
            this.gridColumnNumbering.FieldName = "Numbering";
            this.gridColumnNumbering.Name = "gridColumnNumbering";
            this.gridColumnNumbering.OptionsColumn.AllowEdit = false;
            this.gridColumnNumbering.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnNumbering.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnRemainingSmallestQty
            // 
            resources.ApplyResources(this.gridColumnRemainingSmallestQty, "gridColumnRemainingSmallestQty");
            this.gridColumnRemainingSmallestQty.FieldName = "RemainingSmallestQty";
            this.gridColumnRemainingSmallestQty.Name = "gridColumnRemainingSmallestQty";
            this.gridColumnRemainingSmallestQty.OptionsColumn.AllowEdit = false;
            this.gridColumnRemainingSmallestQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnRemainingSmallestQty.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnRemainingSmallestQty.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnProjNo
            // 
            resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
            this.gridColumnProjNo.FieldName = "ProjNo";
            this.gridColumnProjNo.Name = "gridColumnProjNo";
            this.gridColumnProjNo.OptionsColumn.AllowEdit = false;
            this.gridColumnProjNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnProjNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDeptNo
            // 
            resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
            this.gridColumnDeptNo.FieldName = "DeptNo";
            this.gridColumnDeptNo.Name = "gridColumnDeptNo";
            this.gridColumnDeptNo.OptionsColumn.AllowEdit = false;
            this.gridColumnDeptNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDeptNo.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnUnitPrice
            // 
            resources.ApplyResources(this.gridColumnUnitPrice, "gridColumnUnitPrice");
            this.gridColumnUnitPrice.FieldName = "UnitPrice";
            this.gridColumnUnitPrice.Name = "gridColumnUnitPrice";
            this.gridColumnUnitPrice.OptionsColumn.AllowEdit = false;
            this.gridColumnUnitPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnUnitPrice.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDiscount
            // 
            resources.ApplyResources(this.gridColumnDiscount, "gridColumnDiscount");
            this.gridColumnDiscount.FieldName = "Discount";
            this.gridColumnDiscount.Name = "gridColumnDiscount";
            this.gridColumnDiscount.OptionsColumn.AllowEdit = false;
            this.gridColumnDiscount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnDiscount.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnLocation
            // 
            resources.ApplyResources(this.gridColumnLocation, "gridColumnLocation");
            this.gridColumnLocation.FieldName = "Location";
            this.gridColumnLocation.Name = "gridColumnLocation";
            this.gridColumnLocation.OptionsColumn.AllowEdit = false;
            this.gridColumnLocation.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnLocation.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnSubTotal
            // 
            resources.ApplyResources(this.gridColumnSubTotal, "gridColumnSubTotal");
            this.gridColumnSubTotal.FieldName = "SubTotal";
            this.gridColumnSubTotal.Name = "gridColumnSubTotal";
            this.gridColumnSubTotal.OptionsColumn.AllowEdit = false;
            this.gridColumnSubTotal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnSubTotal.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnOnHandQty
            // 
            resources.ApplyResources(this.gridColumnOnHandQty, "gridColumnOnHandQty");
            this.gridColumnOnHandQty.FieldName = "OnHandQty";
            this.gridColumnOnHandQty.Name = "gridColumnOnHandQty";
            this.gridColumnOnHandQty.OptionsColumn.AllowEdit = false;
            this.gridColumnOnHandQty.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnOnHandQty.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnOnHandQtyAfterCSGN
            // 
            resources.ApplyResources(this.gridColumnOnHandQtyAfterCSGN, "gridColumnOnHandQtyAfterCSGN");
            this.gridColumnOnHandQtyAfterCSGN.FieldName = "OnHandQtyAfterCSGN";
            this.gridColumnOnHandQtyAfterCSGN.Name = "gridColumnOnHandQtyAfterCSGN";
            this.gridColumnOnHandQtyAfterCSGN.OptionsColumn.AllowEdit = false;
            this.gridColumnOnHandQtyAfterCSGN.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnOnHandQtyAfterCSGN.OptionsFilter.AllowFilter = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.chkedtTransferDetailUDF);
            this.panel1.Controls.Add(this.chkedtTransferMasterUDF);
            this.panel1.Controls.Add(this.chkedtFilterDate);
            this.panel1.Controls.Add(this.panelDateRange);
            this.panel1.Controls.Add(this.sbtnFilterDebtor);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lookUpEditDebtorCode);
            this.panel1.Controls.Add(this.sBtnFilterDocNo);
            this.panel1.Controls.Add(this.sbtnUncheckAll);
            this.panel1.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkedtTransferDetailUDF
            // 
            resources.ApplyResources(this.chkedtTransferDetailUDF, "chkedtTransferDetailUDF");
            this.chkedtTransferDetailUDF.Name = "chkedtTransferDetailUDF";
            this.chkedtTransferDetailUDF.Properties.Caption = resources.GetString("chkedtTransferDetailUDF.Properties.Caption");
            // 
            // chkedtTransferMasterUDF
            // 
            resources.ApplyResources(this.chkedtTransferMasterUDF, "chkedtTransferMasterUDF");
            this.chkedtTransferMasterUDF.Name = "chkedtTransferMasterUDF";
            this.chkedtTransferMasterUDF.Properties.Caption = resources.GetString("chkedtTransferMasterUDF.Properties.Caption");
            // 
            // chkedtFilterDate
            // 
            resources.ApplyResources(this.chkedtFilterDate, "chkedtFilterDate");
            this.chkedtFilterDate.Name = "chkedtFilterDate";
            this.chkedtFilterDate.Properties.Caption = resources.GetString("chkedtFilterDate.Properties.Caption");
            this.chkedtFilterDate.CheckedChanged += new System.EventHandler(this.chkedtFilterDate_CheckedChanged);
            // 
            // panelDateRange
            // 
            this.panelDateRange.Controls.Add(this.dateEditFrom);
            this.panelDateRange.Controls.Add(this.dateEditTo);
            this.panelDateRange.Controls.Add(this.label2);
            this.panelDateRange.Controls.Add(this.label7);
            resources.ApplyResources(this.panelDateRange, "panelDateRange");
            this.panelDateRange.Name = "panelDateRange";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("dateEditFrom.Properties.Appearance.ForeColor")));
            this.dateEditFrom.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("dateEditTo.Properties.Appearance.ForeColor")));
            this.dateEditTo.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // sbtnFilterDebtor
            // 
            this.sbtnFilterDebtor.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            resources.ApplyResources(this.sbtnFilterDebtor, "sbtnFilterDebtor");
            this.sbtnFilterDebtor.Name = "sbtnFilterDebtor";
            this.sbtnFilterDebtor.Click += new System.EventHandler(this.sbtnFilterDebtor_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lookUpEditDebtorCode
            // 
            resources.ApplyResources(this.lookUpEditDebtorCode, "lookUpEditDebtorCode");
            this.lookUpEditDebtorCode.Name = "lookUpEditDebtorCode";
            this.lookUpEditDebtorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorCode.Properties.Buttons"))))});
            // 
            // sBtnFilterDocNo
            // 
            this.sBtnFilterDocNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PageTabList;
            resources.ApplyResources(this.sBtnFilterDocNo, "sBtnFilterDocNo");
            this.sBtnFilterDocNo.Name = "sBtnFilterDocNo";
            this.sBtnFilterDocNo.Click += new System.EventHandler(this.sBtnFilterDocNo_Click);
            // 
            // sbtnUncheckAll
            // 
            resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
            // 
            // FormPurchaseOrderTransferFromSalesOrder
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormPurchaseOrderTransferFromSalesOrder";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormPurchaseOrderTransferableFromSalesOrder_Activated);
            this.Load += new System.EventHandler(this.FormSOTransferable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPartial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Transfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTransferDetailUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTransferMasterUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtFilterDate.Properties)).EndInit();
            this.panelDateRange.ResumeLayout(false);
            this.panelDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNewQty;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemainQty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemainUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOrgQty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOrgUOM;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNewUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Transfer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnXfer;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartial;
        private DevExpress.XtraGrid.GridControl gridControlPartial;
        private DevExpress.XtraEditors.SimpleButton sbtnFilterDebtor;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sBtnFilterDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnItemDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRemainingSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocation;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSubTotal;
        private DevExpress.XtraEditors.CheckEdit chkedtFilterDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelDateRange;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOnHandQtyAfterCSGN;
        private DevExpress.XtraEditors.CheckEdit chkedtTransferDetailUDF;
        private DevExpress.XtraEditors.CheckEdit chkedtTransferMasterUDF;
    }
}
