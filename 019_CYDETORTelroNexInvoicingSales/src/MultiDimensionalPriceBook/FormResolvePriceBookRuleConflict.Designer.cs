namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook {
    partial class FormResolvePriceBookRuleConflict {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResolvePriceBookRuleConflict));
            this.gcPriceBookRule = new DevExpress.XtraGrid.GridControl();
            this.gvPriceBookRule = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRuleNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGEQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gcPriceBookRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBookRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcPriceBookRule
            // 
            resources.ApplyResources(this.gcPriceBookRule, "gcPriceBookRule");
            this.gcPriceBookRule.MainView = this.gvPriceBookRule;
            this.gcPriceBookRule.Name = "gcPriceBookRule";
            this.gcPriceBookRule.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPriceBookRule});
            // 
            // gvPriceBookRule
            // 
            this.gvPriceBookRule.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRuleNo,
            this.colFromDate,
            this.colToDate,
            this.colFromItemType,
            this.colToItemType,
            this.colFromItemGroup,
            this.colToItemGroup,
            this.colFromItemCode,
            this.colToItemCode,
            this.colUOM,
            this.colFromLocation,
            this.colToLocation,
            this.colFromProjNo,
            this.colToProjNo,
            this.colFromDeptNo,
            this.colToDeptNo,
            this.colFromSalesAgent,
            this.colToSalesAgent,
            this.colFromPriceCategory,
            this.colToPriceCategory,
            this.colFromDebtorType,
            this.colToDebtorType,
            this.colFromAreaCode,
            this.colToAreaCode,
            this.colFromDebtorCode,
            this.colToDebtorCode,
            this.colCurrencyCode,
            this.colDisplayTerm,
            this.colGEQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colWeight,
            this.colPriority});
            this.gvPriceBookRule.GridControl = this.gcPriceBookRule;
            this.gvPriceBookRule.Name = "gvPriceBookRule";
            this.gvPriceBookRule.OptionsBehavior.Editable = false;
            this.gvPriceBookRule.OptionsSelection.MultiSelect = true;
            this.gvPriceBookRule.OptionsView.ColumnAutoWidth = false;
            this.gvPriceBookRule.DoubleClick += new System.EventHandler(this.gvPriceBookRule_DoubleClick);
            // 
            // colRuleNo
            // 
            resources.ApplyResources(this.colRuleNo, "colRuleNo");
            this.colRuleNo.FieldName = "RuleNo";
            this.colRuleNo.Name = "colRuleNo";
            this.colRuleNo.OptionsColumn.AllowEdit = false;
            this.colRuleNo.OptionsColumn.ReadOnly = true;
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            // 
            // colFromItemType
            // 
            resources.ApplyResources(this.colFromItemType, "colFromItemType");
            this.colFromItemType.FieldName = "FromItemType";
            this.colFromItemType.Name = "colFromItemType";
            // 
            // colToItemType
            // 
            resources.ApplyResources(this.colToItemType, "colToItemType");
            this.colToItemType.FieldName = "ToItemType";
            this.colToItemType.Name = "colToItemType";
            // 
            // colFromItemGroup
            // 
            resources.ApplyResources(this.colFromItemGroup, "colFromItemGroup");
            this.colFromItemGroup.FieldName = "FromItemGroup";
            this.colFromItemGroup.Name = "colFromItemGroup";
            // 
            // colToItemGroup
            // 
            resources.ApplyResources(this.colToItemGroup, "colToItemGroup");
            this.colToItemGroup.FieldName = "ToItemGroup";
            this.colToItemGroup.Name = "colToItemGroup";
            // 
            // colFromItemCode
            // 
            resources.ApplyResources(this.colFromItemCode, "colFromItemCode");
            this.colFromItemCode.FieldName = "FromItemCode";
            this.colFromItemCode.Name = "colFromItemCode";
            // 
            // colToItemCode
            // 
            resources.ApplyResources(this.colToItemCode, "colToItemCode");
            this.colToItemCode.FieldName = "ToItemCode";
            this.colToItemCode.Name = "colToItemCode";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colFromLocation
            // 
            resources.ApplyResources(this.colFromLocation, "colFromLocation");
            this.colFromLocation.FieldName = "FromLocation";
            this.colFromLocation.Name = "colFromLocation";
            // 
            // colToLocation
            // 
            resources.ApplyResources(this.colToLocation, "colToLocation");
            this.colToLocation.FieldName = "ToLocation";
            this.colToLocation.Name = "colToLocation";
            // 
            // colFromProjNo
            // 
            resources.ApplyResources(this.colFromProjNo, "colFromProjNo");
            this.colFromProjNo.FieldName = "FromProjNo";
            this.colFromProjNo.Name = "colFromProjNo";
            // 
            // colToProjNo
            // 
            resources.ApplyResources(this.colToProjNo, "colToProjNo");
            this.colToProjNo.FieldName = "ToProjNo";
            this.colToProjNo.Name = "colToProjNo";
            // 
            // colFromDeptNo
            // 
            resources.ApplyResources(this.colFromDeptNo, "colFromDeptNo");
            this.colFromDeptNo.FieldName = "FromDeptNo";
            this.colFromDeptNo.Name = "colFromDeptNo";
            // 
            // colToDeptNo
            // 
            resources.ApplyResources(this.colToDeptNo, "colToDeptNo");
            this.colToDeptNo.FieldName = "ToDeptNo";
            this.colToDeptNo.Name = "colToDeptNo";
            // 
            // colFromSalesAgent
            // 
            resources.ApplyResources(this.colFromSalesAgent, "colFromSalesAgent");
            this.colFromSalesAgent.FieldName = "FromSalesAgent";
            this.colFromSalesAgent.Name = "colFromSalesAgent";
            // 
            // colToSalesAgent
            // 
            resources.ApplyResources(this.colToSalesAgent, "colToSalesAgent");
            this.colToSalesAgent.FieldName = "ToSalesAgent";
            this.colToSalesAgent.Name = "colToSalesAgent";
            // 
            // colFromPriceCategory
            // 
            resources.ApplyResources(this.colFromPriceCategory, "colFromPriceCategory");
            this.colFromPriceCategory.FieldName = "FromPriceCategory";
            this.colFromPriceCategory.Name = "colFromPriceCategory";
            // 
            // colToPriceCategory
            // 
            resources.ApplyResources(this.colToPriceCategory, "colToPriceCategory");
            this.colToPriceCategory.FieldName = "ToPriceCategory";
            this.colToPriceCategory.Name = "colToPriceCategory";
            // 
            // colFromDebtorType
            // 
            resources.ApplyResources(this.colFromDebtorType, "colFromDebtorType");
            this.colFromDebtorType.FieldName = "FromDebtorType";
            this.colFromDebtorType.Name = "colFromDebtorType";
            // 
            // colToDebtorType
            // 
            resources.ApplyResources(this.colToDebtorType, "colToDebtorType");
            this.colToDebtorType.FieldName = "ToDebtorType";
            this.colToDebtorType.Name = "colToDebtorType";
            // 
            // colFromAreaCode
            // 
            resources.ApplyResources(this.colFromAreaCode, "colFromAreaCode");
            this.colFromAreaCode.FieldName = "FromAreaCode";
            this.colFromAreaCode.Name = "colFromAreaCode";
            // 
            // colToAreaCode
            // 
            resources.ApplyResources(this.colToAreaCode, "colToAreaCode");
            this.colToAreaCode.FieldName = "ToAreaCode";
            this.colToAreaCode.Name = "colToAreaCode";
            // 
            // colFromDebtorCode
            // 
            resources.ApplyResources(this.colFromDebtorCode, "colFromDebtorCode");
            this.colFromDebtorCode.FieldName = "FromDebtorCode";
            this.colFromDebtorCode.Name = "colFromDebtorCode";
            // 
            // colToDebtorCode
            // 
            resources.ApplyResources(this.colToDebtorCode, "colToDebtorCode");
            this.colToDebtorCode.FieldName = "ToDebtorCode";
            this.colToDebtorCode.Name = "colToDebtorCode";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colGEQty
            // 
            resources.ApplyResources(this.colGEQty, "colGEQty");
            this.colGEQty.FieldName = "GEQty";
            this.colGEQty.Name = "colGEQty";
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
            // colWeight
            // 
            resources.ApplyResources(this.colWeight, "colWeight");
            this.colWeight.FieldName = "Weight";
            this.colWeight.Name = "colWeight";
            // 
            // colPriority
            // 
            resources.ApplyResources(this.colPriority, "colPriority");
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormResolvePriceBookRuleConflict
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gcPriceBookRule);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormResolvePriceBookRuleConflict";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResolvePriceBookRuleConflict_FormClosing);
            this.Load += new System.EventHandler(this.FormResolvePriceBookRuleConflict_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcPriceBookRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBookRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcPriceBookRule;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPriceBookRule;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colFromLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colToLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colFromProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colToSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colFromPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colToPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colGEQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
    }
}
