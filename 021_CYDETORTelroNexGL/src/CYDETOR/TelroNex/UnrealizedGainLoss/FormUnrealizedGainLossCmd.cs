/*
 * Shows unrealized gain/loss documents in a read-only grid and opens them in a separate entry
 * form. The constructor binds the grid to the command's browse table and registers UpdateDataSet
 * with the command's DataSetUpdate, so saved or deleted documents are merged into that table;
 * FormClosed removes the same delegate. New, View, Delete, Preview and Print each check a named
 * access right before calling the command. Focus changes decide which buttons are enabled, and
 * KeyDown maps shortcut keys onto those buttons.
 */
#region Imported Types

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using Localizer = CYDETOR.Localization.Localizer;
using DevExpress.XtraBars;
using ReportTool = CYDETOR.TelroNex.Report.ReportTool;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Help;

#endregion

namespace CYDETOR.TelroNex.UnrealizedGainLoss
{
    [SingleInstanceThreadForm]
    public partial class FormUnrealizedGainLossCmd : XtraForm
    {
        private DBSetting myDBSetting;
        private UnrealizedGainLossCommand myCommand;
        private CustomizeGridLayout myCustomizeGridLayout;
        /// <summary>
        /// Holds the exact delegate instance passed to DataSetUpdate.Add, because Remove in
        /// FormClosed needs that same instance; it is null once removed.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDelegate;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        // In order to Call FormUnrealizedGainLossCmd without parameter other than dbSetting
        public FormUnrealizedGainLossCmd(DBSetting dbSetting)
        {
            // InitializeComponent must run first, because the grid, the header panel and the bar
            // items used below are created there.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = UnrealizedGainLossCommand.Create(myDBSetting);
            // From here on, UpdateDataSet may be called before Load has run, so it only touches
            // the grid's DataSource and focus.
            myCommand.DataSetUpdate.Add(myDBSetting, myUpdateDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            // UpdateDataSet casts this DataSource back to a DataTable and calls Rows.Find on it,
            // so the returned table needs a primary key that matches UnrealizedGainLossKey values.
            gridControlAll.DataSource = myCommand.LoadBrowseTable();
            // Applies the design-report visibility once now; the listener below applies it again
            // whenever the user's access rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Advanced_Multi_Currency.htm#UGL");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(UnrealizedGainLossStringId.OpenedUnrealizedGainLossWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Builds the entry form from its type name, an array of constructor argument types and the
        /// matching arguments. revaluation.GetType() is the runtime type, so the two arrays stay in
        /// step for any UnrealizedGainLoss instance.
        /// </summary>
        public static void StartEntryForm(UnrealizedGainLoss revaluation, FormUnrealizedGainLossAction action)
        {
            ThreadForm entryForm = new ThreadForm(typeof(FormUnrealizedGainLoss).AssemblyQualifiedName, new Type[2] { revaluation.GetType(), action.GetType() }, new object[2] { revaluation, action });
            entryForm.Show();
        }

        private void FormUnrealizedGainLossCmd_Load(object sender, EventArgs e)
        {
            // Created in Load rather than the constructor and keyed by this.Name, so the saved
            // layout is applied to gridViewMain before InitFormControls reads column state.
            myCustomizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewMain);
            InitFormControls();
        }

        private void InitFormControls()
        {
            // Gives DocDate a date format, TotalGainLoss a currency format and CreatedTimeStamp a
            // date-time format, then applies them to the form's controls.
            FormControlUtil fcu = new FormControlUtil(myDBSetting);
            fcu.AddField("DocDate", "Date");
            fcu.AddField("TotalGainLoss", "Currency");
            fcu.AddField("CreatedTimeStamp", "DateTime");
            fcu.InitControls(this);

            // Runs after the layout and control setup, because InitGroupSummary reads
            // colTotalGainLoss.Visible as it stands at that moment.
            InitGroupSummary();
        }

        private void InitGroupSummary()
        {
            // Cleared first so that calling this again does not stack duplicate group summaries.
            gridViewMain.GroupSummary.Clear();

            // {0} will be replaced by total row
            gridViewMain.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalTransactionRow, "{0}"));

