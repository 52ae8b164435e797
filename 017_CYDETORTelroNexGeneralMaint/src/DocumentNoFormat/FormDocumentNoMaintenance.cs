/*
 * Lists document numbering formats in a grouped grid and lets the user add, edit, delete and
 * manage them through modal dialogs. The constructor creates a DocumentNoMaintenance object that
 * every handler shares. The Load handler fills that object's DataTableDocumentNo and binds the
 * grid to it, so grid rows are that table's DataRows. Add and Edit copy a row into
 * DialogDocumentNoMaintenance, write the dialog's values back, and call Save with the dialog's
 * yearly number table, reopening the dialog after a failed save. Add, Edit and Delete each first
 * check an access right and return without action when it is denied.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Controls;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;

#endregion

namespace CYDETOR.TelroNex.GeneralMaint.DocumentNoFormat
{
    [SingleInstanceThreadForm]
    public partial class FormDocumentNoMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owns DataTableDocumentNo, which the grid is bound to, and does Load, Save and
        /// CancelChanges; it is also handed to FormManageDocumentNoFormat.
        /// </summary>
        private DocumentNoMaintenance myDocumentNoMaint;
        /// <summary>
        /// Connection settings passed to each DialogDocumentNoMaintenance and to the activity log.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Supplies the add, edit and delete access checks and the login ID for the activity log.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Runs on first show; myDocumentNoMaint already exists because the constructor creates it.
        /// </summary>
        private void FormDocumentNoMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                myDocumentNoMaint.Load();
            }
            catch (AppException ex)
            {
                // A failed load shows its message and closes the form instead of binding a grid
                // with no data.
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
                return;
            }
            // The binding is live, so rows added, changed or deleted in this table by the handlers
            // below show in the grid without rebinding.
            this.myGridControl.DataSource = myDocumentNoMaint.DataTableDocumentNo;

        }

        /// <summary>
        /// Add handler, also reached by the Insert key through KeyDown.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible
                ("GM_DOCNOFORMAT_NEW", this))
                return;

            // Because the grid is grouped, a focused group row has a negative handle; it is mapped
            // to a data row in that group so the new format can inherit that group's DocType.
            int rowHandle = gridView1.FocusedRowHandle;
            if (rowHandle < 0)
                rowHandle = gridView1.GetDataRowHandleByGroupRowHandle(rowHandle);

            // GetDataRow gives null when no data row is found, for example in an empty grid, and
            // the DocType then starts blank.
            DataRow currentRow = gridView1.GetDataRow(rowHandle);

            // NewRow only makes a detached row with the table's schema; it joins the table at the
            // first OK.
            DataRow newRow = myDocumentNoMaint.DataTableDocumentNo.NewRow();

            newRow["Name"] = "";

            if (currentRow != null)
            {
                newRow["DocType"] = currentRow["DocType"];
            }
            else newRow["DocType"] = "";

            newRow["NextNumber"] = 1;
            newRow["Format"] = "";
            // The flag columns hold text made by BooleanToText; the grid shows "T" as Yes through
            // repositoryItemTextEdit2_FormatEditValue.
            newRow["IsDefault"] = CYDETOR.Data.Convert.BooleanToText(false);
            newRow["OneMonthOneSet"] = CYDETOR.Data.Convert.BooleanToText(false);

            using (DialogDocumentNoMaintenance dialog = new DialogDocumentNoMaintenance(myDBSetting))
            {
                // Limits the dialog's Format box to the column's MaxLength, so an over-long format
                // is stopped at input rather than when it is stored in the row.
                int maxLength = myDocumentNoMaint.DataTableDocumentNo.Columns["Format"].MaxLength;
                dialog.SetFormatTextEditMaxLength(maxLength);

                dialog.Names = newRow["Name"].ToString();
                dialog.DocType = newRow["DocType"].ToString();
                dialog.NextNumber = CYDETOR.Data.Convert.ToInt32(newRow["NextNumber"]);
                // MaxNumber is not set above, so the dialog gets whatever value NewRow gave that
                // column.
                dialog.MaxNumber = CYDETOR.Data.Convert.ToInt32(newRow["MaxNumber"]);
                dialog.Formats = newRow["Format"].ToString();
                dialog.IsDefault = CYDETOR.Data.Convert.TextToBoolean(newRow["IsDefault"]);
                dialog.OneMonthOneSet = CYDETOR.Data.Convert.TextToBoolean(newRow["OneMonthOneSet"]);

                // Yearly numbers are looked up by format name, which for a new format is still the
                // blank name.
                dialog.YearlyNumberTable = myDocumentNoMaint.LoadYearlyNumberTable(newRow["Name"].ToString());

                // After a failed save the same dialog is shown again, so the user's entries remain
                // and can be corrected.
                bool tryAgain = true;
                while (tryAgain)
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        newRow["Name"] = dialog.Names;
                        newRow["DocType"] = dialog.DocType;
                        // Category is derived from the chosen DocType, which keeps the row under
                        // the matching top-level group.
                        newRow["Category"] = DocumentType.GetCategoryOfDocTypeForDocNoFormat(dialog.DocType);
                        newRow["NextNumber"] = dialog.NextNumber;
                        newRow["MaxNumber"] = dialog.MaxNumber;
                        newRow["Format"] = dialog.Formats;
                        newRow["IsDefault"] = CYDETOR.Data.Convert.BooleanToText(dialog.IsDefault);
                        newRow["Sample"] = dialog.Sample;
                        newRow["OneMonthOneSet"] = CYDETOR.Data.Convert.BooleanToText(dialog.OneMonthOneSet);

                        try
                        {
                            // Only the first successful OK adds the row. On a retry the row is
                            // already in the table, and adding it again would throw.
                            if (newRow.RowState == DataRowState.Detached)
                                myDocumentNoMaint.DataTableDocumentNo.Rows.Add(newRow);

                            #region yearlynumber
                            DataTable dt = dialog.YearlyNumberTable;
                            if (dt != null)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Deleted rows are skipped because their values cannot be
                                    // written; the others take the dialog's name, so they follow a
                                    // renamed format.
                                    if (dr.RowState != DataRowState.Deleted)
                                    {
                                        dr["Name"] = dialog.Names;
                                        dr.EndEdit();
                                    }
                                }
                            }
                            #endregion

                            // tryAgain is cleared only when Save returns without an exception;
                            // otherwise a catch below shows a message and the loop reopens the
                            // dialog.
                            myDocumentNoMaint.Save(dt);
                            tryAgain = false;
                        }
                        catch (ConstraintException ex)
                        {
                            // Covers a constraint failure from either Rows.Add or Save.
                            AppMessage.ShowErrorMessage(ex.Message);
                        }
                        catch (CYDETOR.Data.PrimaryKeyException)
                        {
                            // The duplicate-key message names the format that clashed.
                            string thenames = dialog.Names;

                            AppMessage.ShowErrorMessage(Localizer.GetString(
                                BaseStringId.ErrorDuplicateMasterData, myDocumentNoMaint.DisplayName, thenames));
                        }
                        catch (DataAccessException ex)
                        {
                            AppMessage.ShowErrorMessage(ex.Message);
                        }
                    }
                    else
                    {
                        // If an earlier failed attempt had already added the row, Delete removes
                        // that Added row from the table again.
                        newRow.Delete();
                        tryAgain = false;
                    }
                }
            }
        }

        /// <summary>
        /// Edit handler, also reached by F2 and by double-clicking the grid.
        /// </summary>
        private void myEditButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible
                ("GM_DOCNOFORMAT_EDIT", this))
                return;

            // A focused group row gives a null row here, so nothing happens. Add, by contrast,
            // maps group rows to a data row.
            DataRow currentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);

            if (currentRow != null)
            {
                using (DialogDocumentNoMaintenance dialog = new DialogDocumentNoMaintenance(myDBSetting))
                {
                    int maxLength = myDocumentNoMaint.DataTableDocumentNo.Columns["Format"].MaxLength;
                    dialog.SetFormatTextEditMaxLength(maxLength);

                    dialog.Names = currentRow["Name"].ToString();
                    dialog.DocType = currentRow["DocType"].ToString();
                    dialog.NextNumber = CYDETOR.Data.Convert.ToInt32(currentRow["Nextnumber"]);
                    dialog.MaxNumber = CYDETOR.Data.Convert.ToInt32(currentRow["MaxNumber"]);
                    dialog.Formats = currentRow["Format"].ToString();
                    dialog.IsDefault = CYDETOR.Data.Convert.TextToBoolean(currentRow["IsDefault"]);
                    dialog.OneMonthOneSet = CYDETOR.Data.Convert.TextToBoolean(currentRow["OneMonthOneSet"]);

                    dialog.YearlyNumberTable = myDocumentNoMaint.LoadYearlyNumberTable(currentRow["Name"].ToString());

                    bool tryAgain = true;
                    while (tryAgain)
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // Values go into the bound row inside the try, so after a failure
                                // the grid shows the edited values until a later save succeeds or
                                // the user cancels.
                                currentRow["Name"] = dialog.Names;
                                currentRow["DocType"] = dialog.DocType;
                                currentRow["Category"] = DocumentType.GetCategoryOfDocTypeForDocNoFormat(dialog.DocType);
                                currentRow["NextNumber"] = dialog.NextNumber;
                                currentRow["MaxNumber"] = dialog.MaxNumber;
                                currentRow["Format"] = dialog.Formats;
                                currentRow["IsDefault"] = CYDETOR.Data.Convert.BooleanToText(dialog.IsDefault);
                                currentRow["Sample"] = dialog.Sample;
                                currentRow["OneMonthOneSet"] = CYDETOR.Data.Convert.BooleanToText(dialog.OneMonthOneSet);

                                #region yearlynumber
                                DataTable dt = dialog.YearlyNumberTable;
                                if (dt != null)
                                {
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        if (dr.RowState != DataRowState.Deleted)
                                        {
                                            dr["Name"] = dialog.Names;
                                            dr.EndEdit();
                                        }
                                    }
                                }
                                #endregion

                                myDocumentNoMaint.Save(dt);
                                tryAgain = false;
                            }
                            catch (DBConcurrencyException)
                            {
                                // The row was changed or removed elsewhere; the table is reloaded
                                // and the loop ends instead of retrying with stale data.
                                AppMessage.ShowErrorMessage(Localizer.GetString(
                                    BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted));

                                myDocumentNoMaint.Load();
                                tryAgain = false;
                            }
                            catch (ConstraintException ex)
                            {
                                AppMessage.ShowErrorMessage(ex.Message);
                            }
                            catch (DataAccessException ex)
                            {
                                AppMessage.ShowErrorMessage(ex.Message);
                            }
                        }
                        else
                        {
                            // Cancel rolls back any values written by a failed save, so the row
                            // returns to its saved state.
                            myDocumentNoMaint.CancelChanges();
                            tryAgain = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delete handler, also reached by the Delete key.
        /// </summary>
        private void myDeleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible
                ("GM_DOCNOFORMAT_DELETE", this))
                return;

            DataRow currentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (currentRow != null)
            {
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(
                    CYDETOR.Localization.CYDETORStringId.AreYouSureYouWantToDeleteThisRecord, myDocumentNoMaint.DisplayName, currentRow["Name"].ToString())))
                {
                    #region check is default
                    // The default format can never be deleted; this check runs only after the user
                    // has confirmed.
                    if (CYDETOR.Data.Convert.TextToBoolean(currentRow["IsDefault"]) == true) //if is default
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.DocNoFormatMaint_UnableToDeleteDefaultDocNoFormat));
                        return;
                    }
                    #endregion

                    // The format's yearly numbers are marked deleted so the same Save removes them
                    // together with the format.
                    DataTable dt = myDocumentNoMaint.LoadYearlyNumberTable(currentRow["Name"].ToString());
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                            dr.Delete();
                    }

                    // The row is only marked deleted here; if Save fails, the handlers below
                    // either reload the table or roll the change back.
                    currentRow.Delete();
                    try
                    {
                        myDocumentNoMaint.Save(dt);
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(
                            BaseStringId.ErrorDeleteData_DataRowWasDeleted));

                        // The row is already gone elsewhere, so a reload brings the grid in line
                        // with stored data.
                        myDocumentNoMaint.Load();
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);

                        // Rolls back the pending delete so the row shows in the grid again.
                        myDocumentNoMaint.CancelChanges();
                    }
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts reach the form even while
        /// the grid has focus. Each one fires only while its button is enabled, so disabling a
        /// button also disables its key.
        /// </summary>
        private void FormDocumentNoMaintenance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Insert && btnAdd.Enabled == true)
            { btnAdd.PerformClick(); return; }

            if (e.KeyCode == System.Windows.Forms.Keys.Delete && btnDelete.Enabled == true)
            { btnDelete.PerformClick(); return; }

            if (e.KeyCode == System.Windows.Forms.Keys.F2 && btnEdit.Enabled == true)
            { btnEdit.PerformClick(); return; }

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            { this.Close(); return; }
        }

        /// <summary>
        /// The designer code runs first, so the controls exist before the help topic is set on
        /// panelHeader1.
        /// </summary>
        public FormDocumentNoMaintenance(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            // Runs right after the designer code and before any field below is assigned.
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Created here so it exists before the Load event handler uses it.
            myDocumentNoMaint = DocumentNoMaintenance.CreateDocumentNoMaint(dbSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Document_Numbering_Format_Main.htm");

            // Records that the user opened this window, with the login ID from
            // myUserAuthentication.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedDocumentNumberFormatWindow, myUserAuthentication.LoginUserID), "");

        }

        /// <summary>
        /// Double-click opens the edit dialog only while the Edit button is enabled.
        /// </summary>
        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            if (btnEdit.Enabled == true)
                btnEdit.PerformClick();
        }

        /// <summary>
        /// Shared by the IsDefault and OneMonthOneSet columns: "T" displays as Yes and any other
        /// value as blank. A null value is left to the editor's default display.
        /// </summary>
        private void repositoryItemTextEdit2_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;

            if (e.Value.ToString() == "T")
                e.Value = "Yes";
            else
                e.Value = "";

            // Tells the editor to display the converted text instead of formatting the raw value
            // itself.
            e.Handled = true;
        }

        private void repositoryItemTextEdit3_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null) return;

            // Only the displayed text is localized; the DocType code stored in the row is
            // unchanged.
            e.Value = DocumentType.ToLocalizedString(e.Value.ToString());
            e.Handled = true;
        }

        /// <summary>
        /// Opens the manage dialog for the focused format's DocType.
        /// </summary>
        private void sbtnManage_Click(object sender, EventArgs e)
        {
            DataRow currentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // A focused group row gives null here, so no dialog opens.
            if (currentRow != null)
            {
                // Passes the shared maintenance object, so the dialog works on the same data as
                // this grid.
                using (FormManageDocumentNoFormat formDlg = new FormManageDocumentNoFormat(myDocumentNoMaint, currentRow["DocType"].ToString()))
                {
                    // Shown modally with this form as owner; the using block disposes it once it
                    // closes.
                    formDlg.ShowDialog(this);
                }
            }
        }

    }
}
