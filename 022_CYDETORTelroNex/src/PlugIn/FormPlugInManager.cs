/*
 * Shows the PlugIn table in a read-only grid and lets the user install a package file or uninstall
 * the selected row, both through PlugInManager. The grid is bound to a DataTable that LoadPlugIns
 * replaces on each reload, and Uninstall finds the chosen plug-in by its grid row index in that
 * table. Once an install or uninstall succeeds, the flag read through NeedRefreshMainMenu stays
 * true for the life of the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.PlugIn
{
    /// <summary>
    /// Lists the plug-ins installed in the account book (table PlugIn) and installs a plug-in
    /// package file or uninstalls the selected plug-in through PlugInManager. Either change sets
    /// NeedRefreshMainMenu, which MainFormHelper.PlugInManager returns so the main menu is
    /// rebuilt. Install rules (FormPlugInManagerStringId): a lower version than the installed one
    /// is refused, the same version asks first. Written from its callers (023 MainFormHelper)
    /// and string ids.
    /// </summary>
    public class FormPlugInManager : DevExpress.XtraEditors.XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly DataGridView myGrid = new DataGridView();
        private DataTable myTable;
        /// <summary>
        /// Set only after PlugInManager returns without throwing; nothing here clears it again.
        /// </summary>
        private bool myNeedRefreshMainMenu;

        public FormPlugInManager(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Text = "Plug-In Manager";
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(560, 320);
            myGrid.SetBounds(12, 12, 536, 262);
            myGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = myGrid.AllowUserToDeleteRows = false;
            myGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            myGrid.MultiSelect = false;
            Button btnInstall = new Button { Text = "Install..." };
            Button btnUninstall = new Button { Text = "Uninstall" };
            Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            btnInstall.SetBounds(12, 286, 90, 24);
            btnUninstall.SetBounds(108, 286, 90, 24);
            btnClose.SetBounds(473, 286, 75, 24);
            btnInstall.Anchor = btnUninstall.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnInstall.Click += delegate { Install(); };
            btnUninstall.Click += delegate { Uninstall(); };
            // With CancelButton set, Escape also closes the form, and the Close button's Cancel
            // result closes it without a click handler.
            CancelButton = btnClose;
            Controls.AddRange(new Control[] { myGrid, btnInstall, btnUninstall, btnClose });
            // The table is first read when the form is about to be shown, not when it is
            // constructed.
            Load += delegate { LoadPlugIns(); };
        }

        /// <summary>
        /// True once a plug-in was installed or uninstalled here.
        /// </summary>
        public bool NeedRefreshMainMenu
        {
            get { return myNeedRefreshMainMenu; }
        }

        private void LoadPlugIns()
        {
            PlugInManager.FixPlugInTableStructure(myDBSetting);
            // Seq sets the order of the grid rows.
            myTable = myDBSetting.GetDataTable("SELECT Guid, Name, Version, Manufacturer, Description FROM PlugIn ORDER BY Seq", false);
            myGrid.DataSource = myTable;
        }

        private void Install()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "All Files|*.*";
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    PlugInPackageInfo info = PlugInManager.GetPlugInPackageInfo(dialog.FileName);
                    DataRow row = myDBSetting.GetFirstDataRow("SELECT Version FROM PlugIn WHERE Guid=?", info.Guid);
                    // With no installed row for the package's Guid, compare is 1, so a plug-in
                    // that is not yet installed goes straight to InstallPackage with no prompt.
                    int compare = row == null ? 1 : StringHelper.CompareVersionString(info.Version, row["Version"].ToString());
                    if (compare < 0)
                    {
                        // row cannot be null here: a negative compare only comes from
                        // CompareVersionString, which is called only when a row was found.
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(FormPlugInManagerStringId.UnableToInstallDueToLowerVersion, info.Name, info.Version, row["Version"].ToString()));
                        return;
                    }
                    if (compare == 0 && !AppMessage.ShowConfirmMessage(Localizer.GetString(FormPlugInManagerStringId.ConfirmToInstallSameVersion, info.Name)))
                        return;
                    PlugInManager.InstallPackage(myDBSetting, dialog.FileName);
                    // If InstallPackage throws, the flag keeps its old value and only the
                    // exception message is shown.
                    myNeedRefreshMainMenu = true;
                    AppMessage.ShowMessage(Localizer.GetString(FormPlugInManagerStringId.InstallSuccessfully, info.Name) + Environment.NewLine + Localizer.GetString(FormPlugInManagerStringId.ExitAndRelogin));
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                // The grid is reloaded after a success or a reported error, but not when the
                // dialog is cancelled, a lower version is refused or a same-version install is
                // declined, since those paths return early.
                LoadPlugIns();
            }
        }

        private void Uninstall()
        {
            // Does nothing when no row is selected, the table was never loaded, or the selected
            // index falls outside the table's rows.
            if (myGrid.CurrentRow == null || myTable == null || myGrid.CurrentRow.Index >= myTable.Rows.Count) return;
            DataRow row = myTable.Rows[myGrid.CurrentRow.Index];
            string name = row["Name"].ToString();
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(FormPlugInManagerStringId.ConfirmUninstall, name))) return;
            try
            {
                // The Guid column must read back as a System.Guid; otherwise the cast throws and
                // is shown like any other uninstall error.
                PlugInManager.UninstallPackage(myDBSetting, (Guid)row["Guid"]);
                myNeedRefreshMainMenu = true;
                AppMessage.ShowMessage(Localizer.GetString(FormPlugInManagerStringId.UninstallSuccessfully, name));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            LoadPlugIns();
        }
    }
}
