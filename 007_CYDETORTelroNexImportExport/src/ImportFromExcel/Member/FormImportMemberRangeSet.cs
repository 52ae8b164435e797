/*
 * Lets the user write chosen values into every selected row of a member grid in one step. On load
 * it fills the area, member type and race lookups from the database through builder objects and
 * builds a fixed gender list. It then prepares the editor formats, seeds the editors from the
 * focused row and shows how many rows are selected. Each field has its own check box, and Apply
 * writes only the checked fields into each selected row after validation. The Activated and
 * Deactivate handlers share a flag so that the lookup lists are reloaded when the form regains
 * focus after losing it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.POSLookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Member
{
    /// <summary>
    /// Summary description for FormImportMemberRangeSet.
    /// </summary>
    public class FormImportMemberRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Grid supplied by the caller. Its focused row seeds the editors and its selected rows
        /// receive the values on Apply.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView myGrid;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Set by Deactivate and cleared by Activated, so the lookup lists are refreshed at most
        /// once per return of focus.
        /// </summary>
        private bool myFormDeactivated = false;

        /// <summary>
        /// These builders are kept as fields after load because Activated calls Refresh on them to
        /// reload the same editors.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder myAreaLookupEditBuilder;
        private MemberTypeLookupEditBuilder myMemberTypeLookupEditBuilder;
        private RaceLookupEditBuilder myRaceLookupEditBuilder;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkEditMemberType;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit textEditOpeningPoints;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditMemberType;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.CheckEdit checkEditRace;
        private DevExpress.XtraEditors.CheckEdit checkEditGender;
        private DevExpress.XtraEditors.CheckEdit checkEditAreaCode;
        private DevExpress.XtraEditors.CheckEdit checkEditOpeningPoints;
        private DevExpress.XtraEditors.CheckEdit checkEditRegisterDate;
        private DevExpress.XtraEditors.CheckEdit checkEditExpiryDate;
        private System.Windows.Forms.Label labelAffectedRows;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRace;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGender;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditArea;
        private DevExpress.XtraEditors.DateEdit dateEditRegisterDate;
        private DevExpress.XtraEditors.DateEdit dateEditExpiryDate;

        public FormImportMemberRangeSet(DevExpress.XtraGrid.Views.Grid.GridView grid, CYDETOR.Data.DBSetting dbSetting)
        {
            if (grid == null)
                throw new ArgumentNullException("grid");
            if (dbSetting == null)
                throw new ArgumentNullException("setting");
            myGrid = grid;
            myDBSetting = dbSetting;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportMemberRangeSet));
            this.checkEditMemberType = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.textEditOpeningPoints = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditMemberType = new DevExpress.XtraEditors.LookUpEdit();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditRace = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditGender = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditAreaCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditOpeningPoints = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRegisterDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditExpiryDate = new DevExpress.XtraEditors.CheckEdit();
            this.labelAffectedRows = new System.Windows.Forms.Label();
            this.lookUpEditRace = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditGender = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditArea = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditRegisterDate = new DevExpress.XtraEditors.DateEdit();
            this.dateEditExpiryDate = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpeningPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEditMemberType
            // 
            resources.ApplyResources(this.checkEditMemberType, "checkEditMemberType");
            this.checkEditMemberType.Name = "checkEditMemberType";
            this.checkEditMemberType.Properties.Caption = resources.GetString("checkEditMemberType.Properties.Caption");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textEditOpeningPoints
            // 
            resources.ApplyResources(this.textEditOpeningPoints, "textEditOpeningPoints");
            this.textEditOpeningPoints.Name = "textEditOpeningPoints";
            // 
            // lookUpEditMemberType
            // 
            resources.ApplyResources(this.lookUpEditMemberType, "lookUpEditMemberType");
            this.lookUpEditMemberType.Name = "lookUpEditMemberType";
            this.lookUpEditMemberType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditMemberType.Properties.Buttons"))))});
            this.lookUpEditMemberType.Properties.NullText = resources.GetString("lookUpEditMemberType.Properties.NullText");
            // 
            // applyButton
            // 
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // checkEditRace
            // 
            resources.ApplyResources(this.checkEditRace, "checkEditRace");
            this.checkEditRace.Name = "checkEditRace";
            this.checkEditRace.Properties.Caption = resources.GetString("checkEditRace.Properties.Caption");
            // 
            // checkEditGender
            // 
            resources.ApplyResources(this.checkEditGender, "checkEditGender");
            this.checkEditGender.Name = "checkEditGender";
            this.checkEditGender.Properties.Caption = resources.GetString("checkEditGender.Properties.Caption");
            // 
            // checkEditAreaCode
            // 
            resources.ApplyResources(this.checkEditAreaCode, "checkEditAreaCode");
            this.checkEditAreaCode.Name = "checkEditAreaCode";
            this.checkEditAreaCode.Properties.Caption = resources.GetString("checkEditAreaCode.Properties.Caption");
            // 
            // checkEditOpeningPoints
            // 
            resources.ApplyResources(this.checkEditOpeningPoints, "checkEditOpeningPoints");
            this.checkEditOpeningPoints.Name = "checkEditOpeningPoints";
            this.checkEditOpeningPoints.Properties.Caption = resources.GetString("checkEditOpeningPoints.Properties.Caption");
            // 
            // checkEditRegisterDate
            // 
            resources.ApplyResources(this.checkEditRegisterDate, "checkEditRegisterDate");
            this.checkEditRegisterDate.Name = "checkEditRegisterDate";
            this.checkEditRegisterDate.Properties.Caption = resources.GetString("checkEditRegisterDate.Properties.Caption");
            // 
            // checkEditExpiryDate
            // 
            resources.ApplyResources(this.checkEditExpiryDate, "checkEditExpiryDate");
            this.checkEditExpiryDate.Name = "checkEditExpiryDate";
            this.checkEditExpiryDate.Properties.Caption = resources.GetString("checkEditExpiryDate.Properties.Caption");
            // 
            // labelAffectedRows
            // 
            resources.ApplyResources(this.labelAffectedRows, "labelAffectedRows");
            this.labelAffectedRows.Name = "labelAffectedRows";
            // 
            // lookUpEditRace
            // 
            resources.ApplyResources(this.lookUpEditRace, "lookUpEditRace");
            this.lookUpEditRace.Name = "lookUpEditRace";
            this.lookUpEditRace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditRace.Properties.Buttons"))))});
            this.lookUpEditRace.Properties.NullText = resources.GetString("lookUpEditRace.Properties.NullText");
            // 
            // lookUpEditGender
            // 
            resources.ApplyResources(this.lookUpEditGender, "lookUpEditGender");
            this.lookUpEditGender.Name = "lookUpEditGender";
            this.lookUpEditGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditGender.Properties.Buttons"))))});
            this.lookUpEditGender.Properties.DisplayMember = "GenderText";
            this.lookUpEditGender.Properties.NullText = resources.GetString("lookUpEditGender.Properties.NullText");
            this.lookUpEditGender.Properties.ValueMember = "GenderValue";
            // 
            // lookUpEditArea
            // 
            resources.ApplyResources(this.lookUpEditArea, "lookUpEditArea");
            this.lookUpEditArea.Name = "lookUpEditArea";
            this.lookUpEditArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditArea.Properties.Buttons"))))});
            this.lookUpEditArea.Properties.NullText = resources.GetString("lookUpEditArea.Properties.NullText");
            // 
            // dateEditRegisterDate
            // 
            resources.ApplyResources(this.dateEditRegisterDate, "dateEditRegisterDate");
            this.dateEditRegisterDate.Name = "dateEditRegisterDate";
            this.dateEditRegisterDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditRegisterDate.Properties.Buttons"))))});
            this.dateEditRegisterDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditRegisterDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditExpiryDate
            // 
            resources.ApplyResources(this.dateEditExpiryDate, "dateEditExpiryDate");
            this.dateEditExpiryDate.Name = "dateEditExpiryDate";
            this.dateEditExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.Buttons"))))});
            this.dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // FormImportMemberRangeSet
            // 
            this.AcceptButton = this.applyButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.dateEditExpiryDate);
            this.Controls.Add(this.dateEditRegisterDate);
            this.Controls.Add(this.lookUpEditArea);
            this.Controls.Add(this.lookUpEditGender);
            this.Controls.Add(this.lookUpEditRace);
            this.Controls.Add(this.labelAffectedRows);
            this.Controls.Add(this.checkEditExpiryDate);
            this.Controls.Add(this.checkEditRegisterDate);
            this.Controls.Add(this.checkEditOpeningPoints);
            this.Controls.Add(this.checkEditAreaCode);
            this.Controls.Add(this.checkEditGender);
            this.Controls.Add(this.checkEditRace);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.textEditOpeningPoints);
            this.Controls.Add(this.lookUpEditMemberType);
            this.Controls.Add(this.checkEditMemberType);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportMemberRangeSet";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.FormImportMemberRangeSet_Activated);
            this.Deactivate += new System.EventHandler(this.FormImportMemberRangeSet_Deactivate);
            this.Load += new System.EventHandler(this.FormImportMemberRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditOpeningPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditOpeningPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRegisterDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditRegisterDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Method

        #region Init
        /// <summary>
        /// A DataAccessException from any of the three steps shows its message and closes the form.
        /// Any other exception is not caught here.
        /// </summary>
        private void FormImportMemberRangeSet_Load(object sender, EventArgs e)
        {
            try
            {
                InitLookupEdit();
                InitFormControls();
                SetFields();
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                this.Close();
            }
        }

        /// <summary>
        /// Each builder binds its editor's Properties to data read through myDBSetting.
        /// </summary>
        private void InitLookupEdit()
        {
            myAreaLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(lookUpEditArea.Properties, myDBSetting);

            myMemberTypeLookupEditBuilder = new MemberTypeLookupEditBuilder();
            myMemberTypeLookupEditBuilder.BuildLookupEdit(lookUpEditMemberType.Properties, myDBSetting);

            myRaceLookupEditBuilder = new RaceLookupEditBuilder();
            myRaceLookupEditBuilder.BuildLookupEdit(lookUpEditRace.Properties, myDBSetting);

            // These column names match the ValueMember and DisplayMember that the designer set on
            // lookUpEditGender.
            DataTable genderTable = new DataTable();
            genderTable.Columns.Add("GenderValue", typeof(string));
            genderTable.Columns.Add("GenderText", typeof(string));

            // The list has four rows: a null value with empty text, "M" and "F" with localized
            // texts, and a last row that is null in both columns.
            genderTable.Rows.Add(new object[] { DBNull.Value, string.Empty });
            genderTable.Rows.Add(new object[] { "M", Localizer.GetString(FormImportMemberStringId.Male) });
            genderTable.Rows.Add(new object[] { "F", Localizer.GetString(FormImportMemberStringId.Female) });
            genderTable.Rows.Add(new object[] { DBNull.Value, DBNull.Value });

            lookUpEditGender.Properties.DataSource = genderTable;
        }

        /// <summary>
        /// The opening points editor gets the "Currency" setup and both date editors get "Date".
        /// InitControls is then run on the whole form.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil myFormControlUtil = new FormControlUtil(myDBSetting, false);
            myFormControlUtil.SetupRepositoryItem(textEditOpeningPoints.Properties, "Currency");
            myFormControlUtil.SetupRepositoryItem(dateEditRegisterDate.Properties, "Date");
            myFormControlUtil.SetupRepositoryItem(dateEditExpiryDate.Properties, "Date");
            myFormControlUtil.InitControls(this);
        }

        private void SetFields()
        {
            // When there is no focused data row, myRow is null and the editors keep their empty
            // state.
            System.Data.DataRow myRow = myGrid.GetDataRow(myGrid.FocusedRowHandle);

            if (myRow != null)
            {
                lookUpEditMemberType.EditValue = myRow["MemberType"];
                lookUpEditRace.EditValue = myRow["Race"];
                lookUpEditGender.EditValue = myRow["Gender"];
                lookUpEditArea.EditValue = myRow["AreaCode"];
                textEditOpeningPoints.EditValue = myRow["OpeningPoints"];
                dateEditRegisterDate.EditValue = myRow["RegisterDate"];
                dateEditExpiryDate.EditValue = myRow["ExpiryDate"];
            }
            // The label's own designer text serves as the format string, so the selected-row count
            // replaces its placeholder. Because the text is overwritten, the placeholder is gone
            // after the first call.
            this.labelAffectedRows.Text = string.Format(CultureInfo.InvariantCulture, this.labelAffectedRows.Text, myGrid.SelectedRowsCount);
        }
        #endregion

        #region Form Action
        private void FormImportMemberRangeSet_Activated(object sender, EventArgs e)
        {
            // The first activation after load returns here because the flag starts false and the
            // lists were just built.
            if (!myFormDeactivated) return;
            try
            {
                myAreaLookupEditBuilder.Refresh(lookUpEditArea.Properties);
                myMemberTypeLookupEditBuilder.Refresh(lookUpEditMemberType.Properties);
                myRaceLookupEditBuilder.Refresh(lookUpEditRace.Properties);

                // The flag is cleared only after all three refreshes succeed. The catch block
                // below handles a failure.
                myFormDeactivated = false;
            }
            catch (DataAccessException ex)
            {
                // A failed refresh is reported once and retried after the form next loses focus.
                // The dialog would otherwise deactivate the form and its closing would start
                // another refresh.
                myFormDeactivated = false;
                this.Deactivate -= new System.EventHandler(this.FormImportMemberRangeSet_Deactivate);
                try
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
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
        #endregion

        #region Apply
        /// <summary>
        /// Setting DialogResult to None keeps the OK button from closing the dialog when validation
        /// fails. Otherwise the dialog closes with OK after the rows are written.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            // Selected row handles without a data row are skipped. In every row, fields whose
            // check box is unchecked keep their current values.
            foreach (int rowHandle in myGrid.GetSelectedRows())
            {
                System.Data.DataRow row = myGrid.GetDataRow(rowHandle);
                if (row != null)
                {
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
                        // Opening points are stored as a decimal converted from the editor value
                        // rather than as the raw EditValue.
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
                    // EndEdit commits each row's changes before the loop moves on to the next row.
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Returns false and moves focus to the offending control. Focus goes to the member type
        /// check box when no field is checked, and to the member type lookup when it is checked but
        /// shows no text.
        /// </summary>
        private bool ValidateData()
        {
            if (!checkEditMemberType.Checked &&
                !checkEditRace.Checked &&
                !checkEditGender.Checked &&
                !checkEditAreaCode.Checked &&
                !checkEditOpeningPoints.Checked &&
                !checkEditRegisterDate.Checked &&
                !checkEditExpiryDate.Checked)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_CheckColumn));
                checkEditMemberType.Focus();
                return false;
            }

            // Only member type is required to have a value. Other checked fields are written even
            // when their editors are empty.
            if (checkEditMemberType.Checked && lookUpEditMemberType.Text.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(FormImportMemberStringId.EnterMemberType));
                lookUpEditMemberType.Focus();
                return false;
            }

            return true;
        }

        #endregion

        #endregion
    }
}
