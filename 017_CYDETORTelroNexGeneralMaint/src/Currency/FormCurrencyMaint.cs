/*
 * Shows currencies in a read-only grid and lets the user add, edit or delete them and open their
 * rate dialog, with each action checked against access rights and the multi-currency module
 * setting. The constructor gathers settings and the currency command and subscribes UpdateDataSet
 * to CurrencyCommand.DataSetUpdate. Load fills the grid, makes CurrencyCode the primary key and
 * starts listening for module changes. The button handlers only open dialogs or call the command.
 * The grid itself changes only in UpdateDataSet, which merges or removes one row by currency code.
 * FormClosed and Dispose undo the two subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    public partial class FormCurrencyMaint : XtraForm
    {
        public FormCurrencyMaint(DBSetting dbSetting)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();

            this.myDBSetting = dbSetting;

            this.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            
            this.myCurrencyCommand = CurrencyCommand.Create(dbSetting);

            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.AddField("BankBuyRate", "CurrencyRate");
            formControlUtil.AddField("BankSellRate", "CurrencyRate");
            formControlUtil.InitControls(this);

            // The delegate is kept in a field so FormClosed can pass the same instance to Remove,
            // keyed by the same DBSetting.
            CurrencyCommand.DataSetUpdate.Add(this.myDBSetting, this.myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Currency_Maintenance.htm");

            Activity.Log(
                    this.myDBSetting,
                    "",
                    0,
                    0,
                    Localizer.GetString(GeneralMaintStringId.OpenedCurrencyMaintenanceWindow, this.myUserAuthentication.LoginUserID),
                    "");
        }

        // For updating the grid when deleting/adding/modifying outside this window
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // The primary key is set only in Load. Until then, or if loading failed, notifications
            // are ignored, because Rows.Find would throw on a table without a key.
            DataTable dt = (DataTable)this.myGridControl.DataSource;
            if (dt.PrimaryKey.Length == 0)
                return;

            DataTable changedDT = ds.Tables[0];
            // Only the first row of the first table is read. Added rows have no original version,
            // so they use the current code. Modified or deleted rows use the original code, so the
            // old grid row is found even if the code changed.
            string CurrencyCode = changedDT.Rows[0].RowState == DataRowState.Added ? changedDT.Rows[0]["CurrencyCode"].ToString() : changedDT.Rows[0]["CurrencyCode", DataRowVersion.Original].ToString();
            DataRow masterRow = dt.Rows.Find(CurrencyCode);

            // An Update action covers both insert and modify. Any other action is treated as a
            // removal.
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // Add record
                if (masterRow == null)
                    masterRow = dt.NewRow();

                // Columns are matched by name, and columns missing from the changed table keep
                // their value. For example, a grid column added by the UDF setup stays as it is if
                // the notification lacks it.
                foreach (DataColumn col in masterRow.Table.Columns)
                {
                    int idx = changedDT.Columns.IndexOf(col.ColumnName);
                    if (idx >= 0)
                        masterRow[col] = changedDT.Rows[0][idx];
                }

                masterRow.EndEdit();
                // A row made by NewRow above is still Detached after EndEdit, and this is how the
                // code tells insert from modify.
                if (masterRow.RowState == DataRowState.Detached)
                    dt.Rows.Add(masterRow);

                // Scans the view's rows, which follow the grid's current sort and filter, and
                // focuses the first one whose code matches. If none matches, the focus stays where
                // it is.
                for (int i = 0; i < this.myGridView.RowCount; i++)
                {
                    DataRow row = this.myGridView.GetDataRow(i);
                    if (row != null && row["CurrencyCode"].ToString() == CurrencyCode)
                    {
                        this.myGridView.FocusedRowHandle = i;
                        return;
                    }
                }
            }
            else
            {
                if (masterRow != null)
                    masterRow.Delete();
                // AcceptChanges removes the Deleted row from dt.Rows. It also commits every other
                // pending change in the table, such as rows added by earlier updates.
                dt.AcceptChanges();
            }
        }

        private void fmCurrencyMaint_Load(object sender, EventArgs e)
        {
            try
            {
                this.myGridControl.DataSource = this.myCurrencyCommand.LoadBrowseTable();
                DataTable browseTable = (DataTable)this.myGridControl.DataSource;
                // This key makes Rows.Find in UpdateDataSet possible.
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["CurrencyCode"] };
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // A failed load closes the form before the UDF setup and the module listener are
                // registered.
                Close();
                return;
            }

            new UDFUtil(this.myDBSetting).SetupGrid(this.myGridView, "Currency", false);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.myGridView);

            // Applies the module state once now, then again each time the controller notifies the
            // listener.
            this.SetModuleFeature();
            this.myModuleDelegate = new ModuleControllerListenerDelegate(this.InvokeSetModuleFeature);
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
        }

        private void FormCurrencyMaint_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the form before the grid.
            // Requiring Visible stops the shortcuts from firing buttons hidden by
            // SetModuleFeature.
            if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled && this.btnAdd.Visible)
            {
                this.btnAdd.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && this.btnDelete.Enabled && this.btnDelete.Visible)
            {
                this.btnDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F2 && this.btnEdit.Enabled && this.btnEdit.Visible)
            {
                this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnCurrencyRate_Click(object sender, EventArgs e)
        {
            DataRow row = this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
            // The comparison ignores case, so a code differing only in case from the local
            // currency code also gets no rate dialog.
            if (row != null && string.Compare(row["CurrencyCode"].ToString(), this.myGeneralSetting.LocalCurrencyCode, true) != 0)
            {
                CurrRateCommand currencyRateCmd = CurrRateCommand.Create(this.myDBSetting);
                using (DialogCurrencyRate dlg = new DialogCurrencyRate(this.myDBSetting))
                {
                    dlg.CurrRateCommand = currencyRateCmd;
                    dlg.CurrencyCode = row["CurrencyCode"].ToString();
                    dlg.ShowDialog();
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CURRENCY_NEW", this))
                return;

            CurrencyEntity newCurrency;
            try
            {
                newCurrency = this.myCurrencyCommand.NewCurrency();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // The grid is not touched here. A new currency appears only if UpdateDataSet receives
            // it.
            using (DialogCurrencyMaintenance dlg = new DialogCurrencyMaintenance(newCurrency))
                dlg.ShowDialog();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CURRENCY_EDIT", this))
                return;

            DataRow row = this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
            if (row != null)
            {
                CurrencyEntity currency;
                try
                {
                    currency = this.myCurrencyCommand.GetCurrency(row["CurrencyCode"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }
                // If GetCurrency returns null, for example because the row was removed elsewhere,
                // nothing opens.
                if (currency != null)
                    using (DialogCurrencyMaintenance dlg = new DialogCurrencyMaintenance(currency))
                        dlg.ShowDialog();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("GM_CURRENCY_DELETE", this))
                return;

            DataRow row = this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
            if (row != null)
            {
                string currencyCode = row["CurrencyCode"].ToString();

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.DisplayConfirmationMessageToDeleteDocument, this.myCurrencyCommand.DisplayName, currencyCode)))
                    try
                    {
                        // The grid row is removed only when UpdateDataSet receives the matching
                        // notification.
                        this.myCurrencyCommand.DeleteCurrency(currencyCode);
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Goes through the Edit button, so the access-right check in btnEdit_Click still
            // applies.
            if (this.btnEdit.Enabled)
                this.btnEdit.PerformClick();
        }

        private void myGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow row = this.myGridView.GetDataRow(e.FocusedRowHandle);

            // For example, with local currency "USD", focusing "EUR" enables both buttons, while
            // focusing "USD" or having no row disables them. Unlike btnCurrencyRate_Click, this
            // check is case-sensitive.
            this.btnCurrencyRate.Enabled = row != null && row["CurrencyCode"].ToString() != this.myGeneralSetting.LocalCurrencyCode;
            this.btnDelete.Enabled = this.btnCurrencyRate.Enabled;
        }

        private void FormCurrencyMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myUpdateDataSetDelegate != null)
            {
                // Nulling the field keeps a second FormClosed from removing the subscription
                // again.
                CurrencyCommand.DataSetUpdate.Remove(this.myDBSetting, this.myUpdateDataSetDelegate);
                this.myUpdateDataSetDelegate = null;
            }
        }

        private void InvokeSetModuleFeature(ModuleController controller)
        {
            // BeginInvoke queues SetModuleFeature on the form's UI thread without waiting, so the
            // listener never changes controls directly from the caller's thread.
            BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        private void SetModuleFeature()
        {
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.btnAdd.Visible = true;
                this.btnDelete.Visible = true;
                this.btnCurrencyRate.Visible = true;

                // Edit sits 2 pixels to the right of Add. For example, Add at Left 10 with Width
                // 75 puts Edit at 87.
                this.btnEdit.Left = (this.btnAdd.Left + this.btnAdd.Width + 2);
            }
            else
            {
                this.btnAdd.Visible = false;
                this.btnDelete.Visible = false;
                this.btnCurrencyRate.Visible = false;

                // With Add hidden, Edit moves into Add's place so no gap is left.
                this.btnEdit.Left = this.btnAdd.Left;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (this.myModuleDelegate != null)
            {
                // The listener is removed before the base dispose, so the controller no longer
                // calls BeginInvoke on a disposed form. Nulling the field makes a repeated Dispose
                // skip this step.
                ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
                this.myModuleDelegate = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
