/*
 * Shows payment methods in a read-only grid and routes add, edit and delete to a command object
 * and a dialog. The constructor registers UpdateDataSet with the static
 * PaymentMethodCommand.DataSetUpdate list for this database setting, and the FormClosed handler
 * removes it again. Load fills the grid and sets PaymentMethod as the table's primary key, which
 * UpdateDataSet needs in order to find rows. Add and edit never reload the grid themselves; rows
 * change only when UpdateDataSet is called with a changed data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.GeneralMaint.PaymentMethod
{
    [SingleInstanceThreadForm]
    public partial class FormPaymentMethodMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private PaymentMethodCommand myPaymentMethodCommand;
        private DBSetting myDBSetting;
        /// <summary>
        /// Kept so that FormClosed can remove this exact delegate instance from the shared update
        /// list.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        public FormPaymentMethodMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The command is created before InitFormControls and the registration below, because
            // both of those rely on the fields set here.
            myPaymentMethodCommand = PaymentMethodCommand.Create(dbSetting);
            myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            InitFormControls();

            PaymentMethodCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Payment_Method_Maintenance.htm");
            TelroNex.ActivityStream.Activity.Log(dbSetting, string.Empty, 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.OpenedPaymentMethodMaintenanceWindow, myUserAuthentication.LoginUserID), string.Empty);
        }

        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            // Registers the overdraft limit for currency formatting and the bank charge rate for
            // percent formatting, and InitControls then applies those formats to this form.
            util.AddField("ODLimit", "Currency");
            util.AddField("BankChargePercent", "Percent");
            util.InitControls(this);
            
            bool taxUsed = false;

            try
            {
                // If reading the tax setting throws, the exception is swallowed and taxUsed stays
                // false, so the tax columns stay hidden.
                taxUsed = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
            }
            catch
            {

            }

            colBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = taxUsed;
            colBankChargeTaxType.Visible = taxUsed;

            // Only the customization-form entry is switched here; this column's visibility is left
            // as the designer resources set it.
            colBankChargeTaxRegisterNo.OptionsColumn.ShowInCustomizationForm = taxUsed;
        }

        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dt = (DataTable)gridControlPaymentMethod.DataSource;
            // Until Load has set the primary key, Rows.Find cannot work, so any update that
            // arrives before the grid is loaded is ignored.
            if (dt.PrimaryKey.Length == 0)
                return;

            DataTable dtUpdate = ds.Tables[0];

            // Only the first row of the first table is read. A newly added row has no original
            // version, so its current code is used; for any other row, the original code is used
            // to find the grid row as it was before the change.
            string key = (dtUpdate.Rows[0].RowState == System.Data.DataRowState.Added) ?
                dtUpdate.Rows[0]["PaymentMethod"].ToString() : dtUpdate.Rows[0]["PaymentMethod", System.Data.DataRowVersion.Original].ToString();
            DataRow row = dt.Rows.Find(key);

            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A code missing from the grid, such as a newly added "CHQ", gets a fresh detached
                // row, which is added to the table after its values are filled in.
                if (row == null)
                    row = dt.NewRow();

                // Only the columns whose names appear in both tables are copied; grid columns that
                // the update does not carry keep their old values.
                foreach (System.Data.DataColumn dc in row.Table.Columns)
                {
                    int index = dtUpdate.Columns.IndexOf(dc.ColumnName);
                    if (index >= 0)
                        row[dc] = dtUpdate.Rows[0][index];
                }

                row.EndEdit();
                if (row.RowState == System.Data.DataRowState.Detached)
                    dt.Rows.Add(row);

                // Moves focus to the row whose code equals the key, so the user sees the record
                // that has just been saved.
                for (int i = 0; i < gridView1.RowCount; i++)
                {
                    DataRow browseRow = gridView1.GetDataRow(i);
                    if (browseRow != null && browseRow["PaymentMethod"].ToString() == key)
                    {
                        gridView1.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                if (row != null)
                    row.Delete();

                // AcceptChanges removes the deleted row from the table, so it leaves the grid
                // instead of staying behind as a deleted row.
                dt.AcceptChanges();
            }
        }

        private void FormPaymentMethodMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                gridControlPaymentMethod.DataSource = myPaymentMethodCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)gridControlPaymentMethod.DataSource;
                // This key is what Rows.Find in UpdateDataSet looks up.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["PaymentMethod"] };
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
                // If the data cannot be loaded, the error is shown and the form closes before the
                // grid layout is set up.
                this.Close();
                return;
            }
            new UDF.UDFUtil(myDBSetting).SetupGrid(gridView1, "PaymentMethod", false);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        private void FormPaymentMethodMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these shortcuts reach the form first. They press the buttons so
            // that each button's enabled state and access check still apply.
            if (e.KeyCode == Keys.Insert)
            {
                if (btnAdd.Enabled)
                    btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (btnDelete.Enabled)
                    btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (btnEdit.Enabled)
                    btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each action first checks its own access-right code and stops quietly when the check
            // fails.
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PAYMENTMETHOD_NEW", this))
            {
                return;
            }

            PaymentMethodEntity entity;
            try
            {
                entity = myPaymentMethodCommand.NewPaymentMethod();
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
                return;
            }
            using (DialogPaymentMethodMaintenance frmDialog = new DialogPaymentMethodMaintenance(entity))
            {
                frmDialog.ShowDialog();
            }

        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PAYMENTMETHOD_EDIT", this))
            {
                return;
            }

            DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow != null)
            {
                PaymentMethodEntity entity;
                try
                {
                    entity = myPaymentMethodCommand.GetPaymentMethod(focusedRow["PaymentMethod"].ToString());
                }
                catch (AppException exc)
                {
                    AppMessage.ShowErrorMessage(exc.Message);
                    return;
                }
                using (DialogPaymentMethodMaintenance frmDialog = new DialogPaymentMethodMaintenance(entity))
                {
                    frmDialog.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_PAYMENTMETHOD_DELETE", this))
            {
                return;
            }

            DataRow focusedRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (focusedRow != null)
            {
                string paymentMethod = focusedRow["PaymentMethod"].ToString();
                // Nothing is deleted until the user confirms. An AppException from the delete is
                // shown, and the grid is left as it is.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.Confirm_Delete_NamedByKey, myPaymentMethodCommand.DisplayName, paymentMethod)))
                {
                    try
                    {
                        myPaymentMethodCommand.DeletePaymentMethod(paymentMethod);
                    }
                    catch (AppException exc)
                    {
                         AppMessage.ShowErrorMessage(exc.Message);
                    }
                }
            }
        }

        private void gridControlPaymentMethod_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }

        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            // A value of "T" is shown as Inclusive, and any other non-null value is shown as
            // Exclusive; setting Handled keeps the editor from applying its own formatting.
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(GeneralMaintStringId.Inclusive);
            else
                e.Value = Localizer.GetString(GeneralMaintStringId.Exclusive);
            
            e.Handled = true;
        }

        private void FormPaymentMethodMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myUpdateDataSetDelegate != null)
            {
                PaymentMethodCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                // Setting the field to null means the removal runs only once, even if this handler
                // is raised again.
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
