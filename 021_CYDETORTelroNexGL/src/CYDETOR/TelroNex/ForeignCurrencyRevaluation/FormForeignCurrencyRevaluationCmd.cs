/*
 * Shows a browse grid of foreign currency revaluation documents and opens, deletes, previews or
 * prints the one in the focused row. The grid is filled once from the command's browse table and
 * then kept up to date by a callback registered in the command's DataSetUpdate list. Each call to
 * that callback inserts, updates or removes one row. New and View get a revaluation object from
 * the command and pass it to a separate entry form started through ThreadForm. Each user action
 * first checks an access-right code. The callback is registered in the constructor and removed in
 * FormClosed, so the command stops calling into a closed form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Convert = CYDETOR.Data.Convert;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
    [SingleInstanceThreadForm]
    public partial class FormForeignCurrencyRevaluationCmd : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        ForeignCurrencyRevaluationCommand myCommand;
        CustomizeGridLayout myCustomizeGridLayout;
        /// <summary>
        /// Holds the exact delegate instance added to DataSetUpdate, so FormClosed can remove that
        /// same instance; it is null once removed.
        /// </summary>
        AsyncDataSetUpdateDelegate myUpdateDelegate = null;

        /// <summary>
        /// Supplies the currency format string used in the TotalGainLoss group summary.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        public FormForeignCurrencyRevaluationCmd(DBSetting dbSetting)
        {
            // The controls must exist before the grid gets its data source and before
            // RefreshDesignReport sets the visibility of barBtnDesignReport.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = ForeignCurrencyRevaluationCommand.Create(myDBSetting);
            myCommand.DataSetUpdate.Add(myDBSetting, myUpdateDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            gridControlAll.DataSource = myCommand.LoadBrowseTable();
            RefreshDesignReport();
            // Registering RefreshDesignReport as a listener keeps the Design Report menu item in
            // step when access rights change after the window has opened.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Advanced_Multi_Currency.htm#FCR");
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ForeignCurrencyRevaluationStringId.OpenedForeignCurrencyRevaluationWindow, new object[] { myUserAuthentication.LoginUserID }), "");
        }

        /// <summary>
        /// Starts the entry form by its assembly-qualified type name; the Type array and the value
        /// array must line up with the entry form's (revaluation, action) constructor parameters,
        /// in that order.
        /// </summary>
        public static void StartEntryForm(ForeignCurrencyRevaluation revaluation, FormForeignCurrencyRevaluationAction action)
        {
            ThreadForm thread = new ThreadForm(typeof(FormForeignCurrencyRevaluation).AssemblyQualifiedName,
                new Type[] { revaluation.GetType(), action.GetType() },
                new object[] { revaluation, action });
            thread.Show();
        }


        #region Form Event

        private void FormForeignCurrencyRevaluationCmd_Load(object sender, EventArgs e)
        {
            // The saved layout is keyed by the form's Name and applied to gridViewMain once the
            // form loads, so it takes effect before InitGroupSummary checks column visibility.
            myCustomizeGridLayout = new CustomizeGridLayout(myDBSetting, Name, gridViewMain);
            InitFormControls();
        }
        #endregion

        void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            // Registers the display kind for the date, currency and timestamp fields; InitControls
            // then applies these formats to the form's controls.
            util.AddField("DocDate", "Date");
            util.AddField("TotalGainLoss", "Currency");
            util.AddField("CreatedTimeStamp", "DateTime");
            util.InitControls(this);
            InitGroupSummary();
        } 
        
        private void InitGroupSummary()
        {
            gridViewMain.GroupSummary.Clear();
            gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.BasicRecordCountGroupSummaryItem, new object[] { "{0}" }));
            // The sum item is added only if colTotalGainLoss is visible at this point, so a column
            // hidden by the loaded layout gets no group total.
            if (colTotalGainLoss.Visible)
            {
                gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "TotalGainLoss", null, Localizer.GetString(GridGroupSummaryItemStringId.BasicTotalAmountGroupSummaryItem, new object[] { myDecimalSetting.GetCurrencyFormatString(0) }));
            }
        }

        #region Button Event

        private void sbtnNew_Click(object sender, EventArgs e)
        {
            // The rights check comes before the confirmation. If the command returns null, no
            // entry form opens, and an AppException is shown as an error message.
            if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_NEW", this)) return;
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ForeignCurrencyRevaluationStringId.ConfirmMessage_PerformForeignCurrencyRevaluation, new object[0]))) return;
                        try
                        {
                            ForeignCurrencyRevaluation revaluation = myCommand.NewForeignCurrencyRevaluation();
                            if (revaluation != null)
                            {
                                StartEntryForm(revaluation, FormForeignCurrencyRevaluationAction.New);
                            }
                        }
                        catch (AppException ex)
                        {
                            FormForeignCurrencyRevaluationCmd f = this;
                            AppMessage.ShowErrorMessage(f, ex.Message);
                        }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_VIEW", this)) return;
            // A null row means there is nothing to view, for example when no data row is focused;
            // the handler then returns silently.
            DataRow row = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (row == null) return;
            try
            {
                ForeignCurrencyRevaluation revaluation = myCommand.GetForeignCurrencyRevaluation(Convert.ToInt64(row["FCRevalueKey"]));

                if (revaluation != null)
                {
                    StartEntryForm(revaluation, FormForeignCurrencyRevaluationAction.View);
                }

            }
            catch (AppException ex)
            {
                FormForeignCurrencyRevaluationCmd f = this;
                AppMessage.ShowErrorMessage(f, ex.Message);
            }
        }

        private void gridViewMain_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            DataRow row = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (row != null)
            {
                sbtnView.Enabled = true;
                previewButton.Enabled = true;
                printButton.Enabled = true;
                long fcRevalueKey = Convert.ToInt64(row["FCRevalueKey"]);
                // Delete is enabled only for the revaluation the command reports as the last one;
                // earlier documents can still be viewed and printed.
                sbtnDel.Enabled = myCommand.IsLastForeignCurrencyRevaluation(fcRevalueKey);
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
            if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_DELETE", this)) return;
            DataRow row = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (row != null)
            {
                string no = row["DocNo"].ToString();

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(ForeignCurrencyRevaluationStringId.ConfirmMessage_DeleteForeignCurrencyRevaluation, new object[] { no })))
                {
                    try
                    {
                        // If the command returns any knock-off link rows, they are listed in a
                        // modal dialog and nothing is deleted; DeleteData runs only when the table
                        // is null or empty.
                        DataTable cannotDeleteKnockOffLink = myCommand.GetCannotDeleteKnockOffLinkTable();
                        if (cannotDeleteKnockOffLink != null && cannotDeleteKnockOffLink.Rows.Count > 0)
                        {
                            using (FormCannotDeleteKnockOffLink form = new FormCannotDeleteKnockOffLink(myDBSetting, cannotDeleteKnockOffLink))
                            {
                                form.ShowDialog(this);
                            }
                        }
                        else
                        {
                            // This handler never removes the grid row itself; the grid changes
                            // only through UpdateDataSet.
                            myCommand.DeleteData(Convert.ToInt64(row["FCRevalueKey"]));
                            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ForeignCurrencyRevaluationStringId.DeletedForeignCurrencyRevaluation, new object[] { myUserAuthentication.LoginUserID, no }), "");
                        }
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the first row of the FCRevalue table, so each call carries one document.
        /// Rows.Find needs a primary key on the browse table, and that key is matched against
        /// FCRevalueKey.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dtAll = (DataTable)gridControlAll.DataSource;
            DataTable dtNew = ds.Tables["FCRevalue"];

            DataRow newRow = dtAll.Rows.Find(dtNew.Rows[0]["FCRevalueKey"]);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                if (newRow == null)
                {
                    newRow = dtAll.NewRow();
                }
                // Columns are copied by name. Browse columns missing from the incoming table keep
                // their old values for an existing row, or their defaults for a new one.
                foreach (DataColumn col in newRow.Table.Columns)
                {
                    int idx = dtNew.Columns.IndexOf(col.ColumnName);
                    if (idx >= 0)
                    {
                        newRow[col] = dtNew.Rows[0][idx];
                    }
                }
                newRow.EndEdit();
                // A row made by NewRow stays Detached until it is added, so this test tells an
                // insert apart from an update of an existing row.
                if (newRow.RowState == DataRowState.Detached)
                {
                    dtAll.Rows.Add(newRow);
                }
                // Clears row states so the browse table holds no pending changes after each
                // callback.
                dtAll.AcceptChanges();
                // Focus goes to the row at the last data-source index, for example index 4 in a
                // five-row table; after an insert that is the new row, and the descending DocNo
                // sort decides where it appears on screen.
                gridViewMain.FocusedRowHandle = gridViewMain.GetRowHandle(dtAll.Rows.Count - 1);
            }
            else
            {
                // Any action other than Update removes the row. Delete followed by AcceptChanges
                // drops it from the table, and a key not in the grid is ignored.
                if (newRow != null)
                {
                    newRow.Delete();
                }
                dtAll.AcceptChanges();
            }
        }
        #endregion

        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Foreign Currency Revaluation", myDBSetting);
        }

        private void barBtnReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The options are saved after the dialog returns, whatever the user did in it.
            BasicReportOption reportOption = myCommand.LoadReportOption();
            FormBasicReportOption.ShowReportOption(reportOption);
            myCommand.SaveReportOption(reportOption);
        }

        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            // With no focused data row, preview ends silently before the rights check; the same
            // holds for print below.
            DataRow row = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (row != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_DOC_REPORT_PREVIEW", this)) return;
                long fcRevalueKey = Convert.ToInt64(row["FCRevalueKey"]);
                myCommand.PreviewReport(fcRevalueKey, e.DefaultReport, false);
            }
        }

        private void printButton_Print(object sender, PrintEventArgs e)
        {
            DataRow row = gridViewMain.GetDataRow(gridViewMain.FocusedRowHandle);
            if (row != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_DOC_REPORT_PRINT", this)) return;
                long fcRevalueKey = Convert.ToInt64(row["FCRevalueKey"]);
                myCommand.PrintReport(fcRevalueKey, e.DefaultReport);
            }
        }

        /// <summary>
        /// Lets other windows open a revaluation by key without this browse form, using a command
        /// instance of its own and the IsAccessible overload that takes true. A missing record
        /// shows a message with no owner window.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("FCRV_VIEW", true)) return;
            try
            {
                ForeignCurrencyRevaluation revaluation = ForeignCurrencyRevaluationCommand.Create(dbSetting).GetForeignCurrencyRevaluation(docKey);
                if (revaluation == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_RecordsNotExist, new object[0]));
                }
                else
                {
                    FormForeignCurrencyRevaluationCmd.StartEntryForm(revaluation, FormForeignCurrencyRevaluationAction.View);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        void RefreshDesignReport()
        {
            // The menu item is either always shown or never shown, depending on the TOOLS_RPT_SHOW
            // right.
            bool designReportAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = designReportAccessible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        #region KeyDown
        /// <summary>
        /// KeyPreview is set in the designer, so the form sees these keys before the focused
        /// control does. PerformClick runs the same handlers as a mouse click, so rights checks and
        /// confirmations still apply, and a shortcut does nothing while its button is disabled or
        /// hidden.
        /// </summary>
        private void FormForeignCurrencyRevaluationCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                if (sbtnNew.Enabled && sbtnNew.Visible)
                    sbtnNew.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.F12)
            {
                if (sbtnView.Enabled && sbtnView.Visible)
                    sbtnView.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton.Enabled && previewButton.Visible)
                    previewButton.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton.Enabled && printButton.Visible)
                    printButton.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (sbtnDel.Enabled && sbtnDel.Visible)
                    sbtnDel.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.F5)
            {
                if (sbtnRefresh.Enabled && sbtnRefresh.Visible)
                    sbtnRefresh.PerformClick();
                return;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion

        private void FormForeignCurrencyRevaluationCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes the update callback; clearing the field means a second close event does
            // nothing.
            if (myUpdateDelegate != null)
            {
                myCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDelegate);
                myUpdateDelegate = null;
            }
        }

    }

}
