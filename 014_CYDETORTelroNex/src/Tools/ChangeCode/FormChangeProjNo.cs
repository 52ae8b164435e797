/*
 * Lets the user list pairs of an existing project number and its replacement in a grid, then
 * applies each change through the ChangeCode object. Load builds an in-memory DataTable bound to
 * the grid and fills the old-number column's lookup with projects. ChangeCodeClick validates the
 * rows and then calls UpdateProjNo, which tries each pair and removes the rows that succeed.
 * Whatever remains in the grid afterwards is reported as failed. The status memo builds up a
 * running log across the whole run, and that same text is written to the activity log.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Represents the form FormChangeProjNo
    /// </summary>
    public partial class FormChangeProjNo : FormChangeCodeBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormChangeProjNo"/> class
        /// </summary>
        public FormChangeProjNo(CYDETOR.Data.DBSetting aDBSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            
            // The DB setting is stored before ChangeCode.Create uses it; Load later reads the same
            // field to build the table schema and the lookup.
            this.myDBSetting = aDBSetting;
            this.myChangeCode = ChangeCode.Create(myDBSetting);

            this.myGridControl = this.gridControl1;
            this.myGridView = this.gridView1;
        }

        private void FormChangeProjNo_Load(object sender, EventArgs e)
        {
            SetupRemoteChangeCode();
            this.InitializeDataTable();
            // Kept in a field because UpdateProjNo and the Activated handler refresh this same
            // lookup after project numbers change.
            this.myProjectLookupEditBuilder = new AllProjectsLookupEditBuilder();
            this.myProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEdit1, this.myDBSetting);

            this.sbtnDeleteVisible();

            FormControlUtil fcu = new FormControlUtil(this.myDBSetting);
            fcu.InitControls(this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader, "Change_Project_No.htm");
            Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ToolsStringId.OpenedChangeProjectNoWindow, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// ProjNo needs no length limit because its editor is the project lookup. NewProjNo is
        /// typed freely, so it takes the MaxLength of Project.ProjNo read through GetSchema, and
        /// the DataTable refuses longer text.
        /// </summary>
        private void InitializeDataTable()
        {
            this.projectTable = new DataTable();
            this.projectTable.Columns.Add("ProjNo", typeof(string));

            DataColumn dcProjNo = new DataColumn("NewProjNo", typeof(string));
            DataTable projTable = this.myDBSetting.GetSchema("SELECT ProjNo FROM Project");

            dcProjNo.MaxLength = projTable.Columns[0].MaxLength;
            this.projectTable.Columns.Add(dcProjNo);

            this.gridControl1.DataSource = this.projectTable;
        }

        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            DataRow dr = this.projectTable.NewRow();
            this.projectTable.Rows.Add(dr);
            // The new row is appended last, so RowCount - 1 focuses the empty row just added,
            // ready for input.
            this.gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
            this.gridControl1.Focus();

            sbtnDeleteVisible();
        }

        protected override void ChangeCodeClick()
        {
            Cursor originalCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor; 
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
                this.SetProgressBar();

                // Validation counts as the first progress step; UpdateProjNo then adds one step
                // per row.
                if (ValidateGridview())
                {
                    this.UpdateProgress(1);
                this.memoedtStatusLog.Text = Localizer.GetString(ToolsStringId.Status_InputCorrect);


                this.memoedtStatusLog.Update(); //for processing message, so that memoedtStatusLog can show immediately
                }
                else
                    return;


                // Successful rows are deleted and accepted inside UpdateProjNo, so any row still
                // in the grid afterwards is a failure. For example, with three rows of which two
                // succeed, RowCount is 1 and only that row is listed below.
                UpdateProjNo();

                string errorMsg;
                if (this.gridView1.RowCount > 0)
                {
                    errorMsg = Environment.NewLine + Environment.NewLine + Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeProjectNo);
                    for (int i = 0; i < this.gridView1.RowCount; i++)
                    {
                        // Numbering follows the position among the remaining failed rows, not the
                        // row's place in the original input.
                        errorMsg = errorMsg + Environment.NewLine 
                                + (i + 1).ToString() + ") "+ this.gridView1.GetRowCellValue(i, colProjNo).ToString()
                                + Localizer.GetString(ToolsStringId.Code_To)
                                + this.gridView1.GetRowCellValue(i, colNewProjNo).ToString();
                    }
                    this.memoedtStatusLog.Text = this.memoedtStatusLog.Text + errorMsg;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailedToChangeProjectNoInGridToNewProjectNo));
                    // Turning the check box on makes sure the user can see the failure list
                    // written to the memo.
                    if (!chkedtShowStatusLog.Checked)
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {

                    string msg = Localizer.GetString(ToolsStringId.ShowMessage_ChangeProjectNoCompleted);
                    // The remote variant is recognised only by the window caption starting with
                    // "Remote", and in that case the sync notice is appended.
                    if (this.Text.StartsWith("Remote"))
                        msg += " " + Localizer.GetString(ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode);

                    this.memoedtStatusLog.Text += Environment.NewLine 
                                            + Environment.NewLine 
                                            + msg;
                    AppMessage.ShowMessage(this, msg);
                }
            }
            finally
            {
                Cursor.Current = originalCursor;
            }

            // Reached only after a full run. The early return on failed validation skips it,
            // though the finally block still restores the cursor.
            sbtnDeleteVisible();

        }

        /// <summary>
        /// Checks run in order: an empty grid, then per row a blank old number, a blank new number,
        /// or old equal to new. After that, every ordered pair of rows is checked for a repeated
        /// old or new number. The first failure shows a message, focuses and selects the offending
        /// row and column, and returns false.
        /// </summary>
        private bool ValidateGridview()
        {
            if (this.gridView1.RowCount < 1)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterProjectNoToChange));
                this.sbtnAdd.Focus();
                return false;
            }
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                GridColumn columnToFocus = null;
                if (this.gridView1.GetRowCellValue(i, colProjNo).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FillProjectNo));
                    columnToFocus = colProjNo;
                }
                else if (this.gridView1.GetRowCellValue(i, colNewProjNo).ToString().Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_EnterNewProjectNo));
                    columnToFocus = colNewProjNo;
                }
                else if (String.Compare(
                    this.gridView1.GetRowCellValue(i, colProjNo).ToString(),
                    this.gridView1.GetRowCellValue(i, colNewProjNo).ToString(), true) == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DontEnterSameProjectNo));
                    columnToFocus = colNewProjNo;
                }

                if(columnToFocus != null)
                {
                    this.gridView1.ClearSelection();
                    this.gridView1.FocusedRowHandle = i;
                    this.gridView1.SelectRow(i);
                    this.gridView1.FocusedColumn = columnToFocus;
                    this.gridControl1.Focus();
                    return false;
                }
            }

            //Check the duplicate code in projNo
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                // Both loops cover all rows, so for a given pair the old-number check wins over
                // the new-number check. The pair with the smallest i is found first: if rows 2 and
                // 5 repeat, the message gets "2" and "5" and row 2 is focused.
                for (int j = 0; j < this.gridView1.RowCount; j++)
                {
                    // ToUpper on both sides makes duplicates case-insensitive, matching the
                    // same-number check above.
                    if (i != j && this.gridView1.GetRowCellValue(i, colProjNo).ToString().ToUpper() ==
                                this.gridView1.GetRowCellValue(j, colProjNo).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DuplicateProjectNo,
                                                        (i + 1).ToString(),(j + 1).ToString()));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colProjNo;
                        this.gridControl1.Focus();
                        return false;
                    }
                    else if (i != j && this.gridView1.GetRowCellValue(i, colNewProjNo).ToString().ToUpper() ==
                                       this.gridView1.GetRowCellValue(j, colNewProjNo).ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotEnterSameProjectNo,
                                                         (i + 1).ToString(), (j + 1).ToString()));
                        this.gridView1.ClearSelection();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.SelectRow(i);
                        this.gridView1.FocusedColumn = colNewProjNo;
                        this.gridControl1.Focus();
                        return false;
                    }
                }
            }

            return true;
        }

        private void UpdateProjNo()
        {
            // Select() returns a separate array of rows, so deleting rows inside the loop does not
            // disturb the enumeration.
            foreach (DataRow dr in projectTable.Select())
            {
                bool success = false;
                try
                {
                    // On PrimaryKeyException, success stays false. The row then also takes the
                    // failure branch below, so the memo gets both the "already used" line and the
                    // failure line.
                    success = this.myChangeCode.ChangeProjNo(dr["ProjNo"].ToString(), dr["NewProjNo"].ToString());
                }
                catch (PrimaryKeyException)
                {
                    this.memoedtStatusLog.Text += Environment.NewLine
                                           + Localizer.GetString(ToolsStringId.Status_ProjectNoAlreayUsedByOthers,
                                                                 dr["NewProjNo"].ToString());
                    this.memoedtStatusLog.Update();
                }
                if (success)
                {
                    this.memoedtStatusLog.Text += Environment.NewLine
                                            + Localizer.GetString(ToolsStringId.Status_ChangeProjectNoSuccessfully,
                                                                  dr["ProjNo"].ToString(),
                                                                  dr["NewProjNo"].ToString());
                    // Update repaints the memo right away so progress shows while later rows are
                    // still being processed.
                    this.memoedtStatusLog.Update();

                    //for indication
                    dr.Delete();

                    // The whole memo text accumulated so far is logged with each successful
                    // change, not only this row's line.
                    Activity.Log(this.myDBSetting, "", 0, 0,
                                 Localizer.GetString(ToolsStringId.ChangedProjectNo, UserAuthentication.GetOrCreate(this.myDBSetting).LoginUserID),
                                 this.memoedtStatusLog.Text);
                }
                else
                {
                    this.memoedtStatusLog.Text += Environment.NewLine
                                            + Localizer.GetString(ToolsStringId.Status_FailedToChangeProjectNo,
                                            dr["ProjNo"].ToString(), dr["NewProjNo"].ToString());
                    this.memoedtStatusLog.Update();
                }
                // Each processed row advances the bar by one from wherever validation left it.
                this.UpdateProgress(this.progressBarControl1.Position + 1);
            }
            // AcceptChanges removes the rows marked deleted, leaving only failed pairs for
            // ChangeCodeClick to report.
            this.projectTable.AcceptChanges();
            // Refreshed so the lookup lists the renamed projects instead of the old numbers.
            this.myProjectLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

        private void gridView1_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);

            // Only the new-number column is checked, and short-circuiting means the confirmation
            // appears only when that number already exists. If the user declines, the edit is
            // marked invalid and the value is not accepted.
            if ((sender as GridView).FocusedColumn == this.colNewProjNo
                && this.myChangeCode.QueryProjNoExist(e.Value.ToString())
                && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_ProjectNoExist)))
            {
                e.Valid = false;
            }
        }

        private void FormChangeCurrency_Activated(object sender, EventArgs e)
        {
            // Runs each time the form regains focus, so the lookup reflects project changes made
            // while the form was inactive.
            myProjectLookupEditBuilder.Refresh(repositoryItemLookUpEdit1);
        }

    }
}
