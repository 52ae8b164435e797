/*
 * Edits one tax document number series in a dialog. The header row of the entity's
 * TaxDocumentTable is bound to the format, number range, count, validity dates and usage editors,
 * and its detail table of individual numbers fills the grid. Typing a format or next number
 * rebuilds a live sample and stores the prefix, numeric pattern and suffix in fields that detail
 * generation reuses later. On OK, pending edits are committed, and Save checks the range and
 * dates. It then generates detail rows for a new series or checks void changes for an edited one,
 * and calls the entity's Save. A failed check keeps the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.TaxDocument
{
    /// <summary>
    /// Form for a TaxDocumentEntity whose Action (New or Edit) decides which editors are shown or
    /// enabled and which checks Save runs.
    /// </summary>
    public class DialogTaxDocumentMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private TaxDocumentEntity myTaxDocumentEntity;
        /// <summary>
        /// Prefix, numeric format string and suffix that FormatSample splits out of the format
        /// text. GenerateDetail builds every number from them, so they must match the current
        /// format before saving.
        /// </summary>
        private string myValue1 = "", myValue2 = "", myValue3 = "";
        /// <summary>
        /// GenerateDetail resets and sets myNoDuplicateRecord. FormatSample sets myCorrectFormat,
        /// which decides whether a new series gets detail rows at all.
        /// </summary>
        private bool myNoDuplicateRecord = true, myCorrectFormat = true;
        /// <summary>
        /// Existing detail rows loaded by GenerateDetail and keyed on Number for duplicate lookup.
        /// </summary>
        private DataTable myTaxDocumentDtl = null;
        /// <summary>
        /// Generated numbers that already exist, joined into the duplicate error message and
        /// cleared on each generation.
        /// </summary>
        private List<string> myDuplicatedRecordList = new List<string>();
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton myCancelButton;
        private DevExpress.XtraEditors.SimpleButton myOKButton;
        private DevExpress.XtraEditors.TextEdit txtedtSample;
        private System.Windows.Forms.Label lblNextNumber;
        private System.Windows.Forms.Label lblFormat;
        private DevExpress.XtraEditors.CheckEdit chkedtIsDefault;
        private DevExpress.XtraEditors.TextEdit txtedtFormat;
        private DevExpress.XtraEditors.SpinEdit spEdtNextNumber;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colUseInDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colUseInDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colUseInDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colVoid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.SpinEdit spEdtCount;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblToNumber;
        private System.Windows.Forms.Label lblFromNumber;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label lblVoid;
        private System.Windows.Forms.Label lblUsed;
        private DevExpress.XtraEditors.TextEdit txtedtUsed;
        private DevExpress.XtraEditors.TextEdit txtedtVoid;
        private System.Windows.Forms.Label lblTo;
        private DevExpress.XtraEditors.DateEdit dtEdtToDate;
        private DevExpress.XtraEditors.DateEdit dtEdtFromDate;
        private DevExpress.XtraEditors.SpinEdit spEdtToNumber;
        private DevExpress.XtraEditors.SpinEdit spEdtFromNumber;
        private System.Windows.Forms.Label lblExample;
        private DevExpress.XtraEditors.CheckEdit chkedtIsAlwaysValid;
        private DevExpress.XtraEditors.CheckEdit chkedtIsTimeValid;

        /// <summary>
        /// InitializeComponent runs first because binding needs the controls to exist. Bindings are
        /// set before the Load handler reads bound values such as the dates.
        /// </summary>
        public DialogTaxDocumentMaintenance(TaxDocumentEntity taxDocNoEntity)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            this.Icon = Application.Icon;
            myTaxDocumentEntity = taxDocNoEntity;

            BindingData();
            InitFormControls();
        }

        /// <summary>
        /// Binds each header editor's EditValue to a column of the entity's header table. Existing
        /// bindings are cleared first, because WinForms rejects a second binding to the same
        /// property.
        /// </summary>
        private void BindingData()
        {
            DataTable taxDocHdr = myTaxDocumentEntity.TaxDocumentTable;
            DataTable taxDocDtl = myTaxDocumentEntity.TaxDocumentDtlTable;

            this.txtedtFormat.DataBindings.Clear();
            this.txtedtFormat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "Format"));
            this.spEdtNextNumber.DataBindings.Clear();
            this.spEdtNextNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "NextNumber"));
            this.spEdtFromNumber.DataBindings.Clear();
            this.spEdtFromNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "FromNumber"));
            this.spEdtToNumber.DataBindings.Clear();
            this.spEdtToNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "ToNumber"));
            this.spEdtCount.DataBindings.Clear();
            this.spEdtCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "Count"));
            this.dtEdtFromDate.DataBindings.Clear();
            this.dtEdtFromDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "FromDate"));
            this.dtEdtToDate.DataBindings.Clear();
            this.dtEdtToDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "ToDate"));
            this.txtedtUsed.DataBindings.Clear();
            this.txtedtUsed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "UseCount"));
            this.txtedtVoid.DataBindings.Clear();
            this.txtedtVoid.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", taxDocHdr, "VoidCount"));

            // The grid shows the entity's detail table directly, so rows added by GenerateDetail
            // and Void edits made in the grid go straight into that table.
            myGridControl.DataSource = taxDocDtl;
        }

        /// <summary>
        /// Registers FromDate and ToDate with the helper as Date fields before applying it to this
        /// form.
        /// </summary>
        private void InitFormControls()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(myTaxDocumentEntity.Command.DBSetting);
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.InitControls(this);
        }

        private void DialogTaxDocumentMaintenance_Load(object sender, EventArgs e)
        {
            // A new series has nothing used or voided yet, so the usage fields and the detail grid
            // are hidden and the form shrinks to fit.
            if (myTaxDocumentEntity.Action == Action.New)
            {
                lblUsed.Visible = false;
                this.txtedtUsed.Visible = false;
                lblVoid.Visible = false;
                this.txtedtVoid.Visible = false;
                groupBox1.Visible = false;

                chkedtIsAlwaysValid.Checked = true;

                // The size scales with AutoScaleDimensions.Width relative to 96. At 96 the width
                // is 609, and at 120 it is 761 because 120 / 96 * 609 = 761.25 rounds down. The
                // height also drops by the hidden group box.
                int formWidth = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 609));
                int formHeight = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 506)) - groupBox1.Size.Height;
                this.Size = new System.Drawing.Size(formWidth, formHeight);
            }
            else if (myTaxDocumentEntity.Action == Action.Edit)
            {
                // An existing series keeps its format and number range, while next number, dates,
                // the default flag and grid void marks stay enabled.
                txtedtFormat.Enabled = false;
                spEdtFromNumber.Enabled = false;
                spEdtToNumber.Enabled = false;
                spEdtCount.Enabled = false;
                txtedtUsed.Enabled = false;
                txtedtVoid.Enabled = false;

                // Both check edits share radio group index 0, so checking one unchecks the other,
                // and their handlers set the date editors' state.
                if (dtEdtFromDate.EditValue != DBNull.Value && dtEdtToDate.EditValue != DBNull.Value)
                {
                    chkedtIsTimeValid.Checked = true;
                }
                else
                {
                    chkedtIsAlwaysValid.Checked = true;
                }
            }

            // A series already marked default cannot be unmarked here, because the box is checked
            // and then disabled.
            if (myTaxDocumentEntity.TaxDocumentTable.Rows[0]["IsDefault"].ToString() == "T")
            {
                chkedtIsDefault.Checked = true;
                chkedtIsDefault.Enabled = false;
            }
        }

        /// <summary>
        /// Pushes pending editor values into the header row before Save reads them. Setting
        /// DialogResult to None cancels the close that the OK button's DialogResult would otherwise
        /// cause.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            EndCurrentEdit();

            if (!Save())
                DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Keeps ToNumber = FromNumber + Count - 1, so from 101 with count 50 gives 150. Setting
        /// ToNumber fires its own handler, which recomputes the same count, 150 - 101 + 1 = 50.
        /// </summary>
        private void spEdtCount_EditValueChanged(object sender, EventArgs e)
        {
            int iCount = Convert.ToInt32(spEdtCount.EditValue);
            int iToNumber = Convert.ToInt32(spEdtFromNumber.EditValue) + iCount - 1;

            this.spEdtToNumber.EditValue = iToNumber;
        }

        /// <summary>
        /// Derives Count from the range, so 101 to 150 gives 50. A zero or negative result leaves
        /// Count unchanged, and Save rejects an inverted range.
        /// </summary>
        private void spedtFromNumber_EditValueChanged(object sender, EventArgs e)
        {
            int iCount = Convert.ToInt32(spEdtToNumber.EditValue) - Convert.ToInt32(spEdtFromNumber.EditValue) + 1;
            if (iCount > 0)
                this.spEdtCount.EditValue = iCount;
        }

        /// <summary>
        /// Same derivation as for FromNumber, run when ToNumber changes.
        /// </summary>
        private void spedtToNumber_EditValueChanged(object sender, EventArgs e)
        {
            int iCount = Convert.ToInt32(spEdtToNumber.EditValue) - Convert.ToInt32(spEdtFromNumber.EditValue) + 1;
            if (iCount > 0)
                this.spEdtCount.EditValue = iCount;
        }

        /// <summary>
        /// Writes the flag straight into the header row. Unchecking writes nothing, so a row
        /// already at T keeps it.
        /// </summary>
        private void chkedtIsDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtIsDefault.Checked)
            {
                myTaxDocumentEntity.TaxDocumentTable.Rows[0]["IsDefault"] = "T";
            }
        }

        /// <summary>
        /// Refreshes the sample and the parsed format parts that GenerateDetail uses.
        /// </summary>
        private void txtedtFormat_EditValueChanged(object sender, EventArgs e)
        {
            FormatSample();
        }

        /// <summary>
        /// The sample shows the next number, so it must follow this editor too.
        /// </summary>
        private void spEdtNextNumber_EditValueChanged(object sender, EventArgs e)
        {
            FormatSample();
        }

        /// <summary>
        /// Always valid clears both dates to DBNull and locks them, so Save sees neither date and
        /// skips the date checks.
        /// </summary>
        private void chkedtIsAlwaysValid_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtIsAlwaysValid.Checked)
            {
                dtEdtFromDate.Enabled = false;
                dtEdtToDate.Enabled = false;
                dtEdtFromDate.EditValue = DBNull.Value;
                dtEdtToDate.EditValue = DBNull.Value;
            }
            else
            {
                dtEdtFromDate.Enabled = true;
                dtEdtToDate.Enabled = true;
            }
        }

        /// <summary>
        /// Time valid unlocks the dates, and unchecking it clears them just as always valid does.
        /// </summary>
        private void chkedtIsTimeValid_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtIsTimeValid.Checked)
            {
                dtEdtFromDate.Enabled = true;
                dtEdtToDate.Enabled = true;
            }
            else
            {
                dtEdtFromDate.Enabled = false;
                dtEdtToDate.Enabled = false;
                dtEdtFromDate.EditValue = DBNull.Value;
                dtEdtToDate.EditValue = DBNull.Value;
            }
        }

        private bool Save()
        {
            // From must not exceed To, and equal values make a series of one number.
            if (Convert.ToInt32(spEdtFromNumber.EditValue) > Convert.ToInt32(spEdtToNumber.EditValue))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidTaxDocumentNoNumbering));
                return false;
            }

            // For a new series the detail is cleared and rebuilt on every attempt, so a retry
            // after a failed save keeps no rows from the earlier try.
            if (myTaxDocumentEntity.Action == Action.New)
            {
                if (myCorrectFormat)
                {
                    myTaxDocumentEntity.TaxDocumentDtlTable.Rows.Clear();
                    GenerateDetail();
                    if (!myNoDuplicateRecord)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_DuplicateTaxDocumentNo,
                            String.Join(", ", myDuplicatedRecordList.ToArray())));
                        return false;
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidTaxDocumentNoFormat));
                    return false;
                }
            }

            // Validate FromDate & ToDate
            if (dtEdtFromDate.EditValue.ToString() != "" && dtEdtToDate.EditValue.ToString() != "")
            {
                // With both dates present, From must not be after To.
                if (Convert.ToDateTime(dtEdtFromDate.EditValue) > Convert.ToDateTime(dtEdtToDate.EditValue))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidTaxDocumentNoDate));
                    return false;
                }
            }
            else if ((dtEdtFromDate.EditValue.ToString() == "" && dtEdtToDate.EditValue.ToString() != "") ||
                (dtEdtFromDate.EditValue.ToString() != "" && dtEdtToDate.EditValue.ToString() == ""))
            {
                // DBNull.ToString() is empty, so this branch catches a range with only one end
                // set.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidTaxDocumentNoDate));
                return false;
            }

            //check revert TaxDocNo
            if (myTaxDocumentEntity.myAction == Action.Edit)
            {
                bool myFlagTime = false;
                List<string> listOfRevertedTaxDocNo = new List<string>();
                List<string> listOfNowVoidDocKey = new List<string>();
                foreach (DataRow revertRow in myTaxDocumentEntity.TaxDocumentDtlTable.Rows)
                {
                    // A number tied to a document whose Void was F in the loaded row and is T now
                    // would void a used number, so it is collected for rejection.
                    if (revertRow["UseInDocKey"].ToString().Length > 0 &&
                        revertRow["Void", DataRowVersion.Original].ToString() == "F" && revertRow["Void"].ToString() == "T")
                    {
                        listOfRevertedTaxDocNo.Add(revertRow["Number"].ToString());
                    }

                    // Non-void numbers tied to a document, whose document dates limit the validity
                    // window below.
                    if (revertRow["Void"].ToString() == "F" && revertRow["UseInDocType"] != System.DBNull.Value && revertRow["UseInDocKey"] != System.DBNull.Value)
                        listOfNowVoidDocKey.Add(revertRow["UseInDocKey"].ToString());
                }

                if (this.chkedtIsTimeValid.Checked == true && dtEdtFromDate.EditValue != System.DBNull.Value && dtEdtToDate.EditValue != System.DBNull.Value)
                {
                    DataRow row = myTaxDocumentEntity.Command.LoadUsedTaxDocDate(listOfNowVoidDocKey);
                    if ((Convert.ToDateTime(row["FromDocDate"]) != DateTime.MinValue) && (Convert.ToDateTime(dtEdtFromDate.EditValue) > Convert.ToDateTime(row["FromDocDate"])))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidFromDate, Convert.ToDateTime(row["FromDocDate"]).ToString("dd/MM/yyyy")));
                        return false;
                    }
                    if ((Convert.ToDateTime(row["ToDocDate"]) != DateTime.MinValue) && (Convert.ToDateTime(dtEdtToDate.EditValue) < Convert.ToDateTime(row["ToDocDate"])))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidToDate, Convert.ToDateTime(row["ToDocDate"]).ToString("dd/MM/yyyy")));
                        return false;
                    }
                }

                // Voiding a used number is refused, and every such number is listed in the
                // message.
                if (listOfRevertedTaxDocNo.Count > 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_TaxDocumentCantVoid, String.Join(", ", listOfRevertedTaxDocNo.ToArray())));
                    return false;
                }

                // Void TaxDocNo is reverted
                foreach (DataRow dtlRow in myTaxDocumentEntity.TaxDocumentDtlTable.Rows)
                {
                    // Un-voiding a number tied to a document needs the user's confirmation, and
                    // declining aborts the save.
                    if (dtlRow["Void", DataRowVersion.Original].ToString() == "T" && dtlRow["Void"].ToString() == "F" &&
                        dtlRow["UseInDocKey"] != System.DBNull.Value)
                    {
                        myFlagTime = true;
                        break;
                    }
                }
                if (myFlagTime && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(GeneralMaintStringId.ConfirmMsg_RestoreTaxDocumentNo)))
                {
                    return false;
                }
            }

            // Only AppException is turned into a message and a false result; other exceptions
            // propagate.
            try
            {
                myTaxDocumentEntity.Save();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds Count numbers upward from FromNumber from the parts FormatSample stored. For
        /// INV{00000}/A from 12 with count 3 this gives INV00012, INV00013 and INV00014. If any of
        /// them already exists in the loaded detail, none are added and myNoDuplicateRecord is
        /// cleared. A count of zero adds nothing.
        /// </summary>
        private void GenerateDetail()
        {
            myTaxDocumentDtl = myTaxDocumentEntity.Command.LoadDataDetail();

            // Rows.Find needs a primary key, so Number becomes the key when the loaded table has
            // none.
            if (myTaxDocumentDtl.PrimaryKey.Length == 0)
                myTaxDocumentDtl.PrimaryKey = new DataColumn[] { myTaxDocumentDtl.Columns["Number"] };

            string sFormat = txtedtFormat.Text;
            string sTaxDocNo;
            int iFromNumber = Convert.ToInt32(spEdtFromNumber.Text);
            int iCount = Convert.ToInt32(spEdtCount.Text);

            myNoDuplicateRecord = true;
            List<string> listOfTaxDocNo = new List<string>();
            myDuplicatedRecordList.Clear();

            for (int i = 0; i <= iCount - 1; i++)
            {
                // The numeric pattern is spliced into a composite format item, so the pattern
                // 00000 renders 12 as 00012.
                sTaxDocNo = String.Format("{0}{1:" + myValue2 + "}{2}", myValue1, iFromNumber + i, myValue3);
                listOfTaxDocNo.Add(sTaxDocNo);
            }

            foreach (string value in listOfTaxDocNo)
            {
                if (myTaxDocumentDtl.Rows.Find(value) != null)
                    myDuplicatedRecordList.Add(value);
            }

            if (myDuplicatedRecordList.Count > 0)
            {
                myNoDuplicateRecord = false;
            }

            if (myNoDuplicateRecord)
            {
                foreach (string value in listOfTaxDocNo)
                {
                    DataRow row = myTaxDocumentEntity.TaxDocumentDtlTable.NewRow();
                    // New rows get key -1 and start with no document and Void set to F.
                    row["TaxDocNoKey"] = -1;
                    row["Number"] = value;
                    row["UseInDocType"] = System.DBNull.Value;
                    row["UseInDocKey"] = System.DBNull.Value;
                    row["UseInDocNo"] = System.DBNull.Value;
                    row["Void"] = "F";  

                    myTaxDocumentEntity.TaxDocumentDtlTable.Rows.Add(row);
                }
            }
            return;
        }

        /// <summary>
        /// Records the positions of the last '{' and the last '}', both starting at 0. When the '}'
        /// position is greater, the text before, between and after them becomes the prefix, the
        /// numeric format and the suffix, so INV{00000}/A with next number 12 shows INV00012/A.
        /// Otherwise every brace is removed, the bare text is shown and the format is marked
        /// invalid. An empty format is invalid too.
        /// </summary>
        private void FormatSample()
        {
            if (txtedtFormat.Text.Length > 0)
            {
                string sFormat = txtedtFormat.Text;
                int iStartIdx = 0, iFinishIdx = 0;

                for (int i = 0; i < sFormat.Length; i++)
                {
                    if (sFormat[i] == '{')
                    {
                        iStartIdx = i;
                    }
                    else if (sFormat[i] == '}')
                    {
                        iFinishIdx = i;
                    }
                }

                if (iFinishIdx > iStartIdx)
                {
                    if (iStartIdx > 0)
                        myValue1 = sFormat.Substring(0, iStartIdx);
                    else
                        myValue1 = "";

                    myValue2 = sFormat.Substring(iStartIdx + 1, iFinishIdx - iStartIdx - 1);

                    if (iFinishIdx + 1 != sFormat.Length)
                        myValue3 = sFormat.Substring(iFinishIdx + 1, sFormat.Length - iFinishIdx - 1);
                    else
                        myValue3 = "";

                    // The sample formats the next number, not FromNumber.
                    txtedtSample.Text = String.Format("{0}{1:" + myValue2 + "}{2}", myValue1, Convert.ToInt32(spEdtNextNumber.Text), myValue3);
                    myCorrectFormat = true;
                }
                else
                {
                    // Walks backwards so that removing a character does not shift the indices
                    // still to be visited.
                    for (int i = sFormat.Length - 1; i >= 0; i--)
                    {
                        if (sFormat[i] == '{' || sFormat[i] == '}')
                            sFormat = sFormat.Remove(i, 1);
                    }

                    txtedtSample.Text = sFormat;
                    myCorrectFormat = false;
                }
            }
            else
            {
                txtedtSample.Text = "";
                myCorrectFormat = false;
            }
            return;
        }

        /// <summary>
        /// Commits pending edits through the binding managers of the bound text editors, so header
        /// values reach the row before Save.
        /// </summary>
        private void EndCurrentEdit()
        {
            this.txtedtFormat.BindingManager.EndCurrentEdit();
            this.txtedtUsed.BindingManager.EndCurrentEdit();
            this.txtedtVoid.BindingManager.EndCurrentEdit();
        }

        /// <summary>
        /// Releases the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: OK and Cancel set the dialog result, and the two validity check edits
        /// share radio group 0. In the grid every column except Void is read-only, and Void uses a
        /// check edit that stores T or F.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTaxDocumentMaintenance));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtIsAlwaysValid = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIsTimeValid = new DevExpress.XtraEditors.CheckEdit();
            this.lblExample = new System.Windows.Forms.Label();
            this.spEdtToNumber = new DevExpress.XtraEditors.SpinEdit();
            this.spEdtFromNumber = new DevExpress.XtraEditors.SpinEdit();
            this.dtEdtToDate = new DevExpress.XtraEditors.DateEdit();
            this.dtEdtFromDate = new DevExpress.XtraEditors.DateEdit();
            this.lblVoid = new System.Windows.Forms.Label();
            this.lblUsed = new System.Windows.Forms.Label();
            this.txtedtUsed = new DevExpress.XtraEditors.TextEdit();
            this.txtedtVoid = new DevExpress.XtraEditors.TextEdit();
            this.lblTo = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseInDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseInDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseInDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVoid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.spEdtCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblToNumber = new System.Windows.Forms.Label();
            this.lblFromNumber = new System.Windows.Forms.Label();
            this.txtedtSample = new DevExpress.XtraEditors.TextEdit();
            this.lblNextNumber = new System.Windows.Forms.Label();
            this.lblFormat = new System.Windows.Forms.Label();
            this.chkedtIsDefault = new DevExpress.XtraEditors.CheckEdit();
            this.txtedtFormat = new DevExpress.XtraEditors.TextEdit();
            this.spEdtNextNumber = new DevExpress.XtraEditors.SpinEdit();
            this.label13 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsAlwaysValid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsTimeValid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtToNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtFromNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtToDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtToDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtFromDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtFromDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUsed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtVoid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSample.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Name = "panel1";
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtIsAlwaysValid);
            this.panelControl1.Controls.Add(this.chkedtIsTimeValid);
            this.panelControl1.Controls.Add(this.lblExample);
            this.panelControl1.Controls.Add(this.spEdtToNumber);
            this.panelControl1.Controls.Add(this.spEdtFromNumber);
            this.panelControl1.Controls.Add(this.dtEdtToDate);
            this.panelControl1.Controls.Add(this.dtEdtFromDate);
            this.panelControl1.Controls.Add(this.lblVoid);
            this.panelControl1.Controls.Add(this.lblUsed);
            this.panelControl1.Controls.Add(this.txtedtUsed);
            this.panelControl1.Controls.Add(this.txtedtVoid);
            this.panelControl1.Controls.Add(this.lblTo);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.spEdtCount);
            this.panelControl1.Controls.Add(this.lblCount);
            this.panelControl1.Controls.Add(this.lblToNumber);
            this.panelControl1.Controls.Add(this.lblFromNumber);
            this.panelControl1.Controls.Add(this.txtedtSample);
            this.panelControl1.Controls.Add(this.lblNextNumber);
            this.panelControl1.Controls.Add(this.lblFormat);
            this.panelControl1.Controls.Add(this.chkedtIsDefault);
            this.panelControl1.Controls.Add(this.txtedtFormat);
            this.panelControl1.Controls.Add(this.spEdtNextNumber);
            this.panelControl1.Controls.Add(this.label13);
            this.panelControl1.Name = "panelControl1";
            // 
            // chkedtIsAlwaysValid
            // 
            resources.ApplyResources(this.chkedtIsAlwaysValid, "chkedtIsAlwaysValid");
            this.chkedtIsAlwaysValid.Name = "chkedtIsAlwaysValid";
            this.chkedtIsAlwaysValid.Properties.AccessibleDescription = resources.GetString("chkedtIsAlwaysValid.Properties.AccessibleDescription");
            this.chkedtIsAlwaysValid.Properties.AccessibleName = resources.GetString("chkedtIsAlwaysValid.Properties.AccessibleName");
            this.chkedtIsAlwaysValid.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsAlwaysValid.Properties.AutoHeight")));
            this.chkedtIsAlwaysValid.Properties.Caption = resources.GetString("chkedtIsAlwaysValid.Properties.Caption");
            this.chkedtIsAlwaysValid.Properties.DisplayValueChecked = resources.GetString("chkedtIsAlwaysValid.Properties.DisplayValueChecked");
            this.chkedtIsAlwaysValid.Properties.DisplayValueGrayed = resources.GetString("chkedtIsAlwaysValid.Properties.DisplayValueGrayed");
            this.chkedtIsAlwaysValid.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsAlwaysValid.Properties.DisplayValueUnchecked");
            this.chkedtIsAlwaysValid.Properties.RadioGroupIndex = 0;
            this.chkedtIsAlwaysValid.TabStop = false;
            this.chkedtIsAlwaysValid.CheckedChanged += new System.EventHandler(this.chkedtIsAlwaysValid_CheckedChanged);
            // 
            // chkedtIsTimeValid
            // 
            resources.ApplyResources(this.chkedtIsTimeValid, "chkedtIsTimeValid");
            this.chkedtIsTimeValid.Name = "chkedtIsTimeValid";
            this.chkedtIsTimeValid.Properties.AccessibleDescription = resources.GetString("chkedtIsTimeValid.Properties.AccessibleDescription");
            this.chkedtIsTimeValid.Properties.AccessibleName = resources.GetString("chkedtIsTimeValid.Properties.AccessibleName");
            this.chkedtIsTimeValid.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsTimeValid.Properties.AutoHeight")));
            this.chkedtIsTimeValid.Properties.Caption = resources.GetString("chkedtIsTimeValid.Properties.Caption");
            this.chkedtIsTimeValid.Properties.DisplayValueChecked = resources.GetString("chkedtIsTimeValid.Properties.DisplayValueChecked");
            this.chkedtIsTimeValid.Properties.DisplayValueGrayed = resources.GetString("chkedtIsTimeValid.Properties.DisplayValueGrayed");
            this.chkedtIsTimeValid.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsTimeValid.Properties.DisplayValueUnchecked");
            this.chkedtIsTimeValid.Properties.RadioGroupIndex = 0;
            this.chkedtIsTimeValid.TabStop = false;
            this.chkedtIsTimeValid.CheckedChanged += new System.EventHandler(this.chkedtIsTimeValid_CheckedChanged);
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.ForeColor = System.Drawing.Color.Red;
            this.lblExample.Name = "lblExample";
            // 
            // spEdtToNumber
            // 
            resources.ApplyResources(this.spEdtToNumber, "spEdtToNumber");
            this.spEdtToNumber.Name = "spEdtToNumber";
            this.spEdtToNumber.Properties.AccessibleDescription = resources.GetString("spEdtToNumber.Properties.AccessibleDescription");
            this.spEdtToNumber.Properties.AccessibleName = resources.GetString("spEdtToNumber.Properties.AccessibleName");
            this.spEdtToNumber.Properties.AutoHeight = ((bool)(resources.GetObject("spEdtToNumber.Properties.AutoHeight")));
            this.spEdtToNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtToNumber.Properties.IsFloatValue = false;
            this.spEdtToNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spEdtToNumber.Properties.Mask.AutoComplete")));
            this.spEdtToNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spEdtToNumber.Properties.Mask.BeepOnError")));
            this.spEdtToNumber.Properties.Mask.EditMask = resources.GetString("spEdtToNumber.Properties.Mask.EditMask");
            this.spEdtToNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spEdtToNumber.Properties.Mask.IgnoreMaskBlank")));
            this.spEdtToNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spEdtToNumber.Properties.Mask.MaskType")));
            this.spEdtToNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spEdtToNumber.Properties.Mask.PlaceHolder")));
            this.spEdtToNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spEdtToNumber.Properties.Mask.SaveLiteral")));
            this.spEdtToNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spEdtToNumber.Properties.Mask.ShowPlaceHolders")));
            this.spEdtToNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spEdtToNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spEdtToNumber.Properties.NullValuePrompt = resources.GetString("spEdtToNumber.Properties.NullValuePrompt");
            this.spEdtToNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spEdtToNumber.Properties.NullValuePromptShowForEmptyValue")));
            this.spEdtToNumber.EditValueChanged += new System.EventHandler(this.spedtToNumber_EditValueChanged);
            // 
            // spEdtFromNumber
            // 
            resources.ApplyResources(this.spEdtFromNumber, "spEdtFromNumber");
            this.spEdtFromNumber.Name = "spEdtFromNumber";
            this.spEdtFromNumber.Properties.AccessibleDescription = resources.GetString("spEdtFromNumber.Properties.AccessibleDescription");
            this.spEdtFromNumber.Properties.AccessibleName = resources.GetString("spEdtFromNumber.Properties.AccessibleName");
            this.spEdtFromNumber.Properties.AutoHeight = ((bool)(resources.GetObject("spEdtFromNumber.Properties.AutoHeight")));
            this.spEdtFromNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtFromNumber.Properties.IsFloatValue = false;
            this.spEdtFromNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spEdtFromNumber.Properties.Mask.AutoComplete")));
            this.spEdtFromNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spEdtFromNumber.Properties.Mask.BeepOnError")));
            this.spEdtFromNumber.Properties.Mask.EditMask = resources.GetString("spEdtFromNumber.Properties.Mask.EditMask");
            this.spEdtFromNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spEdtFromNumber.Properties.Mask.IgnoreMaskBlank")));
            this.spEdtFromNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spEdtFromNumber.Properties.Mask.MaskType")));
            this.spEdtFromNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spEdtFromNumber.Properties.Mask.PlaceHolder")));
            this.spEdtFromNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spEdtFromNumber.Properties.Mask.SaveLiteral")));
            this.spEdtFromNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spEdtFromNumber.Properties.Mask.ShowPlaceHolders")));
            this.spEdtFromNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spEdtFromNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spEdtFromNumber.Properties.NullValuePrompt = resources.GetString("spEdtFromNumber.Properties.NullValuePrompt");
            this.spEdtFromNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spEdtFromNumber.Properties.NullValuePromptShowForEmptyValue")));
            this.spEdtFromNumber.EditValueChanged += new System.EventHandler(this.spedtFromNumber_EditValueChanged);
            // 
            // dtEdtToDate
            // 
            resources.ApplyResources(this.dtEdtToDate, "dtEdtToDate");
            this.dtEdtToDate.Name = "dtEdtToDate";
            this.dtEdtToDate.Properties.AccessibleDescription = resources.GetString("dtEdtToDate.Properties.AccessibleDescription");
            this.dtEdtToDate.Properties.AccessibleName = resources.GetString("dtEdtToDate.Properties.AccessibleName");
            this.dtEdtToDate.Properties.AutoHeight = ((bool)(resources.GetObject("dtEdtToDate.Properties.AutoHeight")));
            this.dtEdtToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtToDate.Properties.Buttons"))))});
            this.dtEdtToDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dtEdtToDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dtEdtToDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dtEdtToDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dtEdtToDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dtEdtToDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dtEdtToDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dtEdtToDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dtEdtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dtEdtToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dtEdtToDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dtEdtToDate.Properties.Mask.AutoComplete")));
            this.dtEdtToDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dtEdtToDate.Properties.Mask.BeepOnError")));
            this.dtEdtToDate.Properties.Mask.EditMask = resources.GetString("dtEdtToDate.Properties.Mask.EditMask");
            this.dtEdtToDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtToDate.Properties.Mask.IgnoreMaskBlank")));
            this.dtEdtToDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtToDate.Properties.Mask.MaskType")));
            this.dtEdtToDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dtEdtToDate.Properties.Mask.PlaceHolder")));
            this.dtEdtToDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dtEdtToDate.Properties.Mask.SaveLiteral")));
            this.dtEdtToDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dtEdtToDate.Properties.Mask.ShowPlaceHolders")));
            this.dtEdtToDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtEdtToDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtEdtToDate.Properties.NullValuePrompt = resources.GetString("dtEdtToDate.Properties.NullValuePrompt");
            this.dtEdtToDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dtEdtToDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // dtEdtFromDate
            // 
            resources.ApplyResources(this.dtEdtFromDate, "dtEdtFromDate");
            this.dtEdtFromDate.Name = "dtEdtFromDate";
            this.dtEdtFromDate.Properties.AccessibleDescription = resources.GetString("dtEdtFromDate.Properties.AccessibleDescription");
            this.dtEdtFromDate.Properties.AccessibleName = resources.GetString("dtEdtFromDate.Properties.AccessibleName");
            this.dtEdtFromDate.Properties.AutoHeight = ((bool)(resources.GetObject("dtEdtFromDate.Properties.AutoHeight")));
            this.dtEdtFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtFromDate.Properties.Buttons"))))});
            this.dtEdtFromDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dtEdtFromDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dtEdtFromDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dtEdtFromDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dtEdtFromDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dtEdtFromDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dtEdtFromDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dtEdtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dtEdtFromDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dtEdtFromDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dtEdtFromDate.Properties.Mask.AutoComplete")));
            this.dtEdtFromDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dtEdtFromDate.Properties.Mask.BeepOnError")));
            this.dtEdtFromDate.Properties.Mask.EditMask = resources.GetString("dtEdtFromDate.Properties.Mask.EditMask");
            this.dtEdtFromDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtFromDate.Properties.Mask.IgnoreMaskBlank")));
            this.dtEdtFromDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtFromDate.Properties.Mask.MaskType")));
            this.dtEdtFromDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dtEdtFromDate.Properties.Mask.PlaceHolder")));
            this.dtEdtFromDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dtEdtFromDate.Properties.Mask.SaveLiteral")));
            this.dtEdtFromDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dtEdtFromDate.Properties.Mask.ShowPlaceHolders")));
            this.dtEdtFromDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtEdtFromDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtEdtFromDate.Properties.NullValuePrompt = resources.GetString("dtEdtFromDate.Properties.NullValuePrompt");
            this.dtEdtFromDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dtEdtFromDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblVoid
            // 
            resources.ApplyResources(this.lblVoid, "lblVoid");
            this.lblVoid.Name = "lblVoid";
            // 
            // lblUsed
            // 
            resources.ApplyResources(this.lblUsed, "lblUsed");
            this.lblUsed.Name = "lblUsed";
            // 
            // txtedtUsed
            // 
            resources.ApplyResources(this.txtedtUsed, "txtedtUsed");
            this.txtedtUsed.Name = "txtedtUsed";
            this.txtedtUsed.Properties.AccessibleDescription = resources.GetString("txtedtUsed.Properties.AccessibleDescription");
            this.txtedtUsed.Properties.AccessibleName = resources.GetString("txtedtUsed.Properties.AccessibleName");
            this.txtedtUsed.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtUsed.Properties.Appearance.BackColor")));
            this.txtedtUsed.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtedtUsed.Properties.Appearance.GradientMode")));
            this.txtedtUsed.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtedtUsed.Properties.Appearance.Image")));
            this.txtedtUsed.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtUsed.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtUsed.Properties.AutoHeight")));
            this.txtedtUsed.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtUsed.Properties.Mask.AutoComplete")));
            this.txtedtUsed.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtUsed.Properties.Mask.BeepOnError")));
            this.txtedtUsed.Properties.Mask.EditMask = resources.GetString("txtedtUsed.Properties.Mask.EditMask");
            this.txtedtUsed.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtUsed.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtUsed.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtUsed.Properties.Mask.MaskType")));
            this.txtedtUsed.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtUsed.Properties.Mask.PlaceHolder")));
            this.txtedtUsed.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtUsed.Properties.Mask.SaveLiteral")));
            this.txtedtUsed.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtUsed.Properties.Mask.ShowPlaceHolders")));
            this.txtedtUsed.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtUsed.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtUsed.Properties.MaxLength = 20;
            this.txtedtUsed.Properties.NullValuePrompt = resources.GetString("txtedtUsed.Properties.NullValuePrompt");
            this.txtedtUsed.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtUsed.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtUsed.Properties.ReadOnly = true;
            this.txtedtUsed.TabStop = false;
            // 
            // txtedtVoid
            // 
            resources.ApplyResources(this.txtedtVoid, "txtedtVoid");
            this.txtedtVoid.Name = "txtedtVoid";
            this.txtedtVoid.Properties.AccessibleDescription = resources.GetString("txtedtVoid.Properties.AccessibleDescription");
            this.txtedtVoid.Properties.AccessibleName = resources.GetString("txtedtVoid.Properties.AccessibleName");
            this.txtedtVoid.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtVoid.Properties.Appearance.BackColor")));
            this.txtedtVoid.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtedtVoid.Properties.Appearance.GradientMode")));
            this.txtedtVoid.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtedtVoid.Properties.Appearance.Image")));
            this.txtedtVoid.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtVoid.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtVoid.Properties.AutoHeight")));
            this.txtedtVoid.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtVoid.Properties.Mask.AutoComplete")));
            this.txtedtVoid.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtVoid.Properties.Mask.BeepOnError")));
            this.txtedtVoid.Properties.Mask.EditMask = resources.GetString("txtedtVoid.Properties.Mask.EditMask");
            this.txtedtVoid.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtVoid.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtVoid.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtVoid.Properties.Mask.MaskType")));
            this.txtedtVoid.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtVoid.Properties.Mask.PlaceHolder")));
            this.txtedtVoid.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtVoid.Properties.Mask.SaveLiteral")));
            this.txtedtVoid.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtVoid.Properties.Mask.ShowPlaceHolders")));
            this.txtedtVoid.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtVoid.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtVoid.Properties.MaxLength = 20;
            this.txtedtVoid.Properties.NullValuePrompt = resources.GetString("txtedtVoid.Properties.NullValuePrompt");
            this.txtedtVoid.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtVoid.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtVoid.Properties.ReadOnly = true;
            this.txtedtVoid.TabStop = false;
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.myGridControl);
            this.groupBox1.Name = "groupBox1";
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            // 
            // myGridControl.EmbeddedNavigator
            // 
            this.myGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleDescription");
            this.myGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("myGridControl.EmbeddedNavigator.AccessibleName");
            this.myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("myGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.myGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myGridControl.EmbeddedNavigator.Anchor")));
            this.myGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImage")));
            this.myGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Edit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("myGridControl.EmbeddedNavigator.Buttons.Remove.Hint");
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myGridControl.EmbeddedNavigator.ImeMode")));
            this.myGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("myGridControl.EmbeddedNavigator.MaximumSize")));
            this.myGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("myGridControl.EmbeddedNavigator.TextLocation")));
            this.myGridControl.EmbeddedNavigator.ToolTip = resources.GetString("myGridControl.EmbeddedNavigator.ToolTip");
            this.myGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("myGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.myGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("myGridControl.EmbeddedNavigator.ToolTipTitle");
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumber,
            this.colUseInDocType,
            this.colUseInDocKey,
            this.colUseInDocNo,
            this.colVoid});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            // 
            // colNumber
            // 
            resources.ApplyResources(this.colNumber, "colNumber");
            this.colNumber.FieldName = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.OptionsColumn.AllowEdit = false;
            this.colNumber.OptionsColumn.ReadOnly = true;
            // 
            // colUseInDocType
            // 
            resources.ApplyResources(this.colUseInDocType, "colUseInDocType");
            this.colUseInDocType.FieldName = "UseInDocType";
            this.colUseInDocType.Name = "colUseInDocType";
            this.colUseInDocType.OptionsColumn.AllowEdit = false;
            this.colUseInDocType.OptionsColumn.ReadOnly = true;
            // 
            // colUseInDocKey
            // 
            resources.ApplyResources(this.colUseInDocKey, "colUseInDocKey");
            this.colUseInDocKey.FieldName = "UseInDocKey";
            this.colUseInDocKey.Name = "colUseInDocKey";
            this.colUseInDocKey.OptionsColumn.AllowEdit = false;
            this.colUseInDocKey.OptionsColumn.ReadOnly = true;
            // 
            // colUseInDocNo
            // 
            resources.ApplyResources(this.colUseInDocNo, "colUseInDocNo");
            this.colUseInDocNo.FieldName = "UseInDocNo";
            this.colUseInDocNo.Name = "colUseInDocNo";
            this.colUseInDocNo.OptionsColumn.AllowEdit = false;
            this.colUseInDocNo.OptionsColumn.ReadOnly = true;
            // 
            // colVoid
            // 
            resources.ApplyResources(this.colVoid, "colVoid");
            this.colVoid.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colVoid.FieldName = "Void";
            this.colVoid.Name = "colVoid";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // spEdtCount
            // 
            resources.ApplyResources(this.spEdtCount, "spEdtCount");
            this.spEdtCount.Name = "spEdtCount";
            this.spEdtCount.Properties.AccessibleDescription = resources.GetString("spEdtCount.Properties.AccessibleDescription");
            this.spEdtCount.Properties.AccessibleName = resources.GetString("spEdtCount.Properties.AccessibleName");
            this.spEdtCount.Properties.AutoHeight = ((bool)(resources.GetObject("spEdtCount.Properties.AutoHeight")));
            this.spEdtCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtCount.Properties.IsFloatValue = false;
            this.spEdtCount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spEdtCount.Properties.Mask.AutoComplete")));
            this.spEdtCount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spEdtCount.Properties.Mask.BeepOnError")));
            this.spEdtCount.Properties.Mask.EditMask = resources.GetString("spEdtCount.Properties.Mask.EditMask");
            this.spEdtCount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spEdtCount.Properties.Mask.IgnoreMaskBlank")));
            this.spEdtCount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spEdtCount.Properties.Mask.MaskType")));
            this.spEdtCount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spEdtCount.Properties.Mask.PlaceHolder")));
            this.spEdtCount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spEdtCount.Properties.Mask.SaveLiteral")));
            this.spEdtCount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spEdtCount.Properties.Mask.ShowPlaceHolders")));
            this.spEdtCount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spEdtCount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spEdtCount.Properties.NullValuePrompt = resources.GetString("spEdtCount.Properties.NullValuePrompt");
            this.spEdtCount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spEdtCount.Properties.NullValuePromptShowForEmptyValue")));
            this.spEdtCount.EditValueChanged += new System.EventHandler(this.spEdtCount_EditValueChanged);
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            // 
            // lblToNumber
            // 
            resources.ApplyResources(this.lblToNumber, "lblToNumber");
            this.lblToNumber.Name = "lblToNumber";
            // 
            // lblFromNumber
            // 
            resources.ApplyResources(this.lblFromNumber, "lblFromNumber");
            this.lblFromNumber.Name = "lblFromNumber";
            // 
            // txtedtSample
            // 
            resources.ApplyResources(this.txtedtSample, "txtedtSample");
            this.txtedtSample.Name = "txtedtSample";
            this.txtedtSample.Properties.AccessibleDescription = resources.GetString("txtedtSample.Properties.AccessibleDescription");
            this.txtedtSample.Properties.AccessibleName = resources.GetString("txtedtSample.Properties.AccessibleName");
            this.txtedtSample.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtedtSample.Properties.Appearance.BackColor")));
            this.txtedtSample.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("txtedtSample.Properties.Appearance.GradientMode")));
            this.txtedtSample.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("txtedtSample.Properties.Appearance.Image")));
            this.txtedtSample.Properties.Appearance.Options.UseBackColor = true;
            this.txtedtSample.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtSample.Properties.AutoHeight")));
            this.txtedtSample.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtSample.Properties.Mask.AutoComplete")));
            this.txtedtSample.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtSample.Properties.Mask.BeepOnError")));
            this.txtedtSample.Properties.Mask.EditMask = resources.GetString("txtedtSample.Properties.Mask.EditMask");
            this.txtedtSample.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtSample.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtSample.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtSample.Properties.Mask.MaskType")));
            this.txtedtSample.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtSample.Properties.Mask.PlaceHolder")));
            this.txtedtSample.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtSample.Properties.Mask.SaveLiteral")));
            this.txtedtSample.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtSample.Properties.Mask.ShowPlaceHolders")));
            this.txtedtSample.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtSample.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtSample.Properties.MaxLength = 20;
            this.txtedtSample.Properties.NullValuePrompt = resources.GetString("txtedtSample.Properties.NullValuePrompt");
            this.txtedtSample.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtSample.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtSample.Properties.ReadOnly = true;
            this.txtedtSample.TabStop = false;
            // 
            // lblNextNumber
            // 
            resources.ApplyResources(this.lblNextNumber, "lblNextNumber");
            this.lblNextNumber.Name = "lblNextNumber";
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // chkedtIsDefault
            // 
            resources.ApplyResources(this.chkedtIsDefault, "chkedtIsDefault");
            this.chkedtIsDefault.Name = "chkedtIsDefault";
            this.chkedtIsDefault.Properties.AccessibleDescription = resources.GetString("chkedtIsDefault.Properties.AccessibleDescription");
            this.chkedtIsDefault.Properties.AccessibleName = resources.GetString("chkedtIsDefault.Properties.AccessibleName");
            this.chkedtIsDefault.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIsDefault.Properties.AutoHeight")));
            this.chkedtIsDefault.Properties.Caption = resources.GetString("chkedtIsDefault.Properties.Caption");
            this.chkedtIsDefault.Properties.DisplayValueChecked = resources.GetString("chkedtIsDefault.Properties.DisplayValueChecked");
            this.chkedtIsDefault.Properties.DisplayValueGrayed = resources.GetString("chkedtIsDefault.Properties.DisplayValueGrayed");
            this.chkedtIsDefault.Properties.DisplayValueUnchecked = resources.GetString("chkedtIsDefault.Properties.DisplayValueUnchecked");
            this.chkedtIsDefault.CheckedChanged += new System.EventHandler(this.chkedtIsDefault_CheckedChanged);
            // 
            // txtedtFormat
            // 
            resources.ApplyResources(this.txtedtFormat, "txtedtFormat");
            this.txtedtFormat.Name = "txtedtFormat";
            this.txtedtFormat.Properties.AccessibleDescription = resources.GetString("txtedtFormat.Properties.AccessibleDescription");
            this.txtedtFormat.Properties.AccessibleName = resources.GetString("txtedtFormat.Properties.AccessibleName");
            this.txtedtFormat.Properties.AutoHeight = ((bool)(resources.GetObject("txtedtFormat.Properties.AutoHeight")));
            this.txtedtFormat.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtedtFormat.Properties.Mask.AutoComplete")));
            this.txtedtFormat.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtedtFormat.Properties.Mask.BeepOnError")));
            this.txtedtFormat.Properties.Mask.EditMask = resources.GetString("txtedtFormat.Properties.Mask.EditMask");
            this.txtedtFormat.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtedtFormat.Properties.Mask.IgnoreMaskBlank")));
            this.txtedtFormat.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtedtFormat.Properties.Mask.MaskType")));
            this.txtedtFormat.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtedtFormat.Properties.Mask.PlaceHolder")));
            this.txtedtFormat.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtedtFormat.Properties.Mask.SaveLiteral")));
            this.txtedtFormat.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtedtFormat.Properties.Mask.ShowPlaceHolders")));
            this.txtedtFormat.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtedtFormat.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtedtFormat.Properties.MaxLength = 20;
            this.txtedtFormat.Properties.NullValuePrompt = resources.GetString("txtedtFormat.Properties.NullValuePrompt");
            this.txtedtFormat.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtedtFormat.Properties.NullValuePromptShowForEmptyValue")));
            this.txtedtFormat.EditValueChanged += new System.EventHandler(this.txtedtFormat_EditValueChanged);
            // 
            // spEdtNextNumber
            // 
            resources.ApplyResources(this.spEdtNextNumber, "spEdtNextNumber");
            this.spEdtNextNumber.Name = "spEdtNextNumber";
            this.spEdtNextNumber.Properties.AccessibleDescription = resources.GetString("spEdtNextNumber.Properties.AccessibleDescription");
            this.spEdtNextNumber.Properties.AccessibleName = resources.GetString("spEdtNextNumber.Properties.AccessibleName");
            this.spEdtNextNumber.Properties.AutoHeight = ((bool)(resources.GetObject("spEdtNextNumber.Properties.AutoHeight")));
            this.spEdtNextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtNextNumber.Properties.IsFloatValue = false;
            this.spEdtNextNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spEdtNextNumber.Properties.Mask.AutoComplete")));
            this.spEdtNextNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spEdtNextNumber.Properties.Mask.BeepOnError")));
            this.spEdtNextNumber.Properties.Mask.EditMask = resources.GetString("spEdtNextNumber.Properties.Mask.EditMask");
            this.spEdtNextNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spEdtNextNumber.Properties.Mask.IgnoreMaskBlank")));
            this.spEdtNextNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spEdtNextNumber.Properties.Mask.MaskType")));
            this.spEdtNextNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spEdtNextNumber.Properties.Mask.PlaceHolder")));
            this.spEdtNextNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spEdtNextNumber.Properties.Mask.SaveLiteral")));
            this.spEdtNextNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spEdtNextNumber.Properties.Mask.ShowPlaceHolders")));
            this.spEdtNextNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spEdtNextNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spEdtNextNumber.Properties.NullValuePrompt = resources.GetString("spEdtNextNumber.Properties.NullValuePrompt");
            this.spEdtNextNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spEdtNextNumber.Properties.NullValuePromptShowForEmptyValue")));
            this.spEdtNextNumber.EditValueChanged += new System.EventHandler(this.spEdtNextNumber_EditValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // DialogTaxDocumentMaintenance
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogTaxDocumentMaintenance";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DialogTaxDocumentMaintenance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsAlwaysValid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsTimeValid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtToNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtFromNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtToDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtToDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtFromDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtFromDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUsed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtVoid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtSample.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIsDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
