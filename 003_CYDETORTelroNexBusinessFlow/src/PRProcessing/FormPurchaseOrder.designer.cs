namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    partial class FormPurchaseOrder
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseOrder));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPrpPO = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col1Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_DetailChecked = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.col1Creditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1ItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1OrderUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1OrderQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1OrderRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1DeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1EstimatedDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1Location = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1ProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1DeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1YourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1YourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1SODocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridctrPO = new DevExpress.XtraGrid.GridControl();
            this.gvItemGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Checked = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTotalOrderQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1_TaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.txtCreditorName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCreditor = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtTotal = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvPrpPO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_DetailChecked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1_TaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPrpPO
            // 
            this.gvPrpPO.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col1Checked,
            this.col1Creditor,
            this.col1ItemCode,
            this.col1OrderUOM,
            this.col1OrderQty,
            this.col1OrderRate,
            this.col1DeliveryDate,
            this.col1EstimatedDeliveryDate,
            this.col1Location,
            this.col1ProjNo,
            this.col1DeptNo,
            this.col1YourPONo,
            this.col1YourPODate,
            this.col1SODocNo});
            this.gvPrpPO.GridControl = this.gridctrPO;
            this.gvPrpPO.Name = "gvPrpPO";
            this.gvPrpPO.OptionsDetail.AllowZoomDetail = false;
            this.gvPrpPO.OptionsView.ShowGroupPanel = false;
            // 
            // col1Checked
            // 
            resources.ApplyResources(this.col1Checked, "col1Checked");
            this.col1Checked.ColumnEdit = this.repositoryItemCheckEdit_DetailChecked;
            this.col1Checked.FieldName = "Checked";
            this.col1Checked.Name = "col1Checked";
            // 
            // repositoryItemCheckEdit_DetailChecked
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_DetailChecked, "repositoryItemCheckEdit_DetailChecked");
            this.repositoryItemCheckEdit_DetailChecked.Name = "repositoryItemCheckEdit_DetailChecked";
            this.repositoryItemCheckEdit_DetailChecked.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_DetailChecked.ValueChecked = "T";
            this.repositoryItemCheckEdit_DetailChecked.ValueUnchecked = "F";
            // 
            // col1Creditor
            // 
            resources.ApplyResources(this.col1Creditor, "col1Creditor");
            this.col1Creditor.FieldName = "CreditorCode";
            this.col1Creditor.Name = "col1Creditor";
            this.col1Creditor.OptionsColumn.AllowEdit = false;
            // 
            // col1ItemCode
            // 
            resources.ApplyResources(this.col1ItemCode, "col1ItemCode");
            this.col1ItemCode.FieldName = "ItemCode";
            this.col1ItemCode.Name = "col1ItemCode";
            this.col1ItemCode.OptionsColumn.AllowEdit = false;
            // 
            // col1OrderUOM
            // 
            resources.ApplyResources(this.col1OrderUOM, "col1OrderUOM");
            this.col1OrderUOM.FieldName = "OrderUOM";
            this.col1OrderUOM.Name = "col1OrderUOM";
            this.col1OrderUOM.OptionsColumn.AllowEdit = false;
            // 
            // col1OrderQty
            // 
            resources.ApplyResources(this.col1OrderQty, "col1OrderQty");
            this.col1OrderQty.FieldName = "OrderQty";
            this.col1OrderQty.Name = "col1OrderQty";
            this.col1OrderQty.OptionsColumn.AllowEdit = false;
            // 
            // col1OrderRate
            // 
            resources.ApplyResources(this.col1OrderRate, "col1OrderRate");
            this.col1OrderRate.FieldName = "OrderRate";
            this.col1OrderRate.Name = "col1OrderRate";
            this.col1OrderRate.OptionsColumn.AllowEdit = false;
            // 
            // col1DeliveryDate
            // 
            resources.ApplyResources(this.col1DeliveryDate, "col1DeliveryDate");
            this.col1DeliveryDate.FieldName = "DeliveryDate";
            this.col1DeliveryDate.Name = "col1DeliveryDate";
            this.col1DeliveryDate.OptionsColumn.AllowEdit = false;
            // 
            // col1EstimatedDeliveryDate
            // 
            this.col1EstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
            this.col1EstimatedDeliveryDate.Name = "col1EstimatedDeliveryDate";
            this.col1EstimatedDeliveryDate.OptionsColumn.AllowEdit = false;
            // 
            // col1Location
            // 
            resources.ApplyResources(this.col1Location, "col1Location");
            this.col1Location.FieldName = "Location";
            this.col1Location.Name = "col1Location";
            this.col1Location.OptionsColumn.AllowEdit = false;
            // 
            // col1ProjNo
            // 
            resources.ApplyResources(this.col1ProjNo, "col1ProjNo");
            this.col1ProjNo.FieldName = "ProjNo";
            this.col1ProjNo.Name = "col1ProjNo";
            this.col1ProjNo.OptionsColumn.AllowEdit = false;
            // 
            // col1DeptNo
            // 
            resources.ApplyResources(this.col1DeptNo, "col1DeptNo");
            this.col1DeptNo.FieldName = "DeptNo";
            this.col1DeptNo.Name = "col1DeptNo";
            this.col1DeptNo.OptionsColumn.AllowEdit = false;
            // 
            // col1YourPONo
            // 
            resources.ApplyResources(this.col1YourPONo, "col1YourPONo");
            this.col1YourPONo.FieldName = "YourPONo";
            this.col1YourPONo.Name = "col1YourPONo";
            this.col1YourPONo.OptionsColumn.AllowEdit = false;
            // 
            // col1YourPODate
            // 
            resources.ApplyResources(this.col1YourPODate, "col1YourPODate");
            this.col1YourPODate.FieldName = "YourPODate";
            this.col1YourPODate.Name = "col1YourPODate";
            this.col1YourPODate.OptionsColumn.AllowEdit = false;
            // 
            // col1SODocNo
            // 
            resources.ApplyResources(this.col1SODocNo, "col1SODocNo");
            this.col1SODocNo.FieldName = "FromDocNo";
            this.col1SODocNo.Name = "col1SODocNo";
            this.col1SODocNo.OptionsColumn.AllowEdit = false;
            this.col1SODocNo.OptionsColumn.ReadOnly = true;
            // 
            // gridctrPO
            // 
            resources.ApplyResources(this.gridctrPO, "gridctrPO");
            gridLevelNode1.LevelTemplate = this.gvPrpPO;
            gridLevelNode1.RelationName = "Level1";
            this.gridctrPO.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridctrPO.MainView = this.gvItemGroup;
            this.gridctrPO.Name = "gridctrPO";
            this.gridctrPO.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Checked,
            this.repositoryItemLookUpEdit1_TaxType,
            this.repositoryItemLookUpEdit_UOM,
            this.repositoryItemCheckEdit_DetailChecked});
            this.gridctrPO.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemGroup,
            this.gvPrpPO});
            // 
            // gvItemGroup
            // 
            this.gvItemGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colItemCode,
            this.colDescription,
            this.colPurchaseUOM,
            this.colTotalOrderQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colTaxType,
            this.colSubTotal});
            this.gvItemGroup.GridControl = this.gridctrPO;
            this.gvItemGroup.Name = "gvItemGroup";
            this.gvItemGroup.OptionsCustomization.AllowFilter = false;
            this.gvItemGroup.OptionsDetail.AllowZoomDetail = false;
            this.gvItemGroup.OptionsDetail.ShowDetailTabs = false;
            this.gvItemGroup.OptionsView.ShowGroupPanel = false;
            this.gvItemGroup.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItemGroup_FocusedRowChanged);
            this.gvItemGroup.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvItemGroup_FocusedColumnChanged);
            // 
            // colChecked
            // 
            resources.ApplyResources(this.colChecked, "colChecked");
            this.colChecked.ColumnEdit = this.repositoryItemCheckEdit_Checked;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            // 
            // repositoryItemCheckEdit_Checked
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Checked, "repositoryItemCheckEdit_Checked");
            this.repositoryItemCheckEdit_Checked.Name = "repositoryItemCheckEdit_Checked";
            this.repositoryItemCheckEdit_Checked.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Checked.ValueChecked = "T";
            this.repositoryItemCheckEdit_Checked.ValueUnchecked = "F";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colPurchaseUOM
            // 
            resources.ApplyResources(this.colPurchaseUOM, "colPurchaseUOM");
            this.colPurchaseUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.colPurchaseUOM.FieldName = "PurchaseUOM";
            this.colPurchaseUOM.Name = "colPurchaseUOM";
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // colTotalOrderQty
            // 
            resources.ApplyResources(this.colTotalOrderQty, "colTotalOrderQty");
            this.colTotalOrderQty.FieldName = "TotalOrderQty";
            this.colTotalOrderQty.Name = "colTotalOrderQty";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEdit1_TaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // repositoryItemLookUpEdit1_TaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1_TaxType, "repositoryItemLookUpEdit1_TaxType");
            this.repositoryItemLookUpEdit1_TaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1_TaxType.Buttons"))))});
            this.repositoryItemLookUpEdit1_TaxType.Name = "repositoryItemLookUpEdit1_TaxType";
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.txtCreditorName);
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.txtCreditor);
            this.pnTop.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // txtCreditorName
            // 
            resources.ApplyResources(this.txtCreditorName, "txtCreditorName");
            this.txtCreditorName.Name = "txtCreditorName";
            this.txtCreditorName.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtCreditor
            // 
            resources.ApplyResources(this.txtCreditor, "txtCreditor");
            this.txtCreditor.Name = "txtCreditor";
            this.txtCreditor.Properties.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.gridctrPO);
            this.pnMiddle.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.txtTotal);
            this.panelControl1.Controls.Add(this.label2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // txtTotal
            // 
            resources.ApplyResources(this.txtTotal, "txtTotal");
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnSave);
            this.pnBottom.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Sales_Order_Processing2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPurchaseOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormPurchaseOrder";
            this.Activated += new System.EventHandler(this.FormPurchaseOrder_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.gvPrpPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_DetailChecked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1_TaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Checked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_DetailChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1_TaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.TextEdit txtCreditor;
        private DevExpress.XtraEditors.TextEdit txtCreditorName;
        private DevExpress.XtraEditors.TextEdit txtTotal;
        private DevExpress.XtraGrid.Columns.GridColumn col1Checked;
        private DevExpress.XtraGrid.Columns.GridColumn col1Creditor;
        private DevExpress.XtraGrid.Columns.GridColumn col1DeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn col1DeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn col1ItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn col1Location;
        private DevExpress.XtraGrid.Columns.GridColumn col1OrderQty;
        private DevExpress.XtraGrid.Columns.GridColumn col1OrderRate;
        private DevExpress.XtraGrid.Columns.GridColumn col1OrderUOM;
        private DevExpress.XtraGrid.Columns.GridColumn col1ProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn col1YourPODate;
        private DevExpress.XtraGrid.Columns.GridColumn col1YourPONo;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalOrderQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.GridControl gridctrPO;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItemGroup;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPrpPO;
        private DevExpress.XtraGrid.Columns.GridColumn col1EstimatedDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn col1SODocNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
