/*
 * Shows a read-only grid of price book rules and lets the user switch it between the two tables
 * passed to the constructor: the grid starts on the full table, and the check box swaps it to the
 * highest table when checked and back when unchecked. The columns for location, project,
 * department and currency are shown or hidden from the module controller's feature flags. Those
 * flags are applied once when the form loads. The form then registers as a controller listener,
 * and later notifications re-apply them on the form's thread through BeginInvoke.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    public class FormSelectedPriceBookRule : DevExpress.XtraEditors.XtraForm
    {
        protected CYDETOR.Data.DBSetting myDBSetting = null;
        protected ModuleControl myModuleControl = null;

        /// <summary>
        /// Grid source while the check box is unchecked, and the initial source set by the
        /// constructor.
        /// </summary>
        private DataTable myFullTable;
        /// <summary>
        /// Grid source while the check box is checked.
        /// </summary>
        private DataTable myHighestTable;

        #region Designer Fields

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAll;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colFromAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colFromPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colFromProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colGEQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colToDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colToLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colToPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colToProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.GridControl gcPriceBookRule;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPriceBookRule;

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the grid control used below is created
        /// there; binding fullTable here makes the grid start on the full table.
        /// </summary>
        public FormSelectedPriceBookRule(CYDETOR.Data.DBSetting dbSetting, DataTable fullTable, 
            DataTable highestTable)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            myModuleControl = ModuleControl.GetOrCreate(dbSetting);
            this.Icon = Application.Icon;
            gcPriceBookRule.DataSource = fullTable;

            this.myFullTable = fullTable;
            this.myHighestTable = highestTable;
            Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, 
                "Multi_Dimensional_Price_Book.htm");
        }

        /// <summary>
        /// Listener callback from the module controller. The controller argument is not used,
        /// because SetModuleFeature reads the current controller from myModuleControl. BeginInvoke
        /// queues the update on the thread that owns the form's handle and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Each column gets the same flag for Visible and ShowInCustomizationForm, so a column for
        /// a disabled module is hidden and also left out of the column chooser, where the user
        /// could otherwise restore it. For example, with MultiCurrency disabled, colCurrencyCode is
        /// neither shown nor offered. The same method runs at load and on every controller
        /// notification.
        /// </summary>
        void SetModuleFeature()
        {
            ModuleController controller = myModuleControl.ModuleController;

            colFromLocation.Visible = controller.MultiLocationStock.Enable;
            colFromLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
            colToLocation.Visible = controller.MultiLocationStock.Enable;
            colToLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

            colFromProjNo.Visible = controller.Project.Enable;
            colFromProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
            colToProjNo.Visible = controller.Project.Enable;
            colToProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            colFromDeptNo.Visible = controller.Department.Enable;
            colFromDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            colCurrencyCode.Visible = controller.MultiCurrency.Enable;
            colCurrencyCode.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
        }

        /// <summary>
        /// Applies the flags right away, so the first paint already matches the enabled modules,
        /// and only then subscribes for later changes.
        /// </summary>
        private void FormSelectedPriceBookRule_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleControl.ModuleController.AddListener(
                            new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
        }

        /// <summary>
        /// Wired to EditValueChanged in InitializeComponent. Swapping DataSource rebinds the whole
        /// grid to the other table, so the same columns must exist in both tables for the field
        /// names to resolve.
        /// </summary>
        private void checkEditShowAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit chk = sender as CheckEdit;
            if (chk.Checked == true)
                gcPriceBookRule.DataSource = myHighestTable;
            else
                gcPriceBookRule.DataSource = myFullTable;
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions, sizes and positions come from the form's resources. The view is not editable,
        /// allows several rows to be selected, and keeps fixed column widths instead of fitting
        /// them to the grid, so the many columns scroll horizontally.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectedPriceBookRule));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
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
            this.checkEditShowAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPriceBookRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBookRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gcPriceBookRule);
            this.panelControl1.Controls.Add(this.checkEditShowAll);
            this.panelControl1.Name = "panelControl1";
            // 
            // gcPriceBookRule
            // 
            resources.ApplyResources(this.gcPriceBookRule, "gcPriceBookRule");
            this.gcPriceBookRule.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcPriceBookRule.EmbeddedNavigator.AccessibleDescription");
            this.gcPriceBookRule.EmbeddedNavigator.AccessibleName = resources.GetString("gcPriceBookRule.EmbeddedNavigator.AccessibleName");
            this.gcPriceBookRule.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcPriceBookRule.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.Anchor")));
            this.gcPriceBookRule.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.BackgroundImage")));
            this.gcPriceBookRule.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcPriceBookRule.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.ImeMode")));
            this.gcPriceBookRule.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.MaximumSize")));
            this.gcPriceBookRule.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.TextLocation")));
            this.gcPriceBookRule.EmbeddedNavigator.ToolTip = resources.GetString("gcPriceBookRule.EmbeddedNavigator.ToolTip");
            this.gcPriceBookRule.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcPriceBookRule.EmbeddedNavigator.ToolTipIconType")));
            this.gcPriceBookRule.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcPriceBookRule.EmbeddedNavigator.ToolTipTitle");
            this.gcPriceBookRule.MainView = this.gvPriceBookRule;
            this.gcPriceBookRule.Name = "gcPriceBookRule";
            this.gcPriceBookRule.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPriceBookRule});
            // 
            // gvPriceBookRule
            // 
            resources.ApplyResources(this.gvPriceBookRule, "gvPriceBookRule");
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
            // checkEditShowAll
            // 
            resources.ApplyResources(this.checkEditShowAll, "checkEditShowAll");
            this.checkEditShowAll.Name = "checkEditShowAll";
            this.checkEditShowAll.Properties.AccessibleDescription = resources.GetString("checkEditShowAll.Properties.AccessibleDescription");
            this.checkEditShowAll.Properties.AccessibleName = resources.GetString("checkEditShowAll.Properties.AccessibleName");
            this.checkEditShowAll.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowAll.Properties.AutoHeight")));
            this.checkEditShowAll.Properties.Caption = resources.GetString("checkEditShowAll.Properties.Caption");
            this.checkEditShowAll.Properties.DisplayValueChecked = resources.GetString("checkEditShowAll.Properties.DisplayValueChecked");
            this.checkEditShowAll.Properties.DisplayValueGrayed = resources.GetString("checkEditShowAll.Properties.DisplayValueGrayed");
            this.checkEditShowAll.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowAll.Properties.DisplayValueUnchecked");
            this.checkEditShowAll.EditValueChanged += new System.EventHandler(this.checkEditShowAll_CheckedChanged);
            // 
            // FormSelectedPriceBookRule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Name = "FormSelectedPriceBookRule";
            this.Load += new System.EventHandler(this.FormSelectedPriceBookRule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPriceBookRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBookRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAll.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
