/*
 * Lets a user paste rows from a spreadsheet into a grid, see how each row checked out, correct
 * cells and save. The single ImportPriceBookRule made in the constructor does the work. A paste
 * sets its date option, hands it the clipboard text, shows its Error text and binds the grid to
 * its import table. Each cell edit sends the edited row back to that object for a new check, and
 * Import saves through the same object. Status cells are coloured from the status text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBookRule
{
    /// <summary>
    /// The older multi-dimensional price book rule import from Excel, which the newer one (ImportFromExcel2.PriceBookRule.FormPriceBookRule)
    /// opens from its menu: rows copied from a sheet (column names first) are pasted into the grid
    /// through ImportPriceBookRule, checked as they come in and again when a cell is edited, and saved with
    /// Import. Written from that caller and the import class; the grid shows the import table's
    /// columns as they are.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormPriceBookRule : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the import table the grid is bound to, so pasted rows and their statuses stay
        /// between paste, edit and save.
        /// </summary>
        private ImportPriceBookRule myImport;
        private string myMainFormText;
        private BarManager myMainBarManager;

        private Panel panelTop;
        private Panel panelBottom;
        private ComboBoxEdit cbDateTime;
        private SimpleButton sbtnPaste;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private GridControl gridControl1;
        private GridView gridView1;
        private MemoEdit memoEditError;

        public FormPriceBookRule(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            if (aDBSetting == null)
                throw new ArgumentNullException("aDBSetting");
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            InitializeComponent();
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myImport = ImportPriceBookRule.Create(myDBSetting);
        }

        private void sbtnPaste_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // An empty clipboard stops here, before the import object is touched, so the grid
                // keeps the rows it already had.
                string text = ucClipboardDataEncoding.GetClipboardText();
                if (text.Length == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                    return;
                }
                // The options are read on each paste; the date option is the combo's index.
                myImport.DateTimeOption = cbDateTime.SelectedIndex;
                bool imported = myImport.ImportFromTabDelimitedText(text);
                // The Error text goes to the memo on every paste; on failure it is also shown in a
                // message box.
                memoEditError.EditValue = myImport.Error;
                if (imported)
                {
                    // The pending edit of the old view is posted before the data source is
                    // swapped. PopulateColumns then rebuilds the grid's columns from the import
                    // table, so they follow whatever header row was pasted.
                    gridControl1.MainView.UpdateCurrentRow();
                    gridControl1.DataSource = myImport.ImportPriceBookRuleTable;
                    gridView1.PopulateColumns();
                }
                else
                    AppMessage.ShowErrorMessage(this, myImport.Error);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // A failed clipboard read surfaces as ExternalException and gets the clipboard
                // message rather than the import's Error text.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return for an empty clipboard, so the
                // wait cursor never sticks.
                Cursor.Current = savedCursor;
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Runs before SaveDataSet, so the save sees the value of a cell still being
                // edited.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
                // A false result shows nothing here; only a DataAccessException gets a message.
                if (myImport.SaveDataSet())
                {
                    // The form stays open, so the rows that failed can be fixed.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }
            }
            catch (DataAccessException ex)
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
            // The same close happens on Esc, because this button is the form's CancelButton.
            this.Close();
        }

        /// <summary>Each edited row is checked again, so its status follows the correction.</summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // A row handle with no data row behind it gives null, and no check is run for it.
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            try
            {
                // On failure the message is shown and the edited value stays in the cell.
                myImport.UpdateDataSet(row, false);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>Status cell: green for new, yellow for update, red for error.</summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the Status column is styled; every other cell keeps the grid's default look.
            if (e.Column.FieldName != "Status")
                return;
            object status = gridView1.GetRowCellValue(e.RowHandle, "Status");
            // A null status, or text matching none of the three cases, stays white.
            Color color = Color.White;
            if (status != null)
            {
                string s = status.ToString();
                // The localized code or the English word (ignoring case) both match, so "update"
                // and the localized update code both give yellow.
                if (s == Localizer.GetString(ImportExportStringId.Code_New) || string.Compare(s, "New", true) == 0)
                    color = Color.Green;
                else if (s == Localizer.GetString(ImportExportStringId.Code_Update) || string.Compare(s, "Update", true) == 0)
                    color = Color.Yellow;
                else if (s == Localizer.GetString(ImportExportStringId.Code_Error) || string.Compare(s, "Error", true) == 0)
                    color = Color.Red;
            }
            e.Appearance.BackColor = color;
            // The text colour is the opposite of the background, so the status stays readable on
            // green, yellow or red.
            e.Appearance.ForeColor = RgbHsl.GetOppositeColor(color);
        }

        /// <summary>
        /// The grid is added before the two docked panels so that, under WinForms docking order, it
        /// fills only the space the top and bottom panels leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.panelBottom = new Panel();
            this.cbDateTime = new ComboBoxEdit();
            this.sbtnPaste = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            this.sbtnCancel = new SimpleButton();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.memoEditError = new MemoEdit();

            // In the order of DateTimeUtils.DateFormat, which DateTimeOption is read as.
            this.cbDateTime.Properties.Items.AddRange(new object[] { "DD/MM/YY", "MM/DD/YY", "YY/MM/DD", "DD/YY/MM", "MM/YY/DD", "YY/DD/MM" });
            this.cbDateTime.SelectedIndex = 0;
            this.cbDateTime.Location = new Point(8, 8);
            this.cbDateTime.Size = new Size(110, 20);
            this.panelTop.Controls.Add(this.cbDateTime);
            int x = 126;
            this.ucClipboardDataEncoding.Location = new Point(x, 4);
            this.ucClipboardDataEncoding.Size = new Size(220, 28);
            this.sbtnPaste.Text = "Paste from Clipboard";
            this.sbtnPaste.Location = new Point(x + 228, 6);
            this.sbtnPaste.Size = new Size(140, 24);
            this.sbtnPaste.Click += new EventHandler(this.sbtnPaste_Click);
            this.panelTop.Controls.Add(this.ucClipboardDataEncoding);
            this.panelTop.Controls.Add(this.sbtnPaste);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 40;

            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.Add(this.gridView1);
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);

            this.memoEditError.Location = new Point(8, 8);
            this.memoEditError.Size = new Size(600, 64);
            this.memoEditError.Properties.ReadOnly = true;
            this.sbtnOK.Text = "Import";
            this.sbtnOK.Location = new Point(620, 8);
            this.sbtnOK.Size = new Size(90, 24);
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            this.sbtnCancel.Text = "Close";
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            this.sbtnCancel.Location = new Point(620, 40);
            this.sbtnCancel.Size = new Size(90, 24);
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            this.panelBottom.Controls.Add(this.memoEditError);
            this.panelBottom.Controls.Add(this.sbtnOK);
            this.panelBottom.Controls.Add(this.sbtnCancel);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Height = 80;

            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.CancelButton = this.sbtnCancel;
            this.ClientSize = new Size(900, 520);
            this.Name = "FormPriceBookRule";
            this.Text = "Import Multi-Dimensional Price Book Rule";
        }
    }
}
