/*
 * A modal dialog that writes chosen field values into every selected row of a member import grid
 * at once. The constructor takes the grid and database setting. On Load it fills the area, member
 * type, race and gender lookups, sets up the editors, and prefills them from the focused row. Each
 * field has its own check box, and Apply copies only the checked fields into each selected
 * DataRow. Deactivate raises a flag so that the next Activated reloads the three database-backed
 * lookups.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Member
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using System.Globalization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraEditors.Controls;

    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.TelroNex.POSLookupEditBuilder;
    using MemberTypeLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.MemberTypeLookupEditBuilder;
    using RaceLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.RaceLookupEditBuilder;
    using CYDETOR.Localization;
    using CYDETOR.Data;
    using CYDETOR.Application;
    using System.Data;

    #endregion Using Directives

    public partial class FormImportMemberRangeSet : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        GridView myGrid;

        CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Set by Deactivate and cleared after a reload attempt in Activated. It starts false, so
        /// the first activation after Load does not rebuild lookups that were just built.
        /// </summary>
        bool myFormDeactivated;

        AreaLookupEditBuilder myAreaLookupEditBuilder;

        MemberTypeLookupEditBuilder myMemberTypeLookupEditBuilder;

        RaceLookupEditBuilder myRaceLookupEditBuilder;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// The grid supplies both the focused row used for prefilling and the selected rows that
        /// Apply changes. The setting feeds every lookup builder and the control formatting.
        /// </summary>
        public FormImportMemberRangeSet(GridView grid, DBSetting dbSetting)
        {
            if (grid == null)
            {
                throw new ArgumentNullException("grid");
            }
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }

            myGrid = grid;
            myDBSetting = dbSetting;

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        /// Lookups are built before SetFields assigns values to them. A DataAccessException at any
        /// step is shown and the dialog closes, while other exceptions are not caught here.
        /// </summary>
        private void FormImportMemberRangeSet_Load(object sender, EventArgs e)
        {
            try
            {
                InitLookupEdit();
                InitFormControls();
                SetFields();

            }
            catch (DataAccessException error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
                this.Close();
            }
        }

        private void InitLookupEdit()
        {
            myAreaLookupEditBuilder = new AreaLookupEditBuilder();                        
            myAreaLookupEditBuilder.BuildLookupEdit(lookUpEditArea.Properties, myDBSetting);

            myMemberTypeLookupEditBuilder = new MemberTypeLookupEditBuilder();
            myMemberTypeLookupEditBuilder.BuildLookupEdit(lookUpEditMemberType.Properties, myDBSetting);

            myRaceLookupEditBuilder = new RaceLookupEditBuilder();
            myRaceLookupEditBuilder.BuildLookupEdit(lookUpEditRace.Properties, myDBSetting);

            // Gender has no database builder. Its list is a local table whose column names match
            // the designer's ValueMember (GenderValue) and DisplayMember (GenderText).
            DataTable table = new DataTable();
            table.Columns.Add("GenderValue", typeof(string));
            table.Columns.Add("GenderText", typeof(string));

            // A null value with empty text lets the user pick a blank gender, which Apply then
            // writes as null.
            table.Rows.Add(DBNull.Value, string.Empty);
            table.Rows.Add("M", Localizer.GetString(FormImportMemberStringId.Male));
            table.Rows.Add("F", Localizer.GetString(FormImportMemberStringId.Female));
            table.Rows.Add(DBNull.Value, DBNull.Value); 

            lookUpEditGender.Properties.DataSource = table;
        }

        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            // Opening points get the "Currency" setup and both date editors get "Date".
            // InitControls then runs over the whole form.
            formControlUtil.SetupRepositoryItem(textEditOpeningPoints.Properties, "Currency");
            formControlUtil.SetupRepositoryItem(dateEditRegisterDate.Properties, "Date");
            formControlUtil.SetupRepositoryItem(dateEditExpiryDate.Properties, "Date");

            formControlUtil.InitControls(this);
        }

        private void SetFields()
        {
            // Only the focused row is used to prefill, even when several rows are selected. When
            // no data row is focused the row is null and the editors keep their defaults.
            DataRow row = myGrid.GetDataRow(myGrid.FocusedRowHandle);
            if (row != null)
            {
                lookUpEditMemberType.EditValue = row["MemberType"];
                lookUpEditRace.EditValue = row["Race"];
                lookUpEditGender.EditValue = row["Gender"];
                lookUpEditArea.EditValue = row["AreaCode"];
                textEditOpeningPoints.EditValue = row["OpeningPoints"];
                dateEditRegisterDate.EditValue = row["RegisterDate"];
                dateEditExpiryDate.EditValue = row["ExpiryDate"];
            }

            // The label's resource text is used as a format string filled with the selection
            // count. For example, "{0} rows" with 5 rows selected becomes "5 rows". This works
            // because SetFields runs once, before the placeholder is replaced.
            labelAffectedRows.Text =
                string.Format(CultureInfo.InvariantCulture, labelAffectedRows.Text, myGrid.SelectedRowsCount);
        }

        private void FormImportMemberRangeSet_Activated(object sender, EventArgs e)
        {
            // Reloads happen only after the form has lost focus since the last attempt.
            if (!myFormDeactivated)
            {
                return;
            }

            try
            {
                // Refresh re-reads each lookup from its builder, so the editors' current values
                // stay bound to the same properties.
                myAreaLookupEditBuilder.Refresh(lookUpEditArea.Properties);
                myMemberTypeLookupEditBuilder.Refresh(lookUpEditMemberType.Properties);
                myRaceLookupEditBuilder.Refresh(this.lookUpEditRace.Properties);

                myFormDeactivated = false;
            }
            catch (CYDETOR.Data.DataAccessException error)
            {
                // A failed reload is reported once and tried again after the form next loses
                // focus. The dialog would otherwise deactivate the form and its closing would
                // start another reload.
                myFormDeactivated = false;
                this.Deactivate -= new System.EventHandler(this.FormImportMemberRangeSet_Deactivate);
                try
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, error.Message);
                }
                finally
                {
                    this.Deactivate += new System.EventHandler(this.FormImportMemberRangeSet_Deactivate);
                }
            }
        }

        private void FormImportMemberRangeSet_Deactivate(object sender, EventArgs e)
        {
            myFormDeactivated = true;
        }

        /// <summary>
        /// applyButton carries DialogResult OK, so the form closes after this handler unless the
        /// result is reset to None. That reset is how a failed validation keeps the dialog open.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            int[] selectedRows = myGrid.GetSelectedRows();
            foreach (int rowHandle in selectedRows)
            {
                // GetDataRow returns null for handles with no data row, such as group rows, and
                // those handles are skipped.
                DataRow row = myGrid.GetDataRow(rowHandle);
                if (row != null)
                {
                    // Each field is overwritten only when its box is checked, and unchecked fields
                    // keep each row's existing value.
                    if (checkEditMemberType.Checked)
                    {
                        row["MemberType"] = lookUpEditMemberType.EditValue;
                    }

                    if (checkEditRace.Checked)
                    {
                        row["Race"] = lookUpEditRace.EditValue;
                    }

                    if (checkEditGender.Checked)
                    {
                        row["Gender"] = lookUpEditGender.EditValue;
                    }

                    if (checkEditAreaCode.Checked)
                    {
                        row["AreaCode"] = lookUpEditArea.EditValue;
                    }

                    if (checkEditOpeningPoints.Checked)
                    {
                        // The text editor's value goes through the data library's decimal
                        // conversion before it is stored in the row.
                        row["OpeningPoints"] = CYDETOR.Data.Convert.ToDecimal(textEditOpeningPoints.EditValue);
                    }

                    if (checkEditRegisterDate.Checked)
                    {
                        row["RegisterDate"] = dateEditRegisterDate.EditValue;
                    }

                    if (checkEditExpiryDate.Checked)
                    {
                        row["ExpiryDate"] = dateEditExpiryDate.EditValue;
                    }

                    // Commits the pending edits on this row before moving to the next selected
                    // handle.
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// At least one box must be checked. Only member type is also required to be non-empty,
        /// judged by its displayed Text, so any other checked field is written as it stands, even
        /// when blank.
        /// </summary>
        private bool ValidateData()
        {
            if (!checkEditMemberType.Checked
                && !checkEditRace.Checked
                && !checkEditGender.Checked
                && !checkEditAreaCode.Checked
                && !checkEditOpeningPoints.Checked
                && !checkEditRegisterDate.Checked
                && !checkEditExpiryDate.Checked)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                // Focus goes to the first check box so the user can start ticking fields.
                checkEditMemberType.Focus();
                return false;
            }

            if (checkEditMemberType.Checked
                && lookUpEditMemberType.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(FormImportMemberStringId.EnterMemberType));
                lookUpEditMemberType.Focus();
                return false;
            }

            return true;
        }

        #endregion Private Methods
    }
}
