/*
 * Lists account types in a grid and lets the user add, edit and delete them through a dialog, with
 * each change persisted by an AccTypeMaintenance object built from the DBSetting. The constructor
 * creates that object and uses license modules to decide whether Add and Delete are shown. The
 * Load handler fills its DataTable and binds it to the grid, so the buttons work directly on rows
 * of that same table. Every action first checks an access right and logs an activity entry on
 * success; Add and Edit keep reopening the dialog until a save succeeds or the user cancels. Grid
 * focus changes disable Delete for system types, and the key and double-click handlers route
 * through the same buttons.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.AccType;

namespace CYDETOR.TelroNex.GL.AccType
{
    [SingleInstanceThreadForm]
    public partial class FormAccTypeMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds DataTableAccType, which the grid is bound to in the Load handler, and is used for
        /// every Load, Save and Delete call.
        /// </summary>
        private AccTypeMaintenance myAccTypeMaint;
        protected UserAuthentication myUserAuthentication;
        private DBSetting myDBSetting;

        public FormAccTypeMaintenance(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myAccTypeMaint = AccTypeMaintenance.CreateAccTypeMaint(dbSetting);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Add and Delete show only when the Express edition is absent and either POS account
            // is disabled or GL is enabled. Example: no Express, POS account enabled and GL
            // disabled gives false, so both buttons are hidden.
            bool isCreateOrDelete = !LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.ExpressEdition.Has && (!LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.POSAccount.Enable || LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.GL.Enable);
            btnAdd.Visible = isCreateOrDelete;
            btnDelete.Visible = isCreateOrDelete;
            // With Add hidden, Edit moves into Add's position on the panel.
            if (!isCreateOrDelete)
            {
                btnEdit.Left = btnAdd.Left;
            }

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Adding_New_A_C_Type.htm");
            // Records that the window was opened, with the login user ID.
            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(AccTypeMaintStringId.OpenedAccountTypeMaintenanceWindow, myUserAuthentication.LoginUserID));            
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Requires the GM_ACCTYPE_NEW right; without it no row or dialog is created.
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_ACCTYPE_NEW", true))
            {
                return;
            }

            // The row is created once before the loop, so each retry after a failed save
            // overwrites this same row rather than creating another.
            DataRow newRow = this.myAccTypeMaint.DataTableAccType.NewRow();

            DialogAccTypeMaintenance dial = new DialogAccTypeMaintenance(myAccTypeMaint);

            try
            {
                dial.IsSystemType = false;
                // New types start as balance-sheet ("T") and user-defined; the dialog may change
                // IsBsType.
                dial.IsBsType = "T";
                bool flag = true;
                // The dialog reopens after a failed save so the user can correct the input; the
                // loop ends only on a successful save or a cancel.
                while (flag)
                {
                    if (dial.ShowDialog() == DialogResult.OK)
                    {
                        newRow["AccType"] = dial.AccType;
                        newRow["Description"] = dial.Description1;
                        newRow["Desc2"] = dial.Description2;
                        newRow["IsBSType"] = dial.IsBsType;
                        // IsSystemType is always stored as false text for new rows, whatever the
                        // dialog holds.
                        newRow["IsSystemType"] = CYDETOR.Data.Convert.BooleanToText(false);
                        
                        try
                        {
                            // After a failed save the row is already in the table, so it is added
                            // only on the first attempt.
                            if (newRow.RowState == DataRowState.Detached)
                            {
                                myAccTypeMaint.DataTableAccType.Rows.Add(newRow);
                            }
                            myAccTypeMaint.Save();
                            flag = false;
                            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(AccTypeMaintStringId.CreatedAccountType, myUserAuthentication.LoginUserID, dial.AccType));
                        }
                        catch (ConstraintException)
                        {
                            // Either duplicate-key exception shows the same message and leaves the
                            // loop running, so the dialog reopens with the entered values.
                            AppMessage.ShowErrorMessage(Localizer.GetString(AccTypeMaintStringId.ErrorMessageDuplicateAccType));
                        }
                        catch (PrimaryKeyException)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(AccTypeMaintStringId.ErrorMessageDuplicateAccType));
                        }
                        catch (DataAccessException ex)
                        {
                            AppMessage.ShowErrorMessage(ex.Message);
                        }
                    }
                    else
                    {
                        // Cancelling discards the pending row and ends the loop.
                        newRow.Delete();
                        flag = false;
                    }
                }
            }
            finally
            {
                dial.Dispose();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_ACCTYPE_EDIT", true))
            {
                return;
            }

            // Edits the focused grid row in place; nothing happens when no row is focused.
            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dr != null)
            {
                DialogAccTypeMaintenance dial = new DialogAccTypeMaintenance(myAccTypeMaint);
                try
                {
                    dial.AccType = dr["AccType"].ToString();
                    dial.Description1 = dr["Description"].ToString();
                    dial.Description2 = dr["Desc2"].ToString();
                    dial.IsBsType = dr["IsBSType"].ToString();
                    // The row's "T"/"F" text is converted to a bool before being passed to the
                    // dialog.
                    dial.IsSystemType = CYDETOR.Data.Convert.TextToBoolean(dr["IsSystemType"]);
                    bool flag = true;
                    while (flag)
                    {
                        if (dial.ShowDialog(this) == DialogResult.OK)
                        {
                            // Values are written into the row before saving, so after a failed
                            // save they stay in the row and in the reopened dialog.
                            dr["AccType"] = dial.AccType;
                            dr["Description"] = dial.Description1;
                            dr["Desc2"] = dial.Description2;
                            dr["IsBSType"] = dial.IsBsType;

                            try
                            {
                                myAccTypeMaint.Save();
                                flag = false;
                                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(AccTypeMaintStringId.UpdatedAccountType, myUserAuthentication.LoginUserID, dial.AccType));
                            }
                            catch (DBConcurrencyException)
                            {
                                // The row was changed or removed elsewhere: the table is reloaded
                                // and the loop ends, dropping these edits.
                                AppMessage.ShowErrorMessage(Localizer.GetString(AccTypeMaintStringId.ErrorRowUpdatedOrDeleted));
                                myAccTypeMaint.Load();
                                flag = false;
                            }
                            catch (DataAccessException ex)
                            {
                                AppMessage.ShowErrorMessage(ex.Message);
                            }
                        }
                        else
                        {
                            // Cancel rolls the row back to its last accepted values, including
                            // edits left by an earlier failed save.
                            dr.RejectChanges();
                            flag = false;
                        }
                    }
                }
                finally
                {
                    dial.Dispose();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_ACCTYPE_DELETE", true))
            {
                return;
            }

            DataRow dr = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dr != null)
            {
                string accType = dr["AccType"].ToString();
                // Deletion happens only after the user confirms a message naming the type.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(AccTypeMaintStringId.ConfirmMessage_DeleteAccTypeConfirmation, accType)))
                {
                    try
                    {
                        // The type is deleted through the maintenance object first; only if that
                        // succeeds is the row removed and accepted, so the table keeps no pending
                        // deletion for a later Save.
                        myAccTypeMaint.Delete(accType);
                        dr.Delete();
                        dr.Table.AcceptChanges();
                        Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(AccTypeMaintStringId.DeletedAccountType, myUserAuthentication.LoginUserID, accType));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(AccTypeMaintStringId.ErrorRowUpdatedOrDeleted));
                    }
                    catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
                    {
                        // Another table still depends on this type; the message names that table
                        // by its display name.
                        AppMessage.ShowErrorMessage(Localizer.GetString(AccTypeMaintStringId.ErrorMessage_DeletionFails, accType, DataHelper.GetDisplayName(ex.DepentByTableName)));
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        private void FormAccTypeMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                // If loading fails the form closes before the grid is ever bound.
                myAccTypeMaint.Load();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }
            this.gridcontrolAccType.DataSource = myAccTypeMaint.DataTableAccType;
        }

        private void FormAccTypeMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and F2 act only when their buttons are enabled, so the Delete key follows the
            // same system-type rule; KeyPreview lets the form see these keys before child
            // controls.
            if ((e.KeyCode == Keys.Delete) && this.btnDelete.Enabled)
            {
                this.btnDelete.PerformClick();
            }
            else if ((e.KeyCode == Keys.F2) && this.btnEdit.Enabled)
            {
                this.btnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void gridcontrolAccType_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled)
            {
                // Double-clicking the grid behaves exactly like pressing Edit.
                btnEdit.PerformClick();
            }
        }

        /// <summary>
        /// Display-only formatting of IsBSType: "T" shows the balance-sheet text and any other
        /// non-null value the profit-and-loss text; null is left unformatted.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(AccTypeMaintStringId.BalanceSheetType);
            }
            else
            {
                e.Value = Localizer.GetString(AccTypeMaintStringId.ProfitLossType);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Same scheme for IsSystemType: "T" shows the system text, anything else the user-defined
        /// text.
        /// </summary>
        private void repositoryItemTextEdit2_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;
            if (e.Value.ToString() == "T")
            {
                e.Value = Localizer.GetString(AccTypeMaintStringId.System);
            }
            else
            {
                e.Value = Localizer.GetString(AccTypeMaintStringId.UserDefined);
            }
            e.Handled = true;
        }

        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow dr = this.gridView1.GetDataRow(e.FocusedRowHandle);
            // Delete is disabled when no row is focused or the focused row is a system type, which
            // also blocks the Delete key.
            this.btnDelete.Enabled = dr != null && !CYDETOR.Data.Convert.TextToBoolean(dr["IsSystemType"]);
        }
    }
}
