/*
 * Provides a base dialog for changing codes: a grid of rows with add and delete buttons, a Change
 * button, a progress bar and a read-only status log that can be shown or hidden. Subclasses supply
 * the work through ChangeCodeClick and the form sizing through ResizeForm, and they must assign
 * myGridView, which the delete, insert, progress and button-state code all read. While
 * ChangeCodeClick runs, the base disables the editing buttons and re-enables them afterwards.
 * SetupRemoteChangeCode can move myDBSetting and myChangeCode together onto a database picked from
 * a sync profile, and it also changes the window title.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using System.Reflection;
using CYDETOR.TelroNex.Controls;
using System.Globalization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class FormChangeCodeBase : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnBottomStatusLog;
        private DevExpress.XtraEditors.PanelControl pnBottomUp;
        private DevExpress.XtraEditors.SimpleButton sbtnChange;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.ImageList imageList1;
        protected PanelHeader panelHeader;
        protected CheckEdit chkedtShowStatusLog;
        protected MemoEdit memoedtStatusLog;
        protected PanelControl pnMiddle;
        protected DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        protected SimpleButton sbtnAdd;
        protected SimpleButton sbtnDelete;
        protected DevExpress.XtraGrid.GridControl myGridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        /// <summary>
        /// The database and ChangeCode the dialog works against; SetupRemoteChangeCode replaces
        /// both at once so they always point at the same database.
        /// </summary>
        protected DBSetting myDBSetting;
        protected ChangeCode myChangeCode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangeCodeBase));
            this.pnBottomUp = new DevExpress.XtraEditors.PanelControl();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.sbtnChange = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtShowStatusLog = new DevExpress.XtraEditors.CheckEdit();
            this.pnBottomStatusLog = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusLog = new DevExpress.XtraEditors.MemoEdit();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottomUp)).BeginInit();
            this.pnBottomUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottomStatusLog)).BeginInit();
            this.pnBottomStatusLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBottomUp
            // 
            this.pnBottomUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottomUp.Controls.Add(this.sbtnClose);
            this.pnBottomUp.Controls.Add(this.progressBarControl1);
            this.pnBottomUp.Controls.Add(this.sbtnChange);
            this.pnBottomUp.Controls.Add(this.chkedtShowStatusLog);
            resources.ApplyResources(this.pnBottomUp, "pnBottomUp");
            this.pnBottomUp.Name = "pnBottomUp";
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            // 
            // sbtnChange
            // 
            resources.ApplyResources(this.sbtnChange, "sbtnChange");
            this.sbtnChange.Name = "sbtnChange";
            this.sbtnChange.Click += new System.EventHandler(this.sbtnChange_Click);
            // 
            // chkedtShowStatusLog
            // 
            resources.ApplyResources(this.chkedtShowStatusLog, "chkedtShowStatusLog");
            this.chkedtShowStatusLog.Name = "chkedtShowStatusLog";
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString("chkedtShowStatusLog.Properties.Caption");
            this.chkedtShowStatusLog.EditValueChanged += new System.EventHandler(this.chkedtShowStatusLog_EditValueChanged);
            // 
            // pnBottomStatusLog
            // 
            this.pnBottomStatusLog.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottomStatusLog.Controls.Add(this.memoedtStatusLog);
            resources.ApplyResources(this.pnBottomStatusLog, "pnBottomStatusLog");
            this.pnBottomStatusLog.Name = "pnBottomStatusLog";
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources(this.memoedtStatusLog, "memoedtStatusLog");
            this.memoedtStatusLog.Name = "memoedtStatusLog";
            this.memoedtStatusLog.Properties.ReadOnly = true;
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.sbtnDelete);
            this.pnMiddle.Controls.Add(this.sbtnAdd);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.ImageIndex = 1;
            this.sbtnDelete.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.TabStop = false;
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.ImageIndex = 0;
            this.sbtnAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnAdd, "sbtnAdd");
            this.sbtnAdd.Name = "sbtnAdd";
            this.sbtnAdd.TabStop = false;
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // FormChangeCodeBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnBottomUp);
            this.Controls.Add(this.pnBottomStatusLog);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormChangeCodeBase";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormChangeCodeBase_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormChangeCodeBase_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottomUp)).EndInit();
            this.pnBottomUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottomStatusLog)).EndInit();
            this.pnBottomStatusLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public FormChangeCodeBase()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;
        }

        private void FormChangeCodeBase_Load(object sender, EventArgs e)
        {
            ShowStatusLog();
            // Sizes the progress bar from the form width less 36 pixels, after the log panel has
            // been shown or hidden.
            progressBarControl1.Size = new System.Drawing.Size(this.Width - 36, 14);
        }

        private void chkedtShowStatusLog_EditValueChanged(object sender, EventArgs e)
        {
            ShowStatusLog();
        }

        private void ShowStatusLog()
        {
            // Layout is suspended so the resize and the panel visibility change are applied in a
            // single pass.
            this.SuspendLayout();
            if (chkedtShowStatusLog.Checked)
            {
                ResizeForm(true);
                pnBottomStatusLog.Visible = true;
            }
            else
            {
                ResizeForm(false);
                pnBottomStatusLog.Visible = false;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Called with the checkbox state before the log panel is shown or hidden; the base version
        /// does nothing, so subclasses adjust the form height here.
        /// </summary>
        protected virtual void ResizeForm(bool visible)
        {
        }

        private void sbtnChange_Click(object sender, EventArgs e)
        {
            // These buttons stay disabled for the whole run because UpdateProgress pumps messages,
            // and a click during the loop could otherwise start a second run or change the grid.
            sbtnChange.Enabled = false;
            sbtnAdd.Enabled = false;
            sbtnDelete.Enabled = false;
            try
            {
                ChangeCodeClick();
            }
            finally
            {
                sbtnChange.Enabled = true;
                sbtnAdd.Enabled = true;
                // Delete is re-enabled only when the grid still has rows, not unconditionally like
                // the other two buttons.
                sbtnDeleteVisible();
            }
        }

        protected virtual void ChangeCodeClick()
        {
        }

        protected void SetProgressBar()
        {
            progressBarControl1.Position = 0;
            progressBarControl1.Properties.Minimum = 0;
            // The maximum is one more than the row count; for example, 10 rows give a range of 0
            // to 11, so reporting position 10 after the last row leaves the bar one step short of
            // full.
            progressBarControl1.Properties.Maximum = this.myGridView.RowCount + 1;
        }

        protected void sbtnDeleteVisible()
        {
            if (myGridView.RowCount < 1)
            {
                sbtnDelete.Enabled = false;
            }
            else
            {
                sbtnDelete.Enabled = true;
            }
        }

        protected void UpdateProgress(int pos)
        {
            progressBarControl1.Position = pos;
            // DoEvents lets the bar repaint during a long loop on the UI thread, but it also
            // processes any pending user input.
            System.Windows.Forms.Application.DoEvents();
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            // A negative handle means no ordinary data row is focused, for example when the grid
            // is empty, so the user is shown an error instead.
            if (myGridView.FocusedRowHandle >= 0)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_DeleteRecord)))
                {
                    myGridView.DeleteRow(myGridView.FocusedRowHandle);
                }
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_MustHaveRecord));
            }
            sbtnDeleteVisible();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormChangeCodeBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert adds a new grid row from anywhere on the form, because KeyPreview lets the
            // form see keys before the focused control does.
            if (e.KeyCode == Keys.Insert)
            {
                myGridView.AddNewRow();
                myGridView.Focus();
            }
        }

        protected void SetupRemoteChangeCode()
        {
            // Precondition: a subclass must create myChangeCode before calling this method, since
            // its sync settings are read below.
            if (myChangeCode == null)
            {
                throw new AppException("Please initialize 'myChangeCode' at constructor.");
            }

            // Without an installed and enabled sync component, or without sync table rows, the
            // local settings are kept unchanged.
            if (ChangeCode.IsPosSyncInstalled() && myChangeCode.IsPosSyncEnable())
            {
                DataTable syncTable = this.myChangeCode.GetSyncTable();
                if (syncTable != null && syncTable.Rows.Count > 0)
                {
                    SyncProfile syncProfile = GetSyncProfile(syncTable);
                    if (syncProfile != null)
                    {
                        DBSetting dbSetting = GetDBSetting(syncProfile);
                        // The switch happens only when the chosen profile leads to a different
                        // database, and ChangeCode is recreated so later work targets that
                        // database.
                        if (!IsSameDB(this.myDBSetting, dbSetting))
                        {
                            this.myDBSetting = dbSetting;
                            this.myChangeCode = ChangeCode.Create(dbSetting);
                            this.Text = Localizer.GetString(ChangeCodeBaseStringId.Remote, this.Text, syncProfile.Terminal, dbSetting.ServerName, dbSetting.DBName);
                        }
                    }
                    else
                    {
                        // Cancelling the profile selection closes the whole dialog.
                        this.Close();
                    }
                }
            }
        }

        private SyncProfile GetSyncProfile(DataTable syncTable)
        {
            using (FormSyncProfileSelection form = new FormSyncProfileSelection(syncTable))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    return form.SelectedSyncProfile;
                }
                else
                {
                    return null;
                }
            }
        }

        private bool IsSameDB(DBSetting systemDBSetting, DBSetting syncDBSetting)
        {
            // Database names are compared case-insensitively, and different names count as
            // different databases without any query.
            if (string.Compare(systemDBSetting.DBName, syncDBSetting.DBName, true, CultureInfo.InvariantCulture) != 0)
            {
                return false;
            }

            // When the names match, the RegValue stored under the same RegID in each database is
            // compared as a string; if either value is null, the databases are treated as
            // different.
            object systemMid = systemDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65001");
            object syncMid = null;
            try
            {
                syncMid = syncDBSetting.ExecuteScalar("SELECT RegValue FROM Registry WHERE RegID = 65001");
            }
            catch (CriticalSqlException ex)
            {
                // If the remote query fails, the user is warned and the databases are treated as
                // the same, so the dialog stays on the local settings.
                AppMessage.ShowWarningMessage(this, Localizer.GetString(ChangeCodeBaseStringId.WarningMessage_UnableConnectToHQ, ex.Message));
                return true;
            }

            if (syncMid != null && systemMid != null && syncMid.ToString() == systemMid.ToString())
            {
                return true;
            }

            return false;
        }

        private static DBSetting GetDBSetting(SyncProfile syncProfile)
        {
            // Loads the sync assembly from its path and calls the static
            // RemotingUtils.GetDBSetting through reflection, passing the profile's server, login,
            // password settings and database name, then casts the result to DBSetting.
            return (DBSetting)Assembly.LoadFrom(ChangeCode.GetPosSyncPath()).GetType("CYDETOR.TelroNex.ImportExport.DBSync.RemotingUtils").InvokeMember(
                "GetDBSetting",
                BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static,
                null,
                null,
                new object[] {
                    syncProfile.ServerName,
                    syncProfile.LoginUser,
                    syncProfile.UseDefaultPwd,
                    syncProfile.LoginEncryptPassword,
                    syncProfile.DBName
                });
        }
    }
}
