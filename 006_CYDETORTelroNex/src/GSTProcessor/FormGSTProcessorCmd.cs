/*
 * Lists GST processor periods in a master grid, with their amendments nested beneath, and runs the
 * actions on them: creating a period after setting checks and wizards, viewing, deleting,
 * submitting behind a password check, amending, printing, and paying or querying payment status
 * through the bank's online service. The constructor loads the dataset through GSTProcessorCommand
 * and registers UpdateDataSet with GSTProcessorCommand.DataSetUpdate, so saved or deleted rows
 * delivered there are merged into the same in-memory tables; FormClosed removes that registration.
 * The create, delete and submit handlers do not edit the grid's tables themselves, so the list
 * changes only through UpdateDataSet or a Refresh. Button state is set first from the Master row
 * count and then by FocusedRowButton from the focused row, which is also called directly after
 * loads, merges and submits. Report options are read from a user setting file at construction and
 * written back after the options dialog and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using System.Globalization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormGSTProcessorCmd : XtraForm
    {
        /// <summary>
        /// Connection settings passed to every command, report, setting lookup and dialog this form
        /// creates.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor. It loads the list dataset and creates, views, edits,
        /// deletes and submits entries, and the report and the banking dialog reuse it.
        /// </summary>
        private GSTProcessorCommand myCommand;
        /// <summary>
        /// Holds the exact delegate instance added to GSTProcessorCommand.DataSetUpdate, so
        /// FormClosed can remove that same instance. It is null once removed.
        /// </summary>
        private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Builds previews, prints and the report designer, and is bound to the same command and
        /// settings as the form.
        /// </summary>
        private GSTProcessorReport myReport;
        /// <summary>
        /// Never null after LoadReportOptionFromDisk. The options dialog changes it in place, and
        /// it is saved after that dialog and in Dispose.
        /// </summary>
        private TelroNex.BasicReportOption myReportOption;
        /// <summary>
        /// Holds the "Master" and "Detail" tables. The grid binds to Master and shows Detail rows
        /// through "AmendRelation". Refresh replaces the whole instance, and UpdateDataSet writes
        /// into whichever instance is current.
        /// </summary>
        private DataSet myDataSet;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private DevExpress.XtraEditors.SimpleButton sbtnSubmit;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
        private DevExpress.XtraEditors.SimpleButton simpleButtonView;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        /// <summary>
        /// Its main view gvMaster shows periods, and its level tree shows gvDetail under
        /// "AmendRelation". FocusedView tells which of the two the user is on, and most handlers
        /// read the selected row from it.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration;
        /// <summary>
        /// Shows the "Submitted" field through repositoryItemCheckEdit1, which treats "T" as
        /// checked and "F" as unchecked. FocusedRowButton reads the same field.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSubmitted;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignGSTProcessorReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colCIMBStatusDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnMakeGSTPaymentViaCIMBOnline;
        private DevExpress.XtraGrid.Columns.GridColumn colCIMBRefNo;
        private DevExpress.XtraEditors.SimpleButton sbtnStatusInquiryViaCIMBOnline;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraEditors.SimpleButton sbtnAmend;
        /// <summary>
        /// Template view for amendment rows, sorted by Seq ascending. Focusing it turns off Submit,
        /// Amend and both bank buttons.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDuration2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID2;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPartialExemption;
        private DevExpress.XtraGrid.Columns.GridColumn colIsCapitalGoodsAdj;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;

        /// <summary>
        /// The order matters. The command is created before the report and report options. The
        /// dataset is loaded and bound before the delegate is registered, so any update reaching
        /// UpdateDataSet finds myDataSet set.
        /// </summary>
        public FormGSTProcessorCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            this.myCommand = GSTProcessorCommand.Create(myDBSetting);

            LoadReportOptionFromDisk();
            this.myReport = new GSTProcessorReport(this.myCommand, myDBSetting);

            this.myDataSet = this.myCommand.LoadGSTProcessorDataSetCmd();
            DataTable dtMaster = myDataSet.Tables["Master"];

            this.gctrMaster.DataSource = dtMaster;

            // The delegate is stored in the field in the same expression, so the identical
            // instance can later be passed to Remove.
            GSTProcessorCommand.DataSetUpdate.Add(myDBSetting, this.myUpdateDataSetDelegate = this.UpdateDataSet);

            // Runs after the grid is bound so the field formats apply to the bound controls.
            this.InitializeFormControl();

            //if default grid view, is row count > 0. if yes enable button.
            this.sbtnSubmit.Enabled = dtMaster.Rows.Count != 0;
            this.sbtnAmend.Enabled = dtMaster.Rows.Count != 0;
            this.simpleButtonView.Enabled = dtMaster.Rows.Count != 0;
            this.simpleButtonDelete.Enabled = dtMaster.Rows.Count != 0;
            this.previewButton1.Enabled = dtMaster.Rows.Count != 0;
            this.printButton1.Enabled = dtMaster.Rows.Count != 0;

            // The two bank buttons are hidden, not just disabled, when there are no periods.
            this.sbtnMakeGSTPaymentViaCIMBOnline.Visible = dtMaster.Rows.Count != 0;
            this.sbtnStatusInquiryViaCIMBOnline.Visible = dtMaster.Rows.Count != 0;
        }

        /// <summary>
        /// Registers FromDate and ToDate as date fields and CreatedTimeStamp as a date-time field
        /// with FormControlUtil. InitControls then applies those kinds to the form's controls, and
        /// FormControlUtil decides the exact display.
        /// </summary>
        private void InitializeFormControl()
        {

            XtraUtils.FormControlUtil myFormControlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting, true);
            myFormControlUtil.AddField("FromDate", "Date");
            myFormControlUtil.AddField("ToDate", "Date");
            myFormControlUtil.AddField("CreatedTimeStamp", "DateTime"); myFormControlUtil.InitControls(this);
        }

        /// <summary>
        /// Merges one changed row, delivered through GSTProcessorCommand.DataSetUpdate, into the
        /// form's dataset. Only the first row of ds.Tables[0] is read. AddModify inserts or
        /// overwrites the matching local row and focuses it, and Delete removes it. Afterwards the
        /// method recomputes the buttons, syncs the expand state of each master row and reapplies
        /// the rules for the focused row.
        /// </summary>
        private void UpdateDataSet(DataSet ds, CYDETOR.Application.AsyncDataSetUpdateAction action)
        {
            DataTable dataTable = null;
            DataTable dtSource = ds.Tables[0];
            // An added row has only current values, so they are read directly. For a modified or
            // deleted row the Original version holds the key the local copy was stored under, and
            // a deleted row has no current version to read. ParentGSTKey below is read the same
            // way.
            long gstKey = dtSource.Rows[0].RowState == DataRowState.Added ? Convert.ToInt64(dtSource.Rows[0]["GSTKey"]) : Convert.ToInt64(dtSource.Rows[0]["GSTKey", DataRowVersion.Original]);
            long parentGSTKey = dtSource.Rows[0].RowState == DataRowState.Added ? Convert.ToInt64(dtSource.Rows[0]["ParentGSTKey"]) : Convert.ToInt64(dtSource.Rows[0]["ParentGSTKey", DataRowVersion.Original]);
            DevExpress.XtraGrid.Views.Grid.GridView currentGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            // A zero parent marks a top-level period, which lives in Master. Any other parent
            // marks an amendment, which lives in Detail. For example, GSTKey 42 with ParentGSTKey
            // 17 is searched for in Detail under 42.
            if (parentGSTKey == 0)
            {
                dataTable = myDataSet.Tables["Master"];
            }
            else
            {
                dataTable = myDataSet.Tables["Detail"];
            }

            // Rows.Find needs a primary key. Without one nothing is merged, and the button and
            // expand refresh further down is skipped too.
            if (dataTable.PrimaryKey.Length == 0)
                return;

            // Find returns null when no local row has this key. AddModify then treats it as a new
            // row, and Delete does nothing to the table.
            DataRow dest = dataTable.Rows.Find(gstKey);
            switch (action)
            {
                case CYDETOR.Application.AsyncDataSetUpdateAction.AddModify:
                    if (dest == null)
                    {
                        dest = dataTable.NewRow();
                    }

                    // Copies by column name. Destination columns absent from the source keep their
                    // values, or their defaults for a new row. A value the column rejects is
                    // skipped by the empty catch, so one bad column doesn't stop the rest of the
                    // merge.
                    foreach (DataColumn column in dest.Table.Columns)
                    {
                        int id = dtSource.Columns.IndexOf(column.ColumnName);
                        if (id >= 0)
                        {
                            try
                            {
                                dest[column] = dtSource.Rows[0][id];
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Commits pending edits on an existing row. A row from NewRow is still
                    // Detached afterwards and only joins the table in the next step.
                    dest.EndEdit();

                    // Detached here means the row came from NewRow above, so it must be added. An
                    // existing row is already in the table.
                    if (dest.RowState == DataRowState.Detached)
                    {
                        dataTable.Rows.Add(dest);
                    }

                    // Scans the view that had focus before the merge for the merged GSTKey and
                    // focuses it. If the row belongs to the other level, no match is found and
                    // focus stays where it was.
                    for (int ii = 0; ii < currentGridView.RowCount; ii++)
                    {
                        DataRow currentRow = currentGridView.GetDataRow(ii);
                        if (currentRow != null && Convert.ToInt64(currentRow["GSTKey"]) == gstKey)
                        {
                            currentGridView.FocusedRowHandle = ii;
                            break;
                        }
                    }

                    break;
                case CYDETOR.Application.AsyncDataSetUpdateAction.Delete:
                    if (dest != null)
                        dest.Delete();

                    // AcceptChanges drops the deleted row from the table for good, and also
                    // accepts any other pending changes in that table.
                    dataTable.AcceptChanges();

                    break;
                default:
                    break;
            }

            // Recomputed from the Master count after every merge, even when the change was to an
            // amendment. For example, deleting the last period turns the buttons off and hides the
            // bank buttons.
            DataTable dt = myDataSet.Tables["Master"];
            this.sbtnSubmit.Enabled = dt.Rows.Count != 0;
            this.sbtnAmend.Enabled = dt.Rows.Count != 0;
            this.simpleButtonView.Enabled = dt.Rows.Count != 0;
            this.simpleButtonDelete.Enabled = dt.Rows.Count != 0;
            this.previewButton1.Enabled = dt.Rows.Count != 0;
            this.printButton1.Enabled = dt.Rows.Count != 0;

            this.sbtnMakeGSTPaymentViaCIMBOnline.Visible = dt.Rows.Count != 0;
            this.sbtnStatusInquiryViaCIMBOnline.Visible = dt.Rows.Count != 0;

            // Expands master rows that have amendment children under "AmendRelation" and collapses
            // those with none. This makes a first amendment appear nested as soon as it is merged.
            for (int ii = 0; ii < this.gvMaster.DataRowCount; ii++)
            {
                DataRow masterRow = this.gvMaster.GetDataRow(ii);
                if (masterRow != null)
                {
                    if (masterRow.GetChildRows("AmendRelation").Length == 0)
                    {
                        this.gvMaster.CollapseMasterRow(ii, "AmendRelation");
                    }
                    else
                    {
                        this.gvMaster.ExpandMasterRow(ii, "AmendRelation");
                    }
                }
            }

            // Re-read after the expand and collapse pass. The matching handler is called directly,
            // with the focused handle as both old and new, so the per-row rules replace the
            // count-based state set above.
            currentGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            if (currentGridView == this.gctrMaster.MainView)
            {
                gvMaster_FocusedRowChanged(this.gvMaster, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvMaster.FocusedRowHandle, this.gvMaster.FocusedRowHandle));
            }
            else
            {
                gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
            }
        }

        /// <summary>
        /// A missing or unreadable file, or content that isn't a BasicReportOption, throws inside
        /// the try and is swallowed. That case, like a null from the loader, leaves the field null,
        /// and it is then filled with default options.
        /// </summary>
        private void LoadReportOptionFromDisk()
        {
            try
            {
                myReportOption = (TelroNex.BasicReportOption)TelroNex.PersistenceUtil.LoadUserSetting("GSTProcessorReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
            {
                myReportOption = new TelroNex.BasicReportOption();
            }
        }

        /// <summary>
        /// Writes under the same file name that LoadReportOptionFromDisk reads.
        /// </summary>
        public void SaveReportOptionToDisk()
        {
            TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "GSTProcessorReportOption.setting");
        }

        /// <summary>
        /// Creates a new period only after every gate passes. First the command supplies the period
        /// dates. The settings checks for enabled modules run next, then the debtor registration
        /// dialog and the wizard must both close with OK. After that the entity is created, saved
        /// and reloaded. Any cancel or failed check returns with nothing created.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            GSTProcessorEntity entity = null;
            DateTime gstReturnPeriodFromDate; gstReturnPeriodFromDate = new DateTime();
            DateTime gstReturnPeriodToDate; gstReturnPeriodToDate = new DateTime();
            // The command overwrites both dates through ref. They become the period shown in the
            // de minimis message and the end date given to the debtor check.
            this.myCommand.GetGSTProcessorDate(ref gstReturnPeriodFromDate, ref gstReturnPeriodToDate);
            // With the partial exemption module enabled, invalid settings stop creation;
            // ValidatePartialExemption shows the reason.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTPartialExemption.Enable == true)
            {
                if (!ValidatePartialExemption())
                {
                    return;
                }
            }
            else
            {
                // With the module off, a failed de minimis check is not fatal. The user sees the
                // period as dd/MM/yyyy for both ends and can choose to continue.
                if (this.myCommand.CheckGSTPartialExemptionDeMinimis(gstReturnPeriodFromDate, gstReturnPeriodToDate) == false)
                {
                    if (!CYDETOR.Application.AppMessage.ShowConfirmMessage ( GSTProcessorString.ConfirmMessage_DisablePartialExemption_FailDeminimisRule.GetString (gstReturnPeriodFromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture ), gstReturnPeriodToDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture ))))
                    {
                        return;
                    }
                }
            }

            // Capital goods settings are validated only when both the partial exemption and
            // capital goods adjustment modules are enabled.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTPartialExemption.Enable == true &&
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.GSTCapitalGoodsAdjustment.Enable == true)
            {
                if (!ValidateCapitalGoodsAdj())
                {
                    return;
                }
            }

            // The debtor check gets the period end date. The wizard opens only if that dialog
            // returns OK, and its JEGainLossDocKey is passed to AddNewGSTProcessor.
            using (ARAP.ARBadDebt.FormCheckDebtorGSTRegistered frm = new ARAP.ARBadDebt.FormCheckDebtorGSTRegistered(myDBSetting, gstReturnPeriodToDate))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    using (FormGSTProcessorWizard f = new FormGSTProcessorWizard(this.myCommand))
                    {
                        if (f.ShowDialog(this) == DialogResult.OK)
                        {
                            // An out-of-memory failure shows a message naming the current product
                            // and returns. An AppException is logged and its message shown. Any
                            // other exception is logged and rethrown.
                            try
                            {
                                entity = this.myCommand.AddNewGSTProcessor(f.JEGainLossDocKey);
                                entity.SaveGSTProcessor();

                                // Reloaded by the key it was saved under, so the entry form opened
                                // below gets the stored version rather than the entity just built.
                                entity = this.myCommand.ViewGSTProcessor(Convert.ToInt64(entity.Row["GSTKey"]));
                            }
                            catch (OutOfMemoryException)
                            {
                                CYDETOR.Application.AppMessage.ShowErrorMessage(GSTProcessorString.ShowErrorMessage_OutOfMemorySolution.GetString(CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                                return;
                            }
                            catch (CYDETOR.Application.AppException ex)
                            {
                                CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                                return;
                            }
                            catch (Exception ex)
                            {
                                CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                                throw ex;
                            }
                        }
                    }
                }
            }

            // entity stays null on every cancel, failed check and caught error, so the entry form
            // opens only after a successful save. It opens as a separate thread form, with false
            // as its bool argument.
            if (entity != null)
            {
                new CYDETOR.Application.ThreadForm(
                typeof(FormGSTProcessor).AssemblyQualifiedName,
                new Type[] { entity.GetType(), typeof(bool) },
                new object[] { entity, false }
                ).Show();
            }

        }

        /// <summary>
        /// Reloads and validates the partial exemption settings through a new
        /// GSTPartialExemptionCommand, whose local name hides the form's field. An AppException is
        /// shown and gives false. Other exceptions propagate to the caller.
        /// </summary>
        public bool ValidatePartialExemption()
        {
            try
            {
                GSTPartialExemptionCommand myCommand = GSTPartialExemptionCommand.Create(myDBSetting);
                myCommand.ReloadGSTSetting();
                myCommand.ValidateGSTSetting();
                return true;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as ValidatePartialExemption, for the capital goods schedule settings.
        /// </summary>
        public bool ValidateCapitalGoodsAdj()
        {
            try
            {
                GSTCapitalGoodsScheduleCommand myCommand = GSTCapitalGoodsScheduleCommand.Create(myDBSetting);
                myCommand.ReloadGSTSetting();
                myCommand.ValidateGSTSetting();
                return true;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Works on the focused row of whichever level has focus, so periods and amendments can
        /// both be viewed. It loads the entity and logs a viewed activity with the period as
        /// dd/MM/yyyy - dd/MM/yyyy. It then opens FormGSTProcessor, passing the entity's Amendment
        /// flag as the bool argument.
        /// </summary>
        private void simpleButtonView_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            if (view != null)
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    GSTProcessorEntity entity;
                    try
                    {
                        entity = this.myCommand.ViewGSTProcessor(Convert.ToInt64(dr["GSTKey"]));
                        string desc = String.Format("{0} - {1}",
                            entity.FromDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                            entity.ToDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                        ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                            GSTProcessorString.ViewedGSTProcessor.GetString(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, desc),
                            "");
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        // An AppException from loading or logging stops here, so no form opens.
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                        return;
                    }

                    new CYDETOR.Application.ThreadForm(
                        typeof(FormGSTProcessor).AssemblyQualifiedName,
                        new Type[] { entity.GetType(), typeof(bool) },
                        new object[] { entity, entity.Amendment }
                        ).Show();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then deletes the focused row of the focused level through the
        /// command. The grid is not touched here, so the row disappears only when the delete
        /// reaches UpdateDataSet or after Refresh. An AppException from the delete is shown.
        /// </summary>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            if (view != null)
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    // Describes the period by short month names, with the year only after the end
                    // month, for example "Jan - Mar" followed by the year.
                    string desc = Convert.ToDateTime(dr["FromDate"]).Date.ToString("MMM", CultureInfo.InvariantCulture)
                                + " - " +
                                  Convert.ToDateTime(dr["ToDate"]).Date.ToString("MMM yyyy", CultureInfo.InvariantCulture);

                    if (CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETORStringId.ShowConfirmMessage_ReallyDeleteItem.GetString("GST Processor", desc)))
                    {
                        try
                        {
                            this.myCommand.DeleteGSTProcessor(Convert.ToInt64(dr["GSTKey"]));

                        }
                        catch (CYDETOR.Application.AppException ex)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Submits the focused master row; gvMaster is used directly, whichever level has focus.
        /// The steps run in order: password check, confirmation, GST-03 declaration data if
        /// missing, tax control account if missing, then SaveAndSubmitGSTProcessor. Cancelling or
        /// failing any step stops the submit.
        /// </summary>
        private void sbtnSubmit_Click(object sender, EventArgs e)
        {
            DataRow dr = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
            if (dr != null)
            {
                // The password dialog is pre-filled with the logged-in user ID. Cancelling it
                // returns without submitting.
                using (FormGetUserPassword frm = new FormGetUserPassword(
                GSTProcessorString.ShowMessage_ADMINPasswordRequired.GetString(),
                GSTProcessorString.ShowMessage_EnterADMINPassword.GetString(),
                UserAuthentication.GetOrCreate(myDBSetting).LoginUserID))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // A null from Authenticate means the user ID and password were rejected.
                        if (UserAuthentication.Authenticate(myDBSetting, frm.UserID, frm.Password) == null)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETORStringId.ShowErrorMessage_InvalidPassword.GetString());
                            return;
                        }
                    }
                    else
                        return;
                }

                string desc = Convert.ToDateTime(dr["FromDate"]).Date.ToString("MMM", CultureInfo.InvariantCulture)
                            + " - " +
                              Convert.ToDateTime(dr["ToDate"]).Date.ToString("MMM yyyy", CultureInfo.InvariantCulture);

                if (CYDETOR.Application.AppMessage.ShowConfirmMessage(String.Format("Do you really want to commit this GST Processor '{0}'?", desc)))
                {
                    // Declaration data counts as incomplete when the authorizer name is empty,
                    // when both the new IC number and the passport number are empty, or when
                    // DeclarationDate holds no date. One of the two ID numbers is enough.
                    if (dr["AuthorizerName"].ToString().Length == 0 ||
                        (dr["NewICNo"].ToString().Length == 0 && dr["PassportNo"].ToString().Length == 0) ||
                        !Convert.ToDBDateTime(dr["DeclarationDate"]).HasValue)
                    {
                        CYDETOR.Application.AppMessage.ShowWarningMessage(String.Format("Please fill in GST - 03 Info before commit."));
                        try
                        {
                            GSTProcessorEntity entity = this.myCommand.ViewGSTProcessor(Convert.ToInt64(dr["GSTKey"]));
                            // Opened with the entity's Submitted flag. Any result other than OK
                            // cancels the submit. The row is not re-checked after this dialog.
                            using (FormGST03Info frm = new FormGST03Info(entity, entity.Submitted))
                            {
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }
                            }
                        }
                        catch (CYDETOR.Application.AppException ex)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                            return;
                        }
                    }

                    try
                    {
                        GSTProcessorEntity entity = this.myCommand.EditGSTProcessor(Convert.ToInt64(dr["GSTKey"]));
                        this.myCommand.ReloadGSTSetting();
                        // The setting is reloaded first, so an account number set elsewhere is
                        // seen. If the number is still empty, the setting dialog must close with
                        // OK or the submit is cancelled.
                        if (this.myCommand.TaxControlAccNo.Length == 0)
                        {
                            using (GL.GSTSetting.FormGSTControlAccNoSetting frm = new GL.GSTSetting.FormGSTControlAccNoSetting(myDBSetting))
                            {
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    return;
                                }
                            }
                        }

                        entity.SaveAndSubmitGSTProcessor();

                        // Reapplies the per-row button rules for the focused master row once the
                        // submit has gone through.
                        gvMaster_FocusedRowChanged(this.gvMaster, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvMaster.FocusedRowHandle, this.gvMaster.FocusedRowHandle));
                    }
                    catch (CYDETOR.Application.AppException ex)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the instance registered in the constructor, so the command no longer calls into
        /// this form after it closes. Clearing the field keeps a repeated call from removing it
        /// twice.
        /// </summary>
        private void FormGSTProcessorCmd_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myUpdateDataSetDelegate != null)
            {
                GSTProcessorCommand.DataSetUpdate.Remove(myDBSetting, this.myUpdateDataSetDelegate);
                this.myUpdateDataSetDelegate = null;
            }
        }
    
        /// <summary>
        /// Reloads and rebinds the whole dataset, and myDataSet now points at the new one so later
        /// merges land in it. If the load throws an AppException, the field is not reassigned and
        /// the previous data stays bound.
        /// </summary>
        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.myDataSet = this.myCommand.LoadGSTProcessorDataSetCmd();
                DataTable dtMaster = myDataSet.Tables["Master"];
                this.gctrMaster.DataSource = dtMaster;

                this.sbtnSubmit.Enabled = dtMaster.Rows.Count != 0;
                this.sbtnAmend.Enabled = dtMaster.Rows.Count != 0;
                this.simpleButtonView.Enabled = dtMaster.Rows.Count != 0;
                this.simpleButtonDelete.Enabled = dtMaster.Rows.Count != 0;
                this.previewButton1.Enabled = dtMaster.Rows.Count != 0;
                this.printButton1.Enabled = dtMaster.Rows.Count != 0;

                this.sbtnMakeGSTPaymentViaCIMBOnline.Visible = dtMaster.Rows.Count != 0;
                this.sbtnStatusInquiryViaCIMBOnline.Visible = dtMaster.Rows.Count != 0;

                if ((DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView == this.gctrMaster.MainView)
                {
                    gvMaster_FocusedRowChanged(this.gvMaster, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvMaster.FocusedRowHandle, this.gvMaster.FocusedRowHandle));
                }
                else
                {
                    gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                }
            }
            catch (CYDETOR.Application.AppException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Uses the focused row of the focused level, so amendments can be previewed too. The
        /// previous cursor is restored in finally, even when the report throws. The warning shows
        /// only when no data row is focused.
        /// </summary>
        private void previewButton1_Preview(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            if (view != null)
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    Cursor c = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.myReport.PreviewReport(e, myReportOption, Convert.ToInt64(dr["GSTKey"]));
                    }
                    finally
                    {
                        Cursor.Current = c;
                    }
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowWarningMessage("Cannot find GST Processor.");
                }
            }
        }

        /// <summary>
        /// Same flow as the preview handler, but prints instead.
        /// </summary>
        private void printButton1_Print(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;
            if (view != null)
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    Cursor c = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    try
                    {
                        this.myReport.PrintReport(e, myReportOption, Convert.ToInt64(dr["GSTKey"]));
                    }
                    finally
                    {
                        Cursor.Current = c;
                    }
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowWarningMessage("Cannot find GST Processor.");
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor for the designer call and restores the previous cursor in finally.
        /// </summary>
        private void barBtnDesignGSTProcessorReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor c = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.myReport.DesignReport();
            }
            finally
            {
                Cursor.Current = c;
            }
        }

        /// <summary>
        /// Edits the shared options object in place and saves it every time, whatever the dialog
        /// returns.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myReportOption);

            SaveReportOptionToDisk();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape closes the form even when a child
        /// control has focus.
        /// </summary>
        private void FormGSTProcessorCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The event arguments are ignored; FocusedRowButton reads the focused view itself. This
        /// lets the form call it with synthetic arguments.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FocusedRowButton();
        }

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FocusedRowButton();
        }

        /// <summary>
        /// On the main level, Submit is enabled only for unsubmitted rows, Amend only for submitted
        /// rows, and both bank buttons are shown. On the amendment level all four are off. With no
        /// focused data row nothing changes, so the count-based state stays. View, Delete, Preview
        /// and Print are never changed here.
        /// </summary>
        private void FocusedRowButton()
        {
            DevExpress.XtraGrid.Views.Grid.GridView currentGridView = (DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView;

            DataRow currentRow = currentGridView.GetDataRow(currentGridView.FocusedRowHandle);
            if (currentRow != null)
            {
                bool isSubmitted = Convert.TextToBoolean(currentRow["Submitted"]);
                if (currentGridView == gctrMaster.MainView)
                {
                    this.sbtnSubmit.Enabled = !isSubmitted;
                    this.sbtnAmend.Enabled = isSubmitted;
                    this.sbtnMakeGSTPaymentViaCIMBOnline.Visible = true;
                    this.sbtnStatusInquiryViaCIMBOnline.Visible = true;
                }
                else
                {
                    this.sbtnSubmit.Enabled = false;
                    this.sbtnAmend.Enabled = false;
                    this.sbtnMakeGSTPaymentViaCIMBOnline.Visible = false;
                    this.sbtnStatusInquiryViaCIMBOnline.Visible = false;
                }
            }
        }

        /// <summary>
        /// The constructor set only count-based state, so the rules for the focused row are applied
        /// once the form loads.
        /// </summary>
        private void FormGSTProcessorCmd_Load(object sender, EventArgs e)
        {
            if ((DevExpress.XtraGrid.Views.Grid.GridView)this.gctrMaster.FocusedView == this.gctrMaster.MainView)
            {
                gvMaster_FocusedRowChanged(this.gvMaster, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvMaster.FocusedRowHandle, this.gvMaster.FocusedRowHandle));
            }
            else
            {
                gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
            }
        }

        /// <summary>
        /// Pays the GST for the focused master row through the bank's online service. It needs the
        /// make-payment access right and a posted journal document (JEDocKey), and returns silently
        /// without either. One status code ends with an already-debited message instead. Otherwise
        /// the amount due for the GST control account is worked out from the journal lines, and the
        /// banking dialog opens only when that amount is positive.
        /// </summary>
        private void sbtnSubmitToCIMB_Click(object sender, EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("GL_GST_CIMB_MAKEPAYMENT", this))
            {
                return;
            }

            DataRow dr = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
            if (dr != null)
            {
                if (dr["JEDocKey"] == DBNull.Value)
                {
                    return;
                }

                if (dr["CIMBStatusCode"].ToString() == "0012")
                {
                    CYDETOR.Application.AppMessage.ShowInformationMessage("The transaction has been approved by the authorizer, and successfully released to core banking. The debit account number is successfully debited.");
                    return;
                }

                GL.GSTSetting.GSTSettingCommand myGstSettingCmd = GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
                // The debit account is the GSTControlAccNo setting. The same value filters the
                // journal lines below.
                string debitAccNo = myGstSettingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTControlAccNo);
                long gstKey = Convert.ToInt64(dr["GSTKey"]);
                long jeDocKey = Convert.ToInt64(dr["JEDocKey"]);
                object cbKey = dr["CBKey"];
                // The payment date is the period end formatted as yyyyMMdd.
                string payDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyyMMdd", CultureInfo.InvariantCulture );
                //get the total credit amount and total debit amount
                //then deduct credit amount with debit amount
                //if amount is larger than zero only show form FormGSTBankingTransaction
                decimal totalCreditAmt = 0;
                decimal totalDebitAmt = 0;
                decimal debitAmount = 0;

                // Credits and debits are summed in two queries over this document's journal lines
                // for the control account. A null result leaves its total at 0.
                object objCreditAmt = myDBSetting.ExecuteScalar(@"Select SUM(TotalCR) AS TotalCR From JEDTL Where TotalCR IS NOT NULL AND DocKey=? AND AccNo=?",
                    new object[] { jeDocKey, debitAccNo});

                if (objCreditAmt != null)
                {
                    totalCreditAmt = Convert.ToDecimal(objCreditAmt);
                }

                objCreditAmt = myDBSetting.ExecuteScalar(@"Select SUM(TotalDR) AS TotalDR From JEDTL Where TotalDR IS NOT NULL AND DocKey=? AND AccNo=?",
                    new object[] {jeDocKey,debitAccNo});

                if (objCreditAmt != null)
                {
                    totalDebitAmt = Convert.ToDecimal(objCreditAmt);
                }

                // For example, credits of 1250.456 and debits of 200 give 1050.456, which is
                // rounded to 1050.46 below. A result of 0 or less shows the no-tax-to-pay message.
                debitAmount = totalCreditAmt - totalDebitAmt;

                if (debitAmount > 0)
                {
                    decimal amount = Math.Round(debitAmount, 2);


                    using (FormGSTBankingTransaction myFrm = new FormGSTBankingTransaction(myCommand, myGstSettingCmd, gstKey, payDate, amount, cbKey))
                    {
                        if (myFrm.ShowDialog() == DialogResult.OK)
                        {
                            // The returned reference number is written only to the in-memory row.
                            // The status inquiry that follows uses it and saves the status through
                            // the command.
                            dr["CIMBRefNo"] = myFrm.ReturnRefNo;

                            CIMBInquiryStatus(dr);                         
                        }
                    }
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowInformationMessage(GSTProcessorString.ShowMsg_DoNotNeedToPayTax.GetString());
                }
            }
        }

        /// <summary>
        /// Needs the status inquiry access right, then queries the focused master row. A null row
        /// or a row without a reference number does nothing.
        /// </summary>
        private void sbtnCIMBOnlineStatusInquiry_Click(object sender, EventArgs e)
        {
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("GL_GST_CIMB_STATUSINQUIRY", this))
            {
                return;
            }

            DataRow dr = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);

            CIMBInquiryStatus(dr);
        }

        /// <summary>
        /// Reads the merchant and bank codes from the GST settings and sends a status inquiry for
        /// the row's stored reference number. The transaction ID is today's date as yyyyMMdd
        /// followed by the next value from DBRegistry.IncOne for GlobalUniqueKey. Every exception,
        /// not only AppException, is caught and its message shown.
        /// </summary>
        private void CIMBInquiryStatus(DataRow row)
        {
            if (row != null)
            {
                if (row["CIMBRefNo"] == DBNull.Value)
                {
                    return;
                }

                GL.GSTSetting.GSTSettingCommand myGstSettingCmd = GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
                string myMerchantID = myGstSettingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.CIMB_MerchantID);
                string myBeMerchantCode = myGstSettingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.CIMB_BeMerchantCode);
                string myBeCode = myGstSettingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.CIMB_BeCode);
                long mygstkey = Convert.ToInt64(row["GSTKey"]);

                try
                {
                    DBRegistry sysDB = DBRegistry.Create(myDBSetting);
                    string thisTransDate; thisTransDate = DateTime.Now.Date.ToString("yyyyMMdd",CultureInfo.InvariantCulture) + sysDB.IncOne (new GlobalUniqueKey());
                    string Status_Code; Status_Code = "";
                    string Status_Desc; Status_Desc = "";
                    string TableRead; TableRead = "";
                    string beResultCode; beResultCode = "";
                    string beResultDesc; beResultDesc = "";
                    CIMBGSTPayment.StatusInquiry(myMerchantID
                                                 , myBeMerchantCode
                                                 , myBeCode
                                                 , thisTransDate
                                                 , row["CIMBRefNo"].ToString()
                                     , ref Status_Code
                                     , ref Status_Desc
                                     , ref TableRead
                                     , ref beResultCode
                                     , ref beResultDesc);

                    // A result code of "00" or "0" counts as success. Any other code shows the
                    // returned result description, and nothing is saved.
                    if (beResultCode != "00" && beResultCode != "0")
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(beResultDesc);
                        return;
                    }
                    else
                    {
                        //save into db
                        myCommand.UpdateCIMBStatus(mygstkey, Status_Code, Status_Desc);
                        // The command stores both status code and description, but only the
                        // description is written to the row. The row's status code column, which
                        // the payment button checks, keeps its loaded value until Refresh or a
                        // merge.
                        row["CIMBStatusDesc"] = Status_Desc;
                    }
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// For master rows with no amendment children, the expand button's rectangle is emptied, so
        /// only rows that have amendments draw an expand button.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);
            if (row != null)
            {
                if (row.GetChildRows("AmendRelation").Length == 0)
                {
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cell = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                    cell.CellButtonRect = Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// Moving between the period level and the amendment level gives the new view focus and
        /// reapplies the button rules for it. A null view is ignored.
        /// </summary>
        private void gctrMaster_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
        {
            if (e.View == null)
            {
                return;
            }

            if (e.View == this.gvMaster)
            {
                this.gvMaster.Focus();
                gvMaster_FocusedRowChanged(this.gvMaster, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvMaster.FocusedRowHandle, this.gvMaster.FocusedRowHandle));
            }
            else
            {
                this.gvDetail.Focus();
                gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
            }
        }

        /// <summary>
        /// Builds a new amendment for the focused master row and opens it modally with true as the
        /// bool argument. FocusedRowButton enables this button only for submitted master rows. An
        /// AppException from creating the amendment is shown.
        /// </summary>
        private void sbtnAmend_Click(object sender, EventArgs e)
        {
            DataRow dr = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
            if (dr != null)
            {
                try
                {
                    using (FormGSTProcessor frm = new FormGSTProcessor(this.myCommand.AddNewGSTProcessorAmendment(Convert.ToInt64(dr["GSTKey"])), true))
                    {
                        frm.ShowDialog(this);
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Report options are saved on every Dispose call, whether disposing is true or false,
        /// before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveReportOptionToDisk();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. gvDetail is attached under gvMaster through the "AmendRelation" level
        /// node and is sorted by Seq. Both views are read-only, and the embedded navigator hides
        /// its edit buttons. The check editors map "T" and "F". The form, grid, buttons and menu
        /// items are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTProcessorCmd));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFromDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuration2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrMaster = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDuration = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubmitted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCIMBStatusDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCIMBRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPartialExemption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAmend = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnStatusInquiryViaCIMBOnline = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnMakeGSTPaymentViaCIMBOnline = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignGSTProcessorReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colIsCapitalGoodsAdj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFromDate2,
            this.colToDate2,
            this.colDuration2,
            this.colCreatedTimeStamp2,
            this.colCreatedUserID2,
            this.colSeq});
            this.gvDetail.GridControl = this.gctrMaster;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            // 
            // colFromDate2
            // 
            resources.ApplyResources(this.colFromDate2, "colFromDate2");
            this.colFromDate2.FieldName = "FromDate";
            this.colFromDate2.Name = "colFromDate2";
            // 
            // colToDate2
            // 
            resources.ApplyResources(this.colToDate2, "colToDate2");
            this.colToDate2.FieldName = "ToDate";
            this.colToDate2.Name = "colToDate2";
            // 
            // colDuration2
            // 
            resources.ApplyResources(this.colDuration2, "colDuration2");
            this.colDuration2.FieldName = "Duration";
            this.colDuration2.Name = "colDuration2";
            // 
            // colCreatedTimeStamp2
            // 
            resources.ApplyResources(this.colCreatedTimeStamp2, "colCreatedTimeStamp2");
            this.colCreatedTimeStamp2.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp2.Name = "colCreatedTimeStamp2";
            // 
            // colCreatedUserID2
            // 
            resources.ApplyResources(this.colCreatedUserID2, "colCreatedUserID2");
            this.colCreatedUserID2.FieldName = "CreatedUserID";
            this.colCreatedUserID2.Name = "colCreatedUserID2";
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            // 
            // gctrMaster
            // 
            resources.ApplyResources(this.gctrMaster, "gctrMaster");
            this.gctrMaster.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrMaster.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "AmendRelation";
            this.gctrMaster.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrMaster.MainView = this.gvMaster;
            this.gctrMaster.Name = "gctrMaster";
            this.gctrMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3});
            this.gctrMaster.UseEmbeddedNavigator = true;
            this.gctrMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gridView1,
            this.gvDetail});
            this.gctrMaster.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gctrMaster_FocusedViewChanged);
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFromDate,
            this.colToDate,
            this.colDuration,
            this.colSubmitted,
            this.colCIMBStatusDesc,
            this.colCIMBRefNo,
            this.colIsPartialExemption,
            this.colIsCapitalGoodsAdj,
            this.colCreatedTimeStamp,
            this.colCreatedUserID});
            this.gvMaster.GridControl = this.gctrMaster;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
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
            // colDuration
            // 
            resources.ApplyResources(this.colDuration, "colDuration");
            this.colDuration.FieldName = "Duration";
            this.colDuration.Name = "colDuration";
            // 
            // colSubmitted
            // 
            resources.ApplyResources(this.colSubmitted, "colSubmitted");
            this.colSubmitted.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSubmitted.FieldName = "Submitted";
            this.colSubmitted.Name = "colSubmitted";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueGrayed = "F";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colCIMBStatusDesc
            // 
            resources.ApplyResources(this.colCIMBStatusDesc, "colCIMBStatusDesc");
            this.colCIMBStatusDesc.FieldName = "CIMBStatusDesc";
            this.colCIMBStatusDesc.Name = "colCIMBStatusDesc";
            // 
            // colCIMBRefNo
            // 
            resources.ApplyResources(this.colCIMBRefNo, "colCIMBRefNo");
            this.colCIMBRefNo.FieldName = "CIMBRefNo";
            this.colCIMBRefNo.Name = "colCIMBRefNo";
            // 
            // colIsPartialExemption
            // 
            resources.ApplyResources(this.colIsPartialExemption, "colIsPartialExemption");
            this.colIsPartialExemption.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colIsPartialExemption.FieldName = "IsPartialExemption";
            this.colIsPartialExemption.Name = "colIsPartialExemption";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueGrayed = "F";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gctrMaster;
            this.gridView1.Name = "gridView1";
            // 
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.panelControl2);
            this.pnMiddle.Controls.Add(this.pnBottom);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.gctrMaster);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnAmend);
            this.pnBottom.Controls.Add(this.sbtnStatusInquiryViaCIMBOnline);
            this.pnBottom.Controls.Add(this.sbtnMakeGSTPaymentViaCIMBOnline);
            this.pnBottom.Controls.Add(this.sbtnRefresh);
            this.pnBottom.Controls.Add(this.btnNew);
            this.pnBottom.Controls.Add(this.printButton1);
            this.pnBottom.Controls.Add(this.previewButton1);
            this.pnBottom.Controls.Add(this.sbtnSubmit);
            this.pnBottom.Controls.Add(this.simpleButtonDelete);
            this.pnBottom.Controls.Add(this.simpleButtonView);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnAmend
            // 
            resources.ApplyResources(this.sbtnAmend, "sbtnAmend");
            this.sbtnAmend.Name = "sbtnAmend";
            this.sbtnAmend.Click += new System.EventHandler(this.sbtnAmend_Click);
            // 
            // sbtnStatusInquiryViaCIMBOnline
            // 
            resources.ApplyResources(this.sbtnStatusInquiryViaCIMBOnline, "sbtnStatusInquiryViaCIMBOnline");
            this.sbtnStatusInquiryViaCIMBOnline.Name = "sbtnStatusInquiryViaCIMBOnline";
            this.sbtnStatusInquiryViaCIMBOnline.Click += new System.EventHandler(this.sbtnCIMBOnlineStatusInquiry_Click);
            // 
            // sbtnMakeGSTPaymentViaCIMBOnline
            // 
            resources.ApplyResources(this.sbtnMakeGSTPaymentViaCIMBOnline, "sbtnMakeGSTPaymentViaCIMBOnline");
            this.sbtnMakeGSTPaymentViaCIMBOnline.Name = "sbtnMakeGSTPaymentViaCIMBOnline";
            this.sbtnMakeGSTPaymentViaCIMBOnline.Click += new System.EventHandler(this.sbtnSubmitToCIMB_Click);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnSubmit
            // 
            resources.ApplyResources(this.sbtnSubmit, "sbtnSubmit");
            this.sbtnSubmit.Name = "sbtnSubmit";
            this.sbtnSubmit.Click += new System.EventHandler(this.sbtnSubmit_Click);
            // 
            // simpleButtonDelete
            // 
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            this.simpleButtonDelete.Click += new System.EventHandler(this.simpleButtonDelete_Click);
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            this.simpleButtonView.Click += new System.EventHandler(this.simpleButtonView_Click);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignGSTProcessorReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignGSTProcessorReport
            // 
            resources.ApplyResources(this.barBtnDesignGSTProcessorReport, "barBtnDesignGSTProcessorReport");
            this.barBtnDesignGSTProcessorReport.Id = 2;
            this.barBtnDesignGSTProcessorReport.Name = "barBtnDesignGSTProcessorReport";
            this.barBtnDesignGSTProcessorReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignGSTProcessorReport_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 3;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignListingStyleReport,
            this.barBtnDesignGSTProcessorReport,
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colIsCapitalGoodsAdj
            // 
            resources.ApplyResources(this.colIsCapitalGoodsAdj, "colIsCapitalGoodsAdj");
            this.colIsCapitalGoodsAdj.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colIsCapitalGoodsAdj.FieldName = "IsCapitalGoodsAdj";
            this.colIsCapitalGoodsAdj.Name = "colIsCapitalGoodsAdj";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueGrayed = "F";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // FormGSTProcessorCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormGSTProcessorCmd";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGSTProcessorCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormGSTProcessorCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGSTProcessorCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
