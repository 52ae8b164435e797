/*
 * A dialog for editing one document-number format: name, document type, format string, next and
 * maximum number, a default flag, and an optional per-year table of twelve monthly next numbers.
 * The public properties move values in and out of the controls. Edits to the name, format, type,
 * default flag or next number redraw the read-only sample and mark the form modified, which Cancel
 * checks. OK runs the validations in order and keeps the formatted result in Sample. Any failed
 * check sets DialogResult back to None so the form stays open.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GeneralMaint.DocumentNoFormat
{
	/// <summary>
	/// OK and Cancel carry DialogResult OK and Cancel and are the form's Accept and Cancel buttons,
	/// so their handlers only have to reset the result to None to stop the form from closing.
	/// </summary>
	public class DialogDocumentNoMaintenance : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Written only by the OK handler. It keeps the formatted value even when a later check in
		/// that handler rejects it.
		/// </summary>
		private String mySampleString;
		/// <summary>
		/// Set by the edit handlers and cleared in Load. Cancel asks for confirmation only while
		/// this is true.
		/// </summary>
		private Boolean myIsModified;
		private DocumentTypeLookupEditBuilder
			myDocumentTypeLookupEditBuilder;
		private CYDETOR.Data.DBSetting myDBSetting;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkedtIsDefault;
		private DevExpress.XtraEditors.CheckEdit chkEdtOneMonthOneSet;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.LookUpEdit luedtDocType;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton myCancelButton;
		private DevExpress.XtraEditors.SimpleButton myOKButton;
		private DevExpress.XtraEditors.SimpleButton sbtnAddYear;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteYear;
		private DevExpress.XtraEditors.SpinEdit spEdtM10NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM11NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM12NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM1NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM2NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM3NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM4NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM5NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM6NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM7NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM8NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtM9NextNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtMaxNumber;
		private DevExpress.XtraEditors.SpinEdit spEdtNextNumber;
		private DevExpress.XtraEditors.TextEdit txtedtFormat;
		private DevExpress.XtraEditors.TextEdit txtedtName;
		private DevExpress.XtraEditors.TextEdit txtEdtSample;
		private DevExpress.XtraGrid.Columns.GridColumn colYear;
		private DevExpress.XtraGrid.GridControl gcYearlyNumber;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblDocType;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblNextNumber;

		/// <summary>
		/// The lookup builder fills luedtDocType.Properties, so it must run after
		/// InitializeComponent has created that editor.
		/// </summary>
		public DialogDocumentNoMaintenance(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();

			this.AfterInitializeComponent();

			myDBSetting = dbSetting;
			this.Icon = Application.Icon;
			myDocumentTypeLookupEditBuilder = new DocumentTypeLookupEditBuilder();
			myDocumentTypeLookupEditBuilder.BuildLookupEdit(
				luedtDocType.Properties, dbSetting);

			InitFormControls();
		}

		private void InitFormControls()
		{
			FormControlUtil formUtils = new FormControlUtil(myDBSetting);
			formUtils.InitControls(this);
		}

		/// <summary>
		/// Replaces the designer limit of 20 characters on the format editor.
		/// </summary>
		public void SetFormatTextEditMaxLength(int maxLength)
		{
			txtedtFormat.Properties.MaxLength = maxLength;
		}

		public String Names
		{
			// Trailing spaces are trimmed, so a name of only spaces reads as empty and OK rejects
			// it.
			get { return txtedtName.EditValue.ToString().TrimEnd(); }
			set { txtedtName.EditValue = value; }
		}

		public String Sample
		{
			get { return mySampleString; }
		}

		public String DocType
		{
			// Convert.ToString turns a null selection into an empty string, which OK reports as a
			// missing type.
			get { return System.Convert.ToString(luedtDocType.EditValue).TrimEnd(); }
			set { luedtDocType.EditValue = value; }
		}

		public Int32 NextNumber
		{
			// SpinEdit.Value is a decimal and is converted to Int32 here. The same applies to
			// MaxNumber.
			get { return CYDETOR.Data.Convert.ToInt32(spEdtNextNumber.Value); }
			set { spEdtNextNumber.Value = value; }
		}

		public Int32 MaxNumber
		{
			get { return CYDETOR.Data.Convert.ToInt32(spEdtMaxNumber.Value); }
			set { spEdtMaxNumber.Value = value; }
		}


		public String Formats
		{
			get { return txtedtFormat.EditValue.ToString().TrimEnd(); }
			set { txtedtFormat.EditValue = value; }
		}

		public Boolean IsDefault
		{
			get { return chkedtIsDefault.Checked; }
			set { chkedtIsDefault.Checked = value; }
		}

        public Boolean OneMonthOneSet
        {
            get { return chkEdtOneMonthOneSet.Checked; } 
            // Enabling the group here, and not only in CheckedChanged, keeps it in step even when
            // the value does not change and no event fires.
            set
            {
                chkEdtOneMonthOneSet.Checked = value;
                groupBox1.Enabled = chkEdtOneMonthOneSet.Checked;
            }
        }

        public DataTable YearlyNumberTable
        {
            get
            {
                // With no source bound, the getter returns null. Any other source is cast directly
                // to DataTable.
                if (gcYearlyNumber.DataSource == null)
                {
                    return null;
                }
                else
                {
                    return (DataTable)gcYearlyNumber.DataSource;
                }
            }
            set
            {
                // The grid and the twelve month editors are bound to the same table, so each
                // editor shows column M1NextNumber through M12NextNumber of the current row. Each
                // editor's bindings are cleared first, because adding a second EditValue binding
                // to the same control throws.
                gcYearlyNumber.DataSource = value;

                spEdtM1NextNumber.DataBindings.Clear();
                spEdtM1NextNumber.DataBindings.Add("EditValue", value, "M1NextNumber");

                spEdtM2NextNumber.DataBindings.Clear();
                spEdtM2NextNumber.DataBindings.Add("EditValue", value, "M2NextNumber");

                spEdtM3NextNumber.DataBindings.Clear();
                spEdtM3NextNumber.DataBindings.Add("EditValue", value, "M3NextNumber");

                spEdtM4NextNumber.DataBindings.Clear();
                spEdtM4NextNumber.DataBindings.Add("EditValue", value, "M4NextNumber");

                spEdtM5NextNumber.DataBindings.Clear();
                spEdtM5NextNumber.DataBindings.Add("EditValue", value, "M5NextNumber");

                spEdtM6NextNumber.DataBindings.Clear();
                spEdtM6NextNumber.DataBindings.Add("EditValue", value, "M6NextNumber");

                spEdtM7NextNumber.DataBindings.Clear();
                spEdtM7NextNumber.DataBindings.Add("EditValue", value, "M7NextNumber");

                spEdtM8NextNumber.DataBindings.Clear();
                spEdtM8NextNumber.DataBindings.Add("EditValue", value, "M8NextNumber");

                spEdtM9NextNumber.DataBindings.Clear();
                spEdtM9NextNumber.DataBindings.Add("EditValue", value, "M9NextNumber");

                spEdtM10NextNumber.DataBindings.Clear();
                spEdtM10NextNumber.DataBindings.Add("EditValue", value, "M10NextNumber");

                spEdtM11NextNumber.DataBindings.Clear();
                spEdtM11NextNumber.DataBindings.Add("EditValue", value, "M11NextNumber");

                spEdtM12NextNumber.DataBindings.Clear();
                spEdtM12NextNumber.DataBindings.Add("EditValue", value, "M12NextNumber");
            }
        }

		/// <summary>
		/// The checks run in this order: name, type, commas in the format, formatting, an unchanged
		/// result, then result length. The first failure focuses the offending editor and returns.
		/// </summary>
		private void myOKButton_Click(Object sender, EventArgs e)
		{
			if (Names == String.Empty)
			{
				string msg = Localizer.GetString(GeneralMaintStringId.ErrorEmptyDocFormatName);
				AppMessage.ShowMessage(this, msg);
				this.DialogResult = DialogResult.None;
				txtedtName.Focus();
				return;
			}

			if (DocType == String.Empty)
			{
				string msg = Localizer.GetString(GeneralMaintStringId.ErrorEmptyDocType);
				AppMessage.ShowMessage(this, msg);
				this.DialogResult = DialogResult.None;
				luedtDocType.Focus();
				return;
			}
			
			// Any comma in the format is rejected before formatting is attempted.
			if (this.Formats.Contains(","))
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.DocNoFormatMaint_InvalidCommaCharacterInFormatString));

				this.DialogResult = DialogResult.None;
				txtedtFormat.Focus();
				return;
			}

            // Today's date has no time part, while the live sample uses DateTime.Now.
            DateTime dtNow = System.DateTime.Today.Date;
			String msgInvalidString = Localizer.GetString(GeneralMaintStringId.DocNoFormatMaint_InvalidFormatString);

			try
			{
				mySampleString = Document.Document.FormatDocumentNo(
					this.Formats, this.NextNumber, dtNow);
			}
			catch
			{
				AppMessage.ShowErrorMessage(msgInvalidString);

				this.DialogResult = DialogResult.None;
				txtedtFormat.Focus();
				return;
			}

			// If formatting returns the format text unchanged, nothing in it was replaced, so the
			// format is reported as invalid.
			if (mySampleString == Formats)
			{
				AppMessage.ShowMessage(this, msgInvalidString);

				this.DialogResult = DialogResult.None;
				txtedtFormat.Focus();
				return;
			}

			// For example, a format that expands to 21 characters is rejected. This matches the
			// 20-character limit of the sample box.
			if (mySampleString.Length > 20)
			{
				string msg = Localizer.GetString(
					GeneralMaintStringId.DocNoFormatMaint_InvalidSampleFormatString);

				AppMessage.ShowMessage(this, msg);

				this.DialogResult = DialogResult.None;
				txtedtFormat.Focus();
				return;
			}
		}

		/// <summary>
		/// Without changes, Cancel closes at once. With changes, declining the confirmation keeps
		/// the dialog open.
		/// </summary>
		private void myCancelButton_Click(object sender, EventArgs e)
		{
			if (myIsModified)
			{
				if (!AppMessage.ShowConfirmCancelChangesMessage())
				{
					this.DialogResult = DialogResult.None;
				}
			}
		}

		private void DialogDocumentNoMaintenance_Load(object sender, EventArgs e)
		{
			// Property setters called before the form is shown fire the EditValueChanged handlers
			// and set the flag, so it is reset here.
			myIsModified = false;

			// For a default format, the name and type are locked. The default box itself is always
			// disabled, so only the IsDefault property can change it.
			if (chkedtIsDefault.Checked)
			{
				txtedtName.Enabled = false;
				luedtDocType.Enabled = false;
			}
			chkedtIsDefault.Enabled = false;
		}

		private void DialogDocumentNoMaintenance_Activated(object sender, EventArgs e)
		{
			// Runs on every activation, not only the first.
			txtedtName.Focus();
		}

		/// <summary>
		/// The designer wires this handler to the name, format, document type and default-flag
		/// editors. Any of those edits recomputes the sample.
		/// </summary>
		private void txtedtName_EditValueChanged(object sender, EventArgs e)
		{
			FormatSample();

			myIsModified = true;
		}

		private void chkEdtOneMonthOneSet_CheckedChanged(object sender, EventArgs e)
		{
			this.myIsModified = true;
			this.groupBox1.Enabled = this.chkEdtOneMonthOneSet.Checked;
		}

		/// <summary>
		/// Formats the current text with the next number. While the format cannot be formatted,
		/// every edit shows the error again and the sample keeps its previous text.
		/// </summary>
		private void FormatSample()
		{
			try
			{
				txtEdtSample.Text = Document.Document.FormatDocumentNo(
					txtedtFormat.Text, CYDETOR.Data.Convert.ToInt32(spEdtNextNumber.Value), DateTime.Now);
			}
			catch
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.DocNoFormatMaint_InvalidFormat));
			}
		}

		private void spEdtNextNumber_EditValueChanged(object sender, EventArgs e)
		{
			myIsModified = true;

			FormatSample();
		}

		/// <summary>
		/// The designer wires this handler to all twelve month editors. It only marks the form
		/// modified, because the sample depends on the single next number.
		/// </summary>
		private void spEdtM1NextNumber_EditValueChanged(object sender, EventArgs e)
		{
			this.myIsModified = true;
		}

		/// <summary>
		/// The view sorts ascending by year, so the last row holds the highest year. For example,
		/// rows 2023 and 2024 lead to a new row for 2025. An empty grid uses the current year. All
		/// twelve months start at 1.
		/// </summary>
		private void sbtnAddYear_Click(object sender, EventArgs e)
		{
			DataRow nextRow;
			int year = System.DateTime.Today.Year;

            if (gridView1.RowCount > 0)
            {
                nextRow = gridView1.GetDataRow(gridView1.RowCount - 1);
                if (nextRow != null)
                {
                    year = CYDETOR.Data.Convert.ToInt32(nextRow["Year"]) + 1;
                }
            }

            DataTable tbl = (DataTable)gcYearlyNumber.DataSource;
            nextRow = tbl.NewRow();
            nextRow["Year"] = year;
            for (int i = 1; i <= 12; i++)
            {
                nextRow["M" + i.ToString() + "NextNumber"] = 1;
            }
            tbl.Rows.Add(nextRow);

            // Finds the new row's handle by scanning for its year, then focuses it so the month
            // editors show it.
            for (int i = 0; i < gridView1.RowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToInt32(gridView1.GetRowCellValue(i, this.colYear)) == year)
                {
                    gridView1.FocusedRowHandle = i;
                    break;
                }
            }
		}

		private void sbtnDeleteYear_Click(object sender, EventArgs e)
		{
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null)
			{
                // DataRow.Delete removes a row that was added and never accepted. Otherwise it
                // marks the row Deleted, which hides it from the grid and changes which year the
                // add button continues from.
                row.Delete();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Only the designer's component container is disposed here. Everything else goes
			// through base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sizes and texts come from the form's resources. The grid sorts by Year ascending, the
		/// image list supplies icons 0 and 1 for the add and delete buttons, and the edit events
		/// are wired to the shared handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogDocumentNoMaintenance));
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.myOKButton = new DevExpress.XtraEditors.SimpleButton();
			this.myCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.lblName = new System.Windows.Forms.Label();
			this.lblDocType = new System.Windows.Forms.Label();
			this.lblNextNumber = new System.Windows.Forms.Label();
			this.lblFormat = new System.Windows.Forms.Label();
			this.chkedtIsDefault = new DevExpress.XtraEditors.CheckEdit();
			this.txtedtName = new DevExpress.XtraEditors.TextEdit();
			this.txtedtFormat = new DevExpress.XtraEditors.TextEdit();
			this.luedtDocType = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtOneMonthOneSet = new DevExpress.XtraEditors.CheckEdit();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.sbtnDeleteYear = new DevExpress.XtraEditors.SimpleButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.sbtnAddYear = new DevExpress.XtraEditors.SimpleButton();
			this.gcYearlyNumber = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
			this.spEdtM12NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM11NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM10NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM9NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM8NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM7NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM6NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM5NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM4NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM3NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM2NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.spEdtM1NextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.spEdtNextNumber = new DevExpress.XtraEditors.SpinEdit();
			this.label13 = new System.Windows.Forms.Label();
			this.txtEdtSample = new DevExpress.XtraEditors.TextEdit();
			this.label14 = new System.Windows.Forms.Label();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.spEdtMaxNumber = new DevExpress.XtraEditors.SpinEdit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsDefault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtDocType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtOneMonthOneSet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcYearlyNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM12NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM11NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM10NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM9NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM8NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM7NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM6NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM5NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM4NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM3NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM2NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM1NextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEdtSample.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spEdtMaxNumber.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.myOKButton);
			this.panel2.Controls.Add(this.myCancelButton);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// myOKButton
			// 
			resources.ApplyResources(this.myOKButton, "myOKButton");
			this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.myOKButton.Name = "myOKButton";
			this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
			// 
			// myCancelButton
			// 
			resources.ApplyResources(this.myCancelButton, "myCancelButton");
			this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myCancelButton.Name = "myCancelButton";
			this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// lblDocType
			// 
			resources.ApplyResources(this.lblDocType, "lblDocType");
			this.lblDocType.Name = "lblDocType";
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
			this.chkedtIsDefault.Properties.Caption = resources.GetString("chkedtIsDefault.Properties.Caption");
			this.chkedtIsDefault.EditValueChanged += new System.EventHandler(this.txtedtName_EditValueChanged);
			// 
			// txtedtName
			// 
			resources.ApplyResources(this.txtedtName, "txtedtName");
			this.txtedtName.Name = "txtedtName";
			this.txtedtName.Properties.MaxLength = 20;
			this.txtedtName.EditValueChanged += new System.EventHandler(this.txtedtName_EditValueChanged);
			// 
			// txtedtFormat
			// 
			resources.ApplyResources(this.txtedtFormat, "txtedtFormat");
			this.txtedtFormat.Name = "txtedtFormat";
			this.txtedtFormat.Properties.MaxLength = 20;
			this.txtedtFormat.EditValueChanged += new System.EventHandler(this.txtedtName_EditValueChanged);
			// 
			// luedtDocType
			// 
			resources.ApplyResources(this.luedtDocType, "luedtDocType");
			this.luedtDocType.Name = "luedtDocType";
			this.luedtDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtDocType.Properties.Buttons"))))});
			this.luedtDocType.EditValueChanged += new System.EventHandler(this.txtedtName_EditValueChanged);
			// 
			// chkEdtOneMonthOneSet
			// 
			resources.ApplyResources(this.chkEdtOneMonthOneSet, "chkEdtOneMonthOneSet");
			this.chkEdtOneMonthOneSet.Name = "chkEdtOneMonthOneSet";
			this.chkEdtOneMonthOneSet.Properties.Caption = resources.GetString("chkEdtOneMonthOneSet.Properties.Caption");
			this.chkEdtOneMonthOneSet.CheckedChanged += new System.EventHandler(this.chkEdtOneMonthOneSet_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.sbtnDeleteYear);
			this.groupBox1.Controls.Add(this.sbtnAddYear);
			this.groupBox1.Controls.Add(this.gcYearlyNumber);
			this.groupBox1.Controls.Add(this.spEdtM12NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM11NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM10NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM9NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM8NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM7NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM6NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM5NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM4NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM3NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM2NextNumber);
			this.groupBox1.Controls.Add(this.spEdtM1NextNumber);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// sbtnDeleteYear
			// 
			this.sbtnDeleteYear.ImageIndex = 1;
			this.sbtnDeleteYear.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnDeleteYear, "sbtnDeleteYear");
			this.sbtnDeleteYear.Name = "sbtnDeleteYear";
			this.sbtnDeleteYear.TabStop = false;
			this.sbtnDeleteYear.Click += new System.EventHandler(this.sbtnDeleteYear_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// sbtnAddYear
			// 
			this.sbtnAddYear.ImageIndex = 0;
			this.sbtnAddYear.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnAddYear, "sbtnAddYear");
			this.sbtnAddYear.Name = "sbtnAddYear";
			this.sbtnAddYear.TabStop = false;
			this.sbtnAddYear.Click += new System.EventHandler(this.sbtnAddYear_Click);
			// 
			// gcYearlyNumber
			// 
			resources.ApplyResources(this.gcYearlyNumber, "gcYearlyNumber");
			this.gcYearlyNumber.MainView = this.gridView1;
			this.gcYearlyNumber.Name = "gcYearlyNumber";
			this.gcYearlyNumber.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colYear});
			this.gridView1.GridControl = this.gcYearlyNumber;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colYear, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colYear
			// 
			this.colYear.AppearanceHeader.Options.UseTextOptions = true;
			this.colYear.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.colYear, "colYear");
			this.colYear.FieldName = "Year";
			this.colYear.Name = "colYear";
			// 
			// spEdtM12NextNumber
			// 
			resources.ApplyResources(this.spEdtM12NextNumber, "spEdtM12NextNumber");
			this.spEdtM12NextNumber.Name = "spEdtM12NextNumber";
			this.spEdtM12NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM12NextNumber.Properties.IsFloatValue = false;
			this.spEdtM12NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM12NextNumber.Properties.Mask.EditMask");
			this.spEdtM12NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM11NextNumber
			// 
			resources.ApplyResources(this.spEdtM11NextNumber, "spEdtM11NextNumber");
			this.spEdtM11NextNumber.Name = "spEdtM11NextNumber";
			this.spEdtM11NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM11NextNumber.Properties.IsFloatValue = false;
			this.spEdtM11NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM11NextNumber.Properties.Mask.EditMask");
			this.spEdtM11NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM10NextNumber
			// 
			resources.ApplyResources(this.spEdtM10NextNumber, "spEdtM10NextNumber");
			this.spEdtM10NextNumber.Name = "spEdtM10NextNumber";
			this.spEdtM10NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM10NextNumber.Properties.IsFloatValue = false;
			this.spEdtM10NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM10NextNumber.Properties.Mask.EditMask");
			this.spEdtM10NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM9NextNumber
			// 
			resources.ApplyResources(this.spEdtM9NextNumber, "spEdtM9NextNumber");
			this.spEdtM9NextNumber.Name = "spEdtM9NextNumber";
			this.spEdtM9NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM9NextNumber.Properties.IsFloatValue = false;
			this.spEdtM9NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM9NextNumber.Properties.Mask.EditMask");
			this.spEdtM9NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM8NextNumber
			// 
			resources.ApplyResources(this.spEdtM8NextNumber, "spEdtM8NextNumber");
			this.spEdtM8NextNumber.Name = "spEdtM8NextNumber";
			this.spEdtM8NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM8NextNumber.Properties.IsFloatValue = false;
			this.spEdtM8NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM8NextNumber.Properties.Mask.EditMask");
			this.spEdtM8NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM7NextNumber
			// 
			resources.ApplyResources(this.spEdtM7NextNumber, "spEdtM7NextNumber");
			this.spEdtM7NextNumber.Name = "spEdtM7NextNumber";
			this.spEdtM7NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM7NextNumber.Properties.IsFloatValue = false;
			this.spEdtM7NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM7NextNumber.Properties.Mask.EditMask");
			this.spEdtM7NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM6NextNumber
			// 
			resources.ApplyResources(this.spEdtM6NextNumber, "spEdtM6NextNumber");
			this.spEdtM6NextNumber.Name = "spEdtM6NextNumber";
			this.spEdtM6NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM6NextNumber.Properties.IsFloatValue = false;
			this.spEdtM6NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM6NextNumber.Properties.Mask.EditMask");
			this.spEdtM6NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM5NextNumber
			// 
			resources.ApplyResources(this.spEdtM5NextNumber, "spEdtM5NextNumber");
			this.spEdtM5NextNumber.Name = "spEdtM5NextNumber";
			this.spEdtM5NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM5NextNumber.Properties.IsFloatValue = false;
			this.spEdtM5NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM5NextNumber.Properties.Mask.EditMask");
			this.spEdtM5NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM4NextNumber
			// 
			resources.ApplyResources(this.spEdtM4NextNumber, "spEdtM4NextNumber");
			this.spEdtM4NextNumber.Name = "spEdtM4NextNumber";
			this.spEdtM4NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM4NextNumber.Properties.IsFloatValue = false;
			this.spEdtM4NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM4NextNumber.Properties.Mask.EditMask");
			this.spEdtM4NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM3NextNumber
			// 
			resources.ApplyResources(this.spEdtM3NextNumber, "spEdtM3NextNumber");
			this.spEdtM3NextNumber.Name = "spEdtM3NextNumber";
			this.spEdtM3NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM3NextNumber.Properties.IsFloatValue = false;
			this.spEdtM3NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM3NextNumber.Properties.Mask.EditMask");
			this.spEdtM3NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM2NextNumber
			// 
			resources.ApplyResources(this.spEdtM2NextNumber, "spEdtM2NextNumber");
			this.spEdtM2NextNumber.Name = "spEdtM2NextNumber";
			this.spEdtM2NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM2NextNumber.Properties.IsFloatValue = false;
			this.spEdtM2NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM2NextNumber.Properties.Mask.EditMask");
			this.spEdtM2NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// spEdtM1NextNumber
			// 
			resources.ApplyResources(this.spEdtM1NextNumber, "spEdtM1NextNumber");
			this.spEdtM1NextNumber.Name = "spEdtM1NextNumber";
			this.spEdtM1NextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtM1NextNumber.Properties.IsFloatValue = false;
			this.spEdtM1NextNumber.Properties.Mask.EditMask = resources.GetString("spEdtM1NextNumber.Properties.Mask.EditMask");
			this.spEdtM1NextNumber.EditValueChanged += new System.EventHandler(this.spEdtM1NextNumber_EditValueChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// spEdtNextNumber
			// 
			resources.ApplyResources(this.spEdtNextNumber, "spEdtNextNumber");
			this.spEdtNextNumber.Name = "spEdtNextNumber";
			this.spEdtNextNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtNextNumber.Properties.IsFloatValue = false;
			this.spEdtNextNumber.Properties.Mask.EditMask = resources.GetString("spEdtNextNumber.Properties.Mask.EditMask");
			this.spEdtNextNumber.EditValueChanged += new System.EventHandler(this.spEdtNextNumber_EditValueChanged);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// txtEdtSample
			// 
			resources.ApplyResources(this.txtEdtSample, "txtEdtSample");
			this.txtEdtSample.Name = "txtEdtSample";
			this.txtEdtSample.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtEdtSample.Properties.Appearance.BackColor")));
			this.txtEdtSample.Properties.Appearance.Options.UseBackColor = true;
			this.txtEdtSample.Properties.MaxLength = 20;
			this.txtEdtSample.Properties.ReadOnly = true;
			this.txtEdtSample.TabStop = false;
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.ForeColor = System.Drawing.Color.DarkGreen;
			this.label14.Name = "label14";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.label16);
			this.panelControl1.Controls.Add(this.label15);
			this.panelControl1.Controls.Add(this.spEdtMaxNumber);
			this.panelControl1.Controls.Add(this.txtEdtSample);
			this.panelControl1.Controls.Add(this.lblName);
			this.panelControl1.Controls.Add(this.lblDocType);
			this.panelControl1.Controls.Add(this.lblNextNumber);
			this.panelControl1.Controls.Add(this.lblFormat);
			this.panelControl1.Controls.Add(this.chkedtIsDefault);
			this.panelControl1.Controls.Add(this.txtedtName);
			this.panelControl1.Controls.Add(this.txtedtFormat);
			this.panelControl1.Controls.Add(this.luedtDocType);
			this.panelControl1.Controls.Add(this.spEdtNextNumber);
			this.panelControl1.Controls.Add(this.label13);
			this.panelControl1.Controls.Add(this.groupBox1);
			this.panelControl1.Controls.Add(this.label14);
			this.panelControl1.Controls.Add(this.chkEdtOneMonthOneSet);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.ForeColor = System.Drawing.Color.Blue;
			this.label16.Name = "label16";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// spEdtMaxNumber
			// 
			resources.ApplyResources(this.spEdtMaxNumber, "spEdtMaxNumber");
			this.spEdtMaxNumber.Name = "spEdtMaxNumber";
			this.spEdtMaxNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spEdtMaxNumber.Properties.IsFloatValue = false;
			this.spEdtMaxNumber.Properties.Mask.EditMask = resources.GetString("spEdtMaxNumber.Properties.Mask.EditMask");
			// 
			// DialogDocumentNoMaintenance
			// 
			this.AcceptButton = this.myOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.myCancelButton;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogDocumentNoMaintenance";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.DialogDocumentNoMaintenance_Activated);
			this.Load += new System.EventHandler(this.DialogDocumentNoMaintenance_Load);
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsDefault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtedtFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtDocType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtOneMonthOneSet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcYearlyNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM12NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM11NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM10NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM9NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM8NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM7NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM6NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM5NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM4NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM3NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM2NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtM1NextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spEdtNextNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEdtSample.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spEdtMaxNumber.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
