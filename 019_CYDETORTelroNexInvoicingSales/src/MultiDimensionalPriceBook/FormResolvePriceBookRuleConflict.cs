/*
 * Shows a modal picker over a table of conflicting price book rules and returns the row the user
 * chooses. The static ResolvePriceBookRuleConflict builds the form around the caller's DataTable,
 * binds it straight to the grid, and returns the chosen row only when the dialog ends with OK. The
 * OK button, a double click and the closing handler all take the focused grid row and store it in
 * mySelectedRow. If no row is focused, the dialog shows an error and stays open. Module settings
 * decide which dimension columns are visible, both at load and whenever the module controller
 * reports a change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook {
    public partial class FormResolvePriceBookRuleConflict : DevExpress.XtraEditors.XtraForm {
        #region Variable

        private DBSetting myDBSetting;
        /// <summary>
        /// Stays null until a focused row is accepted; callers read it through SelectedRow.
        /// </summary>
        private System.Data.DataRow mySelectedRow = null;

        #endregion Variable

        public DataRow SelectedRow {
            get { return mySelectedRow; }
        }

        #region Public Static Method

        /// <summary>
        /// Any result other than OK yields null. The form is disposed when the using block ends,
        /// but the returned DataRow still belongs to the caller's table.
        /// </summary>
        public static DataRow ResolvePriceBookRuleConflict(DBSetting dbSetting, DataTable table) {
            using (FormResolvePriceBookRuleConflict frm = new FormResolvePriceBookRuleConflict(dbSetting, table)) {
                if (frm.ShowDialog() == DialogResult.OK)
                    return frm.SelectedRow;
                else
                    return null;
            }
        }

        #endregion Public Static Method

        public FormResolvePriceBookRuleConflict(DBSetting dbSetting, DataTable table) {
            InitializeComponent();

            this.AfterInitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // Must be assigned before InitFormControls runs, because that method builds its
            // FormControlUtil from this setting.
            myDBSetting = dbSetting;

            gcPriceBookRule.DataSource = table;

            InitFormControls();
        }

        private void InitFormControls() {
            // Init FormControlUtil
            FormControlUtil util = new FormControlUtil(myDBSetting);

            // Register Settings
            util.AddField("GEQty", "Quantity");
            // Each AddField pairs a grid field with a format category, and all of them must come
            // before InitControls, which then creates the controls.
            util.AddField("FromDate", "Date");
            util.AddField("ToDate", "Date");
            util.AddField("UnitPrice", "Price");
            util.AddField("Priority", "Integer");

            // Start creating controls
            util.InitControls(this);
        }

        private void InvokeModuleFeature(ModuleController controller) {
            // The passed controller is ignored. BeginInvoke queues SetModuleFeature on the form's
            // UI thread, where it reads the current controller again.
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        private void SetModuleFeature() {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            this.colFromLocation.Visible = controller.MultiLocationStock.Enable;
            // A hidden column is also removed from the customization list, so users cannot bring
            // it back.
            this.colFromLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
            this.colToLocation.Visible = controller.MultiLocationStock.Enable;
            this.colToLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
            this.colFromProjNo.Visible = controller.Project.Enable;
            this.colFromProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
            this.colToProjNo.Visible = controller.Project.Enable;
            this.colToProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
            this.colFromDeptNo.Visible = controller.Department.Enable;
            this.colFromDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
            this.colCurrencyCode.Visible = controller.MultiCurrency.Enable;
            this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
        }

        private void FormResolvePriceBookRuleConflict_Load(object sender, EventArgs e) {
            var customizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPriceBookRule);
            // Runs once before the listener is registered, so the first display already matches
            // the current modules.
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
        }

        private void sbtnOK_Click(object sender, EventArgs e) {
            this.ValidateFocusedRow();
        }

        private void ValidateFocusedRow() {
            // GetDataRow gives null when the focus is not on a data row, for example when the grid
            // is empty.
            DataRow row = this.gvPriceBookRule.GetDataRow(this.gvPriceBookRule.FocusedRowHandle);
            if (row == null) {
                AppMessage.ShowErrorMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorMessage_ChooseOnePriceBookRule, new object[0]));
                // Resetting the result to None cancels the automatic close from the OK button, so
                // the dialog stays open.
                this.DialogResult = DialogResult.None;
            } else {
                mySelectedRow = row;
            }
        }

        /// <summary>
        /// On a confirmed close the focused row is recorded again. ResolvePriceBookRuleConflict
        /// still returns null unless the result is OK.
        /// </summary>
        private void FormResolvePriceBookRuleConflict_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.DialogResult == DialogResult.OK) {
                this.ValidateFocusedRow();
                if (this.DialogResult == DialogResult.None)
                    e.Cancel = true;
            }
        }

        private void gvPriceBookRule_DoubleClick(object sender, EventArgs e) {
            DataRow focusedRow = this.gvPriceBookRule.GetDataRow(this.gvPriceBookRule.FocusedRowHandle);

            if (focusedRow == null) {
                return;
            } else {
                this.mySelectedRow = focusedRow;
                // Setting DialogResult on a modal form closes it, and the closing handler still
                // checks the focused row again.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