            // The sum summary is added only while the TotalGainLoss column is visible; a hidden
            // column still gets the row count.
            if (colTotalGainLoss.Visible)
            {
                gridViewMain.GroupSummary.Add(SummaryItemType.Sum, "TotalGainLoss", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalTransactionLocal, myDecimalSetting.GetCurrencyFormatString(0)));
            }
        }

        private void sbtnNew_Click(object sender, EventArgs e)
        {
            // Order is access right, then confirmation, then creation; a refusal at either check
            // returns without calling the command.
            if (!myUserAuthentication.AccessRight.IsAccessible("URGL_NEW", this))
            {
                return;
            }
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(UnrealizedGainLossStringId.ConfirmMessage_PerformUnrealizedGainLoss)))
            {
                return;
            }
            try
            {
                UnrealizedGainLoss revaluation = myCommand.NewUnrealizedGainLoss();
                // NewUnrealizedGainLoss may return null, and then no entry form is opened and no
                // message is shown.
                if (revaluation != null)
                {
                    StartEntryForm(revaluation, FormUnrealizedGainLossAction.New);
                }
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(this, exc.Message);
            }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("URGL_VIEW", this))
            {
                return;
            }
            // With no focused data row, for example in an empty grid, GetDataRow returns null and
            // the click does nothing.
            DataRow dr = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }

            try
            {
                UnrealizedGainLoss revaluation = myCommand.GetUnrealizedGainLoss(CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]));
                if (revaluation != null)
                {
                    StartEntryForm(revaluation, FormUnrealizedGainLossAction.View);
                }
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(this, exc.Message);
            }
        }

        private void gridViewMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Sets all four document buttons in one place: enabled when a data row has focus,
            // disabled otherwise.
            DataRow dr = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (dr != null)
            {
                sbtnView.Enabled = true;
                previewButton.Enabled = true;
                printButton.Enabled = true;

                long unrealizedGainLossKey = CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]);
                // Delete is enabled only when the command reports the focused document as the last
                // one, so only that document can be removed from this window.
                sbtnDel.Enabled = myCommand.IsLastUnrealizedGainLoss(unrealizedGainLossKey);
            }
            else
            {
                sbtnView.Enabled = false;
                previewButton.Enabled = false;
                printButton.Enabled = false;
                sbtnDel.Enabled = false;
            }
        }

        private void sbtnDel_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("URGL_DELETE", this))
            {
                return;
            }
            // The grid row is not removed here; this handler only calls DeleteData and logs the
            // deletion.
            DataRow dr = this.gridViewMain.GetDataRow(this.gridViewMain.FocusedRowHandle);
            if (dr != null)
            {
                string docNo = dr["DocNo"].ToString();
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(UnrealizedGainLossStringId.ConfirmMessage_DeleteUnrealizedGainLoss, docNo)))
                {
                    try
                    {
                        myCommand.DeleteData(CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]));

                        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(UnrealizedGainLossStringId.DeletedUnrealizedGainLoss, myUserAuthentication.LoginUserID, docNo), "");
                    }
                    catch (AppException exc)
                    {
                        AppMessage.ShowErrorMessage(exc.Message);
                    }
                }
            }
        }

        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // Only the first row of the dataset's UnrealizedGainLoss table is used, so each
            // notification must carry at least one row there.
            DataTable dtAll = (DataTable)gridControlAll.DataSource;
            DataTable dt = ds.Tables["UnrealizedGainLoss"];

            DataRow sourceRow = dtAll.Rows.Find(dt.Rows[0]["UnrealizedGainLossKey"]);
            if (action == AsyncDataSetUpdateAction.AddOrUpdate)
            {
                // A document not yet in the grid gets a new detached row, which is added to the
                // table below.
                if (sourceRow == null)
                {
                    sourceRow = dtAll.NewRow();
                }

                // Copies only columns that both tables share by name; the other columns keep their
                // current values, or their defaults on a new row.
                foreach (DataColumn column in sourceRow.Table.Columns)
                {
                    int i = dt.Columns.IndexOf(column.ColumnName);
                    if (i >= 0)
                    {
                        sourceRow[column] = dt.Rows[0][i];
                    }
                }
                sourceRow.EndEdit();
                // A new row is still Detached after EndEdit, so only new rows are added and an
                // existing row is never added twice.
                if (sourceRow.RowState == DataRowState.Detached)
                {
                    dtAll.Rows.Add(sourceRow);
                }

                // AcceptChanges leaves every row Unchanged, so the browse table never holds
                // pending edits.
                dtAll.AcceptChanges();
                // Focuses the row at the last data-source index. After an add this is the new row;
                // after an update it is whatever row is last in the table.
                gridViewMain.FocusedRowHandle = gridViewMain.GetRowHandle(dtAll.Rows.Count - 1);
            }
            else
            {
                if (sourceRow != null)
                {
                    // Delete followed by AcceptChanges removes the row from the table entirely
                    // instead of leaving it marked Deleted.
                    sourceRow.Delete();
                }
                dtAll.AcceptChanges();
            }

        }

        private void barBtnDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Unrealized Gain/Loss", myDBSetting);
        }

        private void barBtnReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The option is saved after the dialog returns, whatever the user did in the dialog.
            BasicReportOption option = myCommand.LoadReportOption();
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(option);
            myCommand.SaveReportOption(option);
        }

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            DataRow dr = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (dr != null)
            {
                // The access right is checked only when a row has focus, so an empty grid shows no
                // access prompt.
                if (!myUserAuthentication.AccessRight.IsAccessible("URGL_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                long unrealizedGainLossKey = CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]);
                myCommand.PreviewReport(unrealizedGainLossKey, e.DefaultReport, false);
            }
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            DataRow dr = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (dr != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("URGL_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                long unrealizedGainLossKey = CYDETOR.Data.Convert.ToInt64(dr["UnrealizedGainLossKey"]);
                myCommand.PrintReport(unrealizedGainLossKey, e.DefaultReport);
            }
        }

        /// <summary>
        /// Works without an open browse window: it builds its own command from dbSetting and opens
        /// the document in view mode. A missing document gets a message instead of an error.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("URGL_VIEW", true))
            {
                return;
            }

            try
            {
                UnrealizedGainLoss doc = UnrealizedGainLossCommand.Create(dbSetting).GetUnrealizedGainLoss(docKey);
                if (doc == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_RecordsNotExist));
                    return;
                }
                StartEntryForm(doc, FormUnrealizedGainLossAction.View);
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(null, exc.Message);
            }
        }

        private void RefreshDesignReport()
        {
            // The Design Report menu item is shown or hidden according to the TOOLS_RPT_SHOW
            // right.
            bool enabled = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(enabled);
        }

        private void FormUnrealizedGainLossCmd_KeyDown(object sender, KeyEventArgs e)
        {
            // Each shortcut clicks its button only when that button is both enabled and visible,
            // so a key can't reach an action the current focus or rights have disabled. The early
            // returns stop the checks at the first key that matches.
            if (e.KeyCode == Keys.Insert)
            {
                if (sbtnNew.Enabled && sbtnNew.Visible)
                {
                    sbtnNew.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled && sbtnView.Visible)
                {
                    sbtnView.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled && previewButton.Visible)
                {
                    previewButton.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled && printButton.Visible)
                {
                    printButton.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                if (sbtnDel.Enabled && sbtnDel.Visible)
                {
                    sbtnDel.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.F5)
            {
                if (sbtnRefresh.Enabled && sbtnRefresh.Visible)
                {
                    sbtnRefresh.PerformClick();
                }
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void FormUnrealizedGainLossCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null check makes this safe to run twice; after removal the command no longer
            // calls UpdateDataSet on this closed form.
            if (myUpdateDelegate != null)
            {
                myCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDelegate);
                myUpdateDelegate = null;
            }
        }


    }
}
