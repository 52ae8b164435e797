namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    partial class FormDeliveryOrder
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryOrder));
            this.col1Debtor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1ItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1DeliveryUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1DeliveryQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col1DeliveryRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridctrDO = new DevExpress.XtraGrid.GridControl();
            this.gvItemGroup = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Checked = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeliveryQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1_TaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstimatedDeliveryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSODocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.txtDebtorName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDebtor = new DevExpress.XtraEditors.TextEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.gridctrDO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1_TaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtor.Properties)).BeginInit();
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
            // col1Debtor
            // 
            resources.ApplyResources(this.col1Debtor, "col1Debtor");
            this.col1Debtor.FieldName = "DebtorCode";
            this.col1Debtor.Name = "col1Debtor";
            // 
            // col1ItemCode
            // 
            resources.ApplyResources(this.col1ItemCode, "col1ItemCode");
            this.col1ItemCode.FieldName = "ItemCode";
            this.col1ItemCode.Name = "col1ItemCode";
            // 
            // col1DeliveryUOM
            // 
            resources.ApplyResources(this.col1DeliveryUOM, "col1DeliveryUOM");
            this.col1DeliveryUOM.FieldName = "DeliveryUOM";
            this.col1DeliveryUOM.Name = "col1DeliveryUOM";
            // 
            // col1DeliveryQty
            // 
            resources.ApplyResources(this.col1DeliveryQty, "col1DeliveryQty");
            this.col1DeliveryQty.FieldName = "DeliveryQty";
            this.col1DeliveryQty.Name = "col1DeliveryQty";
            // 
            // col1DeliveryRate
            // 
            resources.ApplyResources(this.col1DeliveryRate, "col1DeliveryRate");
            this.col1DeliveryRate.FieldName = "DeliveryRate";
            this.col1DeliveryRate.Name = "col1DeliveryRate";
            // 
            // gridctrDO
            // 
            resources.ApplyResources(this.gridctrDO, "gridctrDO");
            this.gridctrDO.MainView = this.gvItemGroup;
            this.gridctrDO.Name = "gridctrDO";
            this.gridctrDO.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_Checked,
            this.repositoryItemLookUpEdit1_TaxType,
            this.repositoryItemLookUpEdit_UOM});
            this.gridctrDO.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItemGroup});
            // 
            // gvItemGroup
            // 
            this.gvItemGroup.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colItemCode,
            this.colDescription,
            this.colDeliveryUOM,
            this.colDeliveryQty,
            this.colDeliveryRate,
            this.colUnitPrice,
            this.colDiscount,
            this.colTaxType,
            this.colTaxRate,
            this.colDeliveryDate,
            this.colEstimatedDeliveryDate,
            this.colLocation,
            this.colProjNo,
            this.colDeptNo,
            this.colYourPONo,
            this.colYourPODate,
            this.colSODocNo,
            this.colSubTotal});
            this.gvItemGroup.GridControl = this.gridctrDO;
            this.gvItemGroup.Name = "gvItemGroup";
            this.gvItemGroup.OptionsCustomization.AllowFilter = false;
            this.gvItemGroup.OptionsDetail.AllowZoomDetail = false;
            this.gvItemGroup.OptionsDetail.ShowDetailTabs = false;
            this.gvItemGroup.OptionsView.ShowGroupPanel = false;
            this.gvItemGroup.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending)});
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
            this.colDescription.FieldName = "Decription";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDeliveryUOM
            // 
            resources.ApplyResources(this.colDeliveryUOM, "colDeliveryUOM");
            this.colDeliveryUOM.ColumnEdit = this.repositoryItemLookUpEdit_UOM;
            this.colDeliveryUOM.FieldName = "DeliveryUOM";
            this.colDeliveryUOM.Name = "colDeliveryUOM";
            this.colDeliveryUOM.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit_UOM
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit_UOM, "repositoryItemLookUpEdit_UOM");
            this.repositoryItemLookUpEdit_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit_UOM.Buttons"))))});
            this.repositoryItemLookUpEdit_UOM.Name = "repositoryItemLookUpEdit_UOM";
            // 
            // colDeliveryQty
            // 
            resources.ApplyResources(this.colDeliveryQty, "colDeliveryQty");
            this.colDeliveryQty.FieldName = "DeliveryQty";
            this.colDeliveryQty.Name = "colDeliveryQty";
            this.colDeliveryQty.OptionsColumn.AllowEdit = false;
            // 
            // colDeliveryRate
            // 
            resources.ApplyResources(this.colDeliveryRate, "colDeliveryRate");
            this.colDeliveryRate.FieldName = "DeliveryRate";
            this.colDeliveryRate.Name = "colDeliveryRate";
            this.colDeliveryRate.OptionsColumn.AllowEdit = false;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.OptionsColumn.AllowEdit = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEdit1_TaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEdit1_TaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1_TaxType, "repositoryItemLookUpEdit1_TaxType");
            this.repositoryItemLookUpEdit1_TaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1_TaxType.Buttons"))))});
            this.repositoryItemLookUpEdit1_TaxType.Name = "repositoryItemLookUpEdit1_TaxType";
            // 
            // colTaxRate
            // 
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            this.colTaxRate.OptionsColumn.AllowEdit = false;
            // 
            // colDeliveryDate
            // 
            resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
            this.colDeliveryDate.FieldName = "DeliveryDate";
            this.colDeliveryDate.Name = "colDeliveryDate";
            this.colDeliveryDate.OptionsColumn.AllowEdit = false;
            // 
            // colEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.colEstimatedDeliveryDate, "colEstimatedDeliveryDate");
            this.colEstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
            this.colEstimatedDeliveryDate.Name = "colEstimatedDeliveryDate";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colYourPONo
            // 
            resources.ApplyResources(this.colYourPONo, "colYourPONo");
            this.colYourPONo.FieldName = "YourPONo";
            this.colYourPONo.Name = "colYourPONo";
            // 
            // colYourPODate
            // 
            resources.ApplyResources(this.colYourPODate, "colYourPODate");
            this.colYourPODate.FieldName = "YourPODate";
            this.colYourPODate.Name = "colYourPODate";
            // 
            // colSODocNo
            // 
            resources.ApplyResources(this.colSODocNo, "colSODocNo");
            this.colSODocNo.FieldName = "SODocNo";
            this.colSODocNo.Name = "colSODocNo";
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
            this.pnTop.Controls.Add(this.txtDebtorName);
            this.pnTop.Controls.Add(this.label3);
            this.pnTop.Controls.Add(this.txtDebtor);
            this.pnTop.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // txtDebtorName
            // 
            resources.ApplyResources(this.txtDebtorName, "txtDebtorName");
            this.txtDebtorName.Name = "txtDebtorName";
            this.txtDebtorName.Properties.Mask.EditMask = resources.GetString("txtDebtorName.Properties.Mask.EditMask");
            this.txtDebtorName.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtDebtor
            // 
            resources.ApplyResources(this.txtDebtor, "txtDebtor");
            this.txtDebtor.Name = "txtDebtor";
            this.txtDebtor.Properties.Mask.EditMask = resources.GetString("txtDebtor.Properties.Mask.EditMask");
            this.txtDebtor.Properties.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.gridctrDO);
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
            this.txtTotal.Properties.Mask.EditMask = resources.GetString("txtTotal.Properties.Mask.EditMask");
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
            // FormDeliveryOrder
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
            this.Name = "FormDeliveryOrder";
            ((System.ComponentModel.ISupportInitialize)(this.gridctrDO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Checked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1_TaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebtor.Properties)).EndInit();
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
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit_UOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1_TaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.TextEdit txtDebtor;
        private DevExpress.XtraEditors.TextEdit txtDebtorName;
        private DevExpress.XtraEditors.TextEdit txtTotal;
        private DevExpress.XtraGrid.Columns.GridColumn col1Debtor;
        private DevExpress.XtraGrid.Columns.GridColumn col1DeliveryQty;
        private DevExpress.XtraGrid.Columns.GridColumn col1DeliveryRate;
        private DevExpress.XtraGrid.Columns.GridColumn col1DeliveryUOM;
        private DevExpress.XtraGrid.Columns.GridColumn col1ItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colYourPODate;
        private DevExpress.XtraGrid.Columns.GridColumn colYourPONo;
        private DevExpress.XtraGrid.GridControl gridctrDO;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItemGroup;
        private FormDRProcessingCmd myCmdForm;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSODocNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
    }
}
