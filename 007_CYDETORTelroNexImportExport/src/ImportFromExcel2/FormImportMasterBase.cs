using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2
{
    /// <summary>
    /// The window shared by the Excel imports that check one pasted sheet into one table and save
    /// it (branch, budget, item opening, past-year price history, item location price; Management
    /// Studio opens them through LaunchAppFormWithBarManager). Written after FormImportPriceBook
    /// and FormImportMember: rows copied from a sheet (first line the column names) are pasted
    /// through the importer's ImportFromTabDelimitedText, each row shows New, Update or Error with
    /// its reason, an edited row is checked again with UpdateDataSet, and Import saves the rows
    /// that are not in error (the saved rows leave the grid). A window gives its importer, its
    /// table and its columns; options it has go on the top panel before the paste.
    /// </summary>
    public abstract class FormImportMasterBase : DevExpress.XtraEditors.XtraForm
    {
        protected DBSetting myDBSetting;
        protected string myMainFormText;
        protected BarManager myMainBarManager;
        private ImportMaster myImport;

        private System.ComponentModel.IContainer components;
        protected Panel panelTop;
        private Panel panelBottom;
        private Label labelDateFormat;
        private ComboBoxEdit cbDateTime;
        private SimpleButton sbtnCopy;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        protected GridControl gridControl1;
        protected GridView gridView1;
        private MemoEdit memoedtStatusDesc;
        private MemoEdit memoEditCriteria;

        /// <summary>
        /// The (DBSetting, main form text, BarManager) arguments LaunchAppFormWithBarManager gives
        /// the window's constructor.
        /// </summary>
        protected FormImportMasterBase(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager, string caption)
        {
            if (aDBSetting == null)
                throw new ArgumentNullException("aDBSetting");
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            InitializeComponent();
            this.Text = caption;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>The window's importer, made by its Create over the account book.</summary>
        protected ImportMaster Importer
        {
            get { return myImport; }
            set { myImport = value; }
        }

        /// <summary>The importer's checked table, which the grid shows.</summary>
        protected abstract DataTable ImportTable { get; }

        /// <summary>Sets the window's own options on the importer before a paste; false stops it.</summary>
        protected virtual bool BeforePaste()
        {
            return true;
        }

        /// <summary>Runs after a paste has bound the grid to the checked table.</summary>
        protected virtual void AfterPaste()
        {
        }

        /// <summary>Runs after Import, whether it saved or not.</summary>
        protected virtual void AfterSave()
        {
        }

        /// <summary>Saves the checked rows; the Excel imports' own SaveDataSet unless a window saves otherwise.</summary>
        protected virtual bool SaveImport()
        {
            return myImport.SaveDataSet();
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }

        private void ProcessClipboard()
        {
            try
            {
                string clipboardText = ucClipboardDataEncoding.GetClipboardText();
                if (clipboardText.Length == 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                    return;
                }
                if (!BeforePaste())
                    return;
                // SelectedIndex is -1 when nothing is chosen; the order is DateTimeUtils.DateFormat's.
                myImport.DateTimeOption = cbDateTime.SelectedIndex;
                if (myImport.ImportFromTabDelimitedText(clipboardText))
                {
                    gridControl1.MainView.UpdateCurrentRow();
                    gridControl1.DataSource = ImportTable;
                    // A property can be bound only once, so the old binding goes first.
                    memoedtStatusDesc.DataBindings.Clear();
                    memoedtStatusDesc.DataBindings.Add("EditValue", ImportTable, "StatusDesc");
                    memoEditCriteria.EditValue = myImport.Error;
                    AfterPaste();
                }
                else
                {
                    memoEditCriteria.EditValue = myImport.Error;
                    AppMessage.ShowErrorMessage(this, myImport.Error);
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>Saves the rows not in error; the form stays open with the rows that failed.</summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            if (ImportTable == null)
                return;
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
                bool saved = SaveImport();
                AfterSave();
                if (saved)
                {
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }
                else if (ImportTable.Rows.Count > 0)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_SomeItemFailToImport));
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = savedCursor;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Each edited row is checked again, so its status follows the correction.</summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myImport == null)
                return;
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            try
            {
                myImport.UpdateDataSet(row);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>Status cell: green for new, yellow for update, red for error.</summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "Status")
                return;
            object status = gridView1.GetRowCellValue(e.RowHandle, "Status");
            Color color = Color.White;
            if (status != null)
            {
                if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    color = Color.Green;
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    color = Color.Yellow;
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    color = Color.Red;
            }
            e.Appearance.BackColor = color;
            e.Appearance.ForeColor = RgbHsl.GetOppositeColor(color);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Adds a grid column over a field of the import table.</summary>
        protected GridColumn AddColumn(string fieldName, string caption, bool readOnly)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Caption = caption;
            column.Name = "col" + fieldName;
            column.Visible = true;
            column.VisibleIndex = gridView1.Columns.Count;
            column.OptionsColumn.AllowEdit = !readOnly;
            gridView1.Columns.Add(column);
            return column;
        }

        /// <summary>Adds the grid columns of the given fields, Status first and RowNo last (both read-only).</summary>
        protected void AddColumns(params string[] fieldNames)
        {
            AddColumn("Status", "Status", true);
            foreach (string fieldName in fieldNames)
                AddColumn(fieldName, fieldName, false);
            AddColumn("RowNo", "Row No.", true);
        }

        /// <summary>Puts a window's own option control on the top panel, after the paste button.</summary>
        protected void AddTopControl(Control control, int width)
        {
            int left = 8;
            foreach (Control c in panelTop.Controls)
                left = Math.Max(left, c.Right + 8);
            control.Location = new Point(left, 8);
            control.Width = width;
            panelTop.Controls.Add(control);
        }

        /// <summary>Puts a label on the top panel, level with the paste button's text.</summary>
        protected Label AddTopLabel(string name, string text, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.AutoSize = true;
            AddTopControl(label, width);
            label.Top = 12;
            return label;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTop = new Panel();
            this.panelBottom = new Panel();
            this.labelDateFormat = new Label();
            this.cbDateTime = new ComboBoxEdit();
            this.sbtnCopy = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            this.sbtnCancel = new SimpleButton();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.memoedtStatusDesc = new MemoEdit();
            this.memoEditCriteria = new MemoEdit();

            // Top: the date format of the pasted dates, the clipboard encoding and Paste.
            this.labelDateFormat.Text = "Date Format";
            this.labelDateFormat.Location = new Point(8, 12);
            this.labelDateFormat.AutoSize = true;
            this.cbDateTime.Location = new Point(90, 8);
            this.cbDateTime.Size = new Size(120, 20);
            this.cbDateTime.Properties.Items.AddRange(new object[] { "DD/MM/YY", "MM/DD/YY", "YY/MM/DD", "DD/YY/MM", "MM/YY/DD", "YY/DD/MM" });
            this.cbDateTime.SelectedIndex = 0;
            this.ucClipboardDataEncoding.Location = new Point(218, 4);
            this.ucClipboardDataEncoding.Size = new Size(260, 28);
            this.sbtnCopy.Text = "Paste from Clipboard";
            this.sbtnCopy.Location = new Point(486, 6);
            this.sbtnCopy.Size = new Size(150, 24);
            this.sbtnCopy.Click += new EventHandler(this.sbtnCopy_Click);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 40;
            this.panelTop.Controls.Add(this.labelDateFormat);
            this.panelTop.Controls.Add(this.cbDateTime);
            this.panelTop.Controls.Add(this.ucClipboardDataEncoding);
            this.panelTop.Controls.Add(this.sbtnCopy);

            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.Add(this.gridView1);
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);

            // Bottom: the focused row's status, what the paste reported, Import and Close.
            this.memoedtStatusDesc.Location = new Point(8, 8);
            this.memoedtStatusDesc.Size = new Size(380, 64);
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoEditCriteria.Location = new Point(396, 8);
            this.memoEditCriteria.Size = new Size(380, 64);
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.sbtnOK.Text = "Import";
            this.sbtnOK.Location = new Point(790, 8);
            this.sbtnOK.Size = new Size(90, 24);
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            this.sbtnCancel.Text = "Close";
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            this.sbtnCancel.Location = new Point(790, 40);
            this.sbtnCancel.Size = new Size(90, 24);
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Height = 80;
            this.panelBottom.Controls.Add(this.memoedtStatusDesc);
            this.panelBottom.Controls.Add(this.memoEditCriteria);
            this.panelBottom.Controls.Add(this.sbtnOK);
            this.panelBottom.Controls.Add(this.sbtnCancel);

            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new Size(1060, 560);
        }
    }
}
