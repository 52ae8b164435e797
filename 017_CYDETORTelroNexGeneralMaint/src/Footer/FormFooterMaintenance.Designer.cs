namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    partial class FormFooterMaintenance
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFooterMaintenance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnQuickConfig = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.gridcontrolFooter = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFooterName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddToNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFormula = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostToGL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParamCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParamVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParamDecimal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParamDefaultValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddToExtraDiscountAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridcontrolFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.sbtnQuickConfig);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Name = "panel1";
            // 
            // sbtnQuickConfig
            // 
            resources.ApplyResources(this.sbtnQuickConfig, "sbtnQuickConfig");
            this.sbtnQuickConfig.Name = "sbtnQuickConfig";
            this.sbtnQuickConfig.Click += new System.EventHandler(this.sbtnQuickConfig_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // gridcontrolFooter
            // 
            resources.ApplyResources(this.gridcontrolFooter, "gridcontrolFooter");
            this.gridcontrolFooter.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridcontrolFooter.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridcontrolFooter.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridcontrolFooter.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridcontrolFooter.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridcontrolFooter.MainView = this.gridView1;
            this.gridcontrolFooter.Name = "gridcontrolFooter";
            this.gridcontrolFooter.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridcontrolFooter.UseEmbeddedNavigator = true;
            this.gridcontrolFooter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridcontrolFooter.DoubleClick += new System.EventHandler(this.gridcontrolFooter_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFooterName,
            this.colEnable,
            this.colCaption,
            this.colAddToNetTotal,
            this.colFormula,
            this.colPostToGL,
            this.colAccNo,
            this.colTaxType,
            this.colParamCaption,
            this.colParamVisible,
            this.colParamDecimal,
            this.colParamDefaultValue,
            this.colAddToExtraDiscountAmount});
            this.gridView1.GridControl = this.gridcontrolFooter;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colFooterName
            // 
            resources.ApplyResources(this.colFooterName, "colFooterName");
            this.colFooterName.FieldName = "FooterName";
            this.colFooterName.Name = "colFooterName";
            this.colFooterName.OptionsColumn.AllowEdit = false;
            this.colFooterName.OptionsColumn.ReadOnly = true;
            this.colFooterName.OptionsFilter.AllowFilter = false;
            // 
            // colEnable
            // 
            resources.ApplyResources(this.colEnable, "colEnable");
            this.colEnable.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colEnable.FieldName = "Enable";
            this.colEnable.Name = "colEnable";
            this.colEnable.OptionsColumn.AllowEdit = false;
            this.colEnable.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colCaption
            // 
            resources.ApplyResources(this.colCaption, "colCaption");
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.OptionsColumn.AllowEdit = false;
            this.colCaption.OptionsColumn.ReadOnly = true;
            // 
            // colAddToNetTotal
            // 
            resources.ApplyResources(this.colAddToNetTotal, "colAddToNetTotal");
            this.colAddToNetTotal.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colAddToNetTotal.FieldName = "AddToNetTotal";
            this.colAddToNetTotal.Name = "colAddToNetTotal";
            this.colAddToNetTotal.OptionsColumn.AllowEdit = false;
            this.colAddToNetTotal.OptionsColumn.ReadOnly = true;
            // 
            // colFormula
            // 
            resources.ApplyResources(this.colFormula, "colFormula");
            this.colFormula.FieldName = "Formula";
            this.colFormula.Name = "colFormula";
            this.colFormula.OptionsColumn.AllowEdit = false;
            this.colFormula.OptionsColumn.ReadOnly = true;
            // 
            // colPostToGL
            // 
            resources.ApplyResources(this.colPostToGL, "colPostToGL");
            this.colPostToGL.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPostToGL.FieldName = "PostToGL";
            this.colPostToGL.Name = "colPostToGL";
            this.colPostToGL.OptionsColumn.AllowEdit = false;
            this.colPostToGL.OptionsColumn.ReadOnly = true;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            this.colAccNo.OptionsColumn.ReadOnly = true;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colParamCaption
            // 
            resources.ApplyResources(this.colParamCaption, "colParamCaption");
            this.colParamCaption.FieldName = "ParamCaption";
            this.colParamCaption.Name = "colParamCaption";
            this.colParamCaption.OptionsColumn.AllowEdit = false;
            this.colParamCaption.OptionsColumn.ReadOnly = true;
            // 
            // colParamVisible
            // 
            resources.ApplyResources(this.colParamVisible, "colParamVisible");
            this.colParamVisible.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colParamVisible.FieldName = "ParamVisible";
            this.colParamVisible.Name = "colParamVisible";
            this.colParamVisible.OptionsColumn.AllowEdit = false;
            this.colParamVisible.OptionsColumn.ReadOnly = true;
            // 
            // colParamDecimal
            // 
            resources.ApplyResources(this.colParamDecimal, "colParamDecimal");
            this.colParamDecimal.FieldName = "ParamDecimal";
            this.colParamDecimal.Name = "colParamDecimal";
            this.colParamDecimal.OptionsColumn.AllowEdit = false;
            this.colParamDecimal.OptionsColumn.ReadOnly = true;
            // 
            // colParamDefaultValue
            // 
            resources.ApplyResources(this.colParamDefaultValue, "colParamDefaultValue");
            this.colParamDefaultValue.FieldName = "ParamDefaultValue";
            this.colParamDefaultValue.Name = "colParamDefaultValue";
            this.colParamDefaultValue.OptionsColumn.AllowEdit = false;
            this.colParamDefaultValue.OptionsColumn.ReadOnly = true;
            // 
            // colAddToExtraDiscountAmount
            // 
            resources.ApplyResources(this.colAddToExtraDiscountAmount, "colAddToExtraDiscountAmount");
            this.colAddToExtraDiscountAmount.FieldName = "AddToCalculateExtraDiscountAmount";
            this.colAddToExtraDiscountAmount.Name = "colAddToExtraDiscountAmount";
            this.colAddToExtraDiscountAmount.OptionsColumn.AllowEdit = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Footer_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormFooterMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridcontrolFooter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormFooterMaintenance";
            this.Load += new System.EventHandler(this.FormFooterMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFooterMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridcontrolFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnQuickConfig;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAddToExtraDiscountAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colAddToNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colEnable;
        private DevExpress.XtraGrid.Columns.GridColumn colFooterName;
        private DevExpress.XtraGrid.Columns.GridColumn colFormula;
        private DevExpress.XtraGrid.Columns.GridColumn colParamCaption;
        private DevExpress.XtraGrid.Columns.GridColumn colParamDecimal;
        private DevExpress.XtraGrid.Columns.GridColumn colParamDefaultValue;
        private DevExpress.XtraGrid.Columns.GridColumn colParamVisible;
        private DevExpress.XtraGrid.Columns.GridColumn colPostToGL;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.GridControl gridcontrolFooter;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
