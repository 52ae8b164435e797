/*
 * Pastes tab-delimited clipboard rows into an editable grid, checks each one against the item
 * price book, lets the user correct the rows and saves the accepted ones. One ImportPriceBook
 * instance is the shared state: it takes the clipboard text and the chosen date format, builds
 * ImportPriceBookTable, and keeps the item and price category tables and the Error text. The grid
 * and the status memo are bound to that table. Every cell edit sends its row back through
 * UpdateDataSet, which recomputes Status and StatusDesc. RowCellStyle and CustomDrawCell only
 * change how cells look. Import first posts any pending edit and then calls SaveDataSet.
 */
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
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBook
{
    /// <summary>
    /// Import Stock Price Book from Excel (MainFormHelper.ImportStockItemPriceBook): rows copied
    /// from a sheet whose first columns are ItemCode and UOM are pasted into the grid through
    /// ImportPriceBook, each row marked New, Update or Error as it is checked against the item
    /// price book (matched by item, UOM, price category and account), corrected in the grid, and
    /// saved with Import. Written after its Excel-import siblings (FormPriceBookRule,
    /// FormImportMember): the same paste, recheck-on-edit, status colours and launching.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportPriceBook : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The constructor refuses null here, and every builder, helper and the importer is given
        /// this setting.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The importer is created once and reused for every paste, so each successful paste
        /// rebinds the grid to the table it rebuilds.
        /// </summary>
        private ImportPriceBook myImportPriceBook;
        /// <summary>
        /// The builders are kept so that RefreshLookupEdit can reload the same repository items
        /// later.
        /// </summary>
        private ItemLookupEditBuilder myItemLookupEditBuilder;
        private PriceCategoryLookupEditBuilder myPriceCategoryLookupEditBuilder;
        private string myMainFormText;
        private BarManager myMainBarManager;

        private System.ComponentModel.IContainer components;
        private Panel panelTop;
        private Panel panelBottom;
        private Label labelDateFormat;
        private ComboBoxEdit cbDateTime;
        private SimpleButton sbtnCopy;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private GridControl gridControl1;
        private GridView gridView1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemCode;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditPriceCategory;
        private RepositoryItemCheckEdit repositoryItemCheckEditUseFixedPrice;
        private MemoEdit memoedtStatusDesc;
        private MemoEdit memoEditCriteria;

        /// <summary>
        /// The (DBSetting, main form text, BarManager) constructor LaunchAppFormWithBarManager
        /// looks for.
        /// </summary>
        public FormImportPriceBook(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            // This check comes before anything else because ImportPriceBook.Create and both lookup
            // builders all need the setting.
            if (aDBSetting == null)
                throw new ArgumentNullException("aDBSetting");
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            // InitializeComponent must run first, because it creates the repository items that
            // InitLookupEdit fills and the columns that UDFUtil appends to.
            InitializeComponent();
            this.Icon = Application.Icon;

            // The importer is assigned only after InitializeComponent has wired the grid events,
            // which is why gridView1_CellValueChanged checks it for null.
            myImportPriceBook = ImportPriceBook.Create(myDBSetting);
            InitLookupEdit();
            InitializeFormControl();
            // The user-defined fields of ItemPrice come last, after the built-in columns.
            new UDFUtil(myDBSetting).SetupGrid(this.gridView1, "ItemPrice");
        }

        private void InitLookupEdit()
        {
            myItemLookupEditBuilder = ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditItemCode, myDBSetting);
            myPriceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
            myPriceCategoryLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPriceCategory, myDBSetting);
        }

        private void InitializeFormControl()
        {
            // Each numeric column is paired with a Price or Quantity kind, and InitControls then
            // applies the pairs to this form's controls, so every AddField call must come before
            // InitControls.
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("FixedPrice", "Price");
            util.AddField("Price1", "Price");
            util.AddField("Price2", "Price");
            util.AddField("Price3", "Price");
            util.AddField("Price4", "Price");
            util.AddField("Qty1", "Quantity");
            util.AddField("Qty2", "Quantity");
            util.AddField("Qty3", "Quantity");
            util.AddField("Qty4", "Quantity");
            util.AddField("FOCLevel", "Quantity");
            util.AddField("FOCQty", "Quantity");
            util.AddField("BonusPointQty", "Quantity");
            util.InitControls(this);
        }

        /// <summary>
        /// Reloads both lookup lists so that codes saved since the last load can be picked in the
        /// grid.
        /// </summary>
        private void RefreshLookupEdit()
        {
            myItemLookupEditBuilder.Refresh(repositoryItemLookUpEditItemCode);
            myPriceCategoryLookupEditBuilder.Refresh(repositoryItemLookUpEditPriceCategory);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            // The saved cursor is restored in finally, even when ProcessClipboard throws an
            // exception it does not catch.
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

        /// <summary>
        /// Reads the clipboard as tab-delimited text (the first line the column names) and binds
        /// the grid to the checked rows. A paste without ItemCode and UOM columns is refused.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string clipboardText = ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard only shows a message, and the grid keeps the rows of the
                // previous paste.
                if (clipboardText.Length == 0)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                    return;
                }
                // The date option is read from the form on each paste; SelectedIndex is -1 when
                // nothing is chosen.
                myImportPriceBook.DateTimeOption = cbDateTime.SelectedIndex;
                // A false result means the paste was rejected: Error holds the reason, which is
                // shown in memoEditCriteria, and the grid stays on its old table.
                if (myImportPriceBook.ImportFromTabDelimitedText(clipboardText))
                {
                    // Posts a half-finished cell edit to the old table before the grid is rebound,
                    // so the edit does not carry over to the new rows.
                    gridControl1.MainView.UpdateCurrentRow();
                    gridControl1.DataSource = myImportPriceBook.ImportPriceBookTable;
                    // A property can be bound only once, so the old binding goes first.
                    memoedtStatusDesc.DataBindings.Clear();
                    memoedtStatusDesc.DataBindings.Add("EditValue", myImportPriceBook.ImportPriceBookTable, "StatusDesc");
                    // Error is shown after a successful paste as well, and there it may be empty.
                    memoEditCriteria.EditValue = myImportPriceBook.Error;
                }
                else
                {
                    memoEditCriteria.EditValue = myImportPriceBook.Error;
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidItemCode));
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
        }

        /// <summary>
        /// Saves the New and Update rows; the saved rows leave the grid, the failed ones stay with
        /// their reason. The form stays open.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Posts the cell being edited, so its value goes through CellValueChanged and its
                // recheck before SaveDataSet reads the table.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
                // When the result is false no message appears; the rows that failed keep their
                // Status and StatusDesc in the grid.
                if (myImportPriceBook.SaveDataSet())
                {
                    // Setting DialogResult to None keeps the form open even if it was shown as a
                    // dialog.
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
                // The refresh runs in finally, so items saved before a failure can still be picked
                // afterwards.
                this.RefreshLookupEdit();
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>Each edited row is checked again, so its status follows the correction.</summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myImportPriceBook == null)
                return;
            // GetDataRow gives null for a handle that has no data row, such as the new-item row;
            // such an edit has nothing to recheck.
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            try
            {
                myImportPriceBook.UpdateDataSet(row);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>Status cell: green for new, yellow for update, red for error.</summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Only the Status column is coloured; every other cell keeps the grid's default
            // appearance.
            if (e.Column.FieldName != "Status")
                return;
            object status = gridView1.GetRowCellValue(e.RowHandle, "Status");
            Color color = Color.White;
            if (status != null)
            {
                // Status holds localized code text, so it is compared against the same localized
                // strings. A status that is null or matches none of them stays white.
                if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    color = Color.Green;
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    color = Color.Yellow;
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    color = Color.Red;
            }
            e.Appearance.BackColor = color;
            // The text colour is derived from the fill so that it stays readable, for example on
            // red or green.
            e.Appearance.ForeColor = RgbHsl.GetOppositeColor(color);
        }

        /// <summary>
        /// A lookup shows no text for a code missing from its list, so unknown item codes and
        /// price categories are drawn as pasted, to keep bad input visible.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow row = gridView1.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            // Each code goes through StringHelper.ToSingleQuoteString before it is placed between
            // quotes in the Select filter. When a table is null, no override is made and the
            // lookup draws the cell as usual.
            if (e.Column.FieldName == "ItemCode" && myImportPriceBook.ItemTable != null
                && myImportPriceBook.ItemTable.Select("ItemCode='" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "'").Length == 0)
            {
                e.DisplayText = row["ItemCode"].ToString();
            }
            if (e.Column.FieldName == "PriceCategory" && myImportPriceBook.PriceCategoryTable != null
                && myImportPriceBook.PriceCategoryTable.Select("PriceCategory='" + StringHelper.ToSingleQuoteString(row["PriceCategory"].ToString()) + "'").Length == 0)
            {
                e.DisplayText = row["PriceCategory"].ToString();
            }
        }

        /// <summary>Codes added in another window show up when this form regains focus.</summary>
        private void FormImportPriceBook_Activated(object sender, EventArgs e)
        {
            // The guard skips the refresh if the form is activated before InitLookupEdit has
            // created the builders.
            if (myItemLookupEditBuilder != null)
                this.RefreshLookupEdit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// VisibleIndex is set to the current column count, so columns show in the order they are
        /// added: Status gets 0, ItemCode gets 1, and so on. Read-only columns cannot be edited.
        /// </summary>
        private GridColumn AddColumn(string fieldName, string caption, RepositoryItem edit, bool readOnly)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Caption = caption;
            column.Name = "col" + fieldName;
            column.Visible = true;
            column.VisibleIndex = gridView1.Columns.Count;
            if (edit != null)
                column.ColumnEdit = edit;
            column.OptionsColumn.AllowEdit = !readOnly;
            gridView1.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// The grid is added before the docked panels, so WinForms docks the panels first and the
        /// Fill grid takes the space that remains. The check edit stores "T" and "F", and the loop
        /// adds Qty, Price and Discount columns for tiers 1 to 4 in turn.
        /// </summary>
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
            this.repositoryItemLookUpEditItemCode = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditPriceCategory = new RepositoryItemLookUpEdit();
            this.repositoryItemCheckEditUseFixedPrice = new RepositoryItemCheckEdit();
            this.memoedtStatusDesc = new MemoEdit();
            this.memoEditCriteria = new MemoEdit();

            // Top: the date format of the pasted dates, the clipboard encoding and Paste.
            this.labelDateFormat.Text = "Date Format";
            this.labelDateFormat.Location = new Point(8, 12);
            this.labelDateFormat.AutoSize = true;
            this.cbDateTime.Location = new Point(90, 8);
            this.cbDateTime.Size = new Size(160, 20);
            // In the order of DateTimeUtils.DateFormat, which DateTimeOption is read as.
            this.cbDateTime.Properties.Items.AddRange(new object[] { "DD/MM/YY", "MM/DD/YY", "YY/MM/DD", "DD/YY/MM", "MM/YY/DD", "YY/DD/MM" });
            this.cbDateTime.SelectedIndex = 0;
            this.ucClipboardDataEncoding.Location = new Point(260, 4);
            this.ucClipboardDataEncoding.Size = new Size(260, 28);
            this.sbtnCopy.Text = "Paste from Clipboard";
            this.sbtnCopy.Location = new Point(530, 6);
            this.sbtnCopy.Size = new Size(150, 24);
            this.sbtnCopy.Click += new EventHandler(this.sbtnCopy_Click);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Height = 40;
            this.panelTop.Controls.Add(this.labelDateFormat);
            this.panelTop.Controls.Add(this.cbDateTime);
            this.panelTop.Controls.Add(this.ucClipboardDataEncoding);
            this.panelTop.Controls.Add(this.sbtnCopy);

            // Grid: the import table's columns, status first.
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.Add(this.gridView1);
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemLookUpEditItemCode, this.repositoryItemLookUpEditPriceCategory, this.repositoryItemCheckEditUseFixedPrice });
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.repositoryItemCheckEditUseFixedPrice.ValueChecked = "T";
            this.repositoryItemCheckEditUseFixedPrice.ValueUnchecked = "F";
            AddColumn("Status", "Status", null, true);
            AddColumn("ItemCode", "Item Code", this.repositoryItemLookUpEditItemCode, false);
            AddColumn("UOM", "UOM", null, false);
            AddColumn("PriceCategory", "Price Category", this.repositoryItemLookUpEditPriceCategory, false);
            AddColumn("AccNo", "Account No.", null, false);
            AddColumn("SuppCustItemCode", "Supplier/Customer Item Code", null, false);
            AddColumn("Ref", "Ref", null, false);
            AddColumn("UseFixedPrice", "Use Fixed Price", this.repositoryItemCheckEditUseFixedPrice, false);
            AddColumn("FixedPrice", "Fixed Price", null, false);
            AddColumn("FixedDetailDiscount", "Fixed Discount", null, false);
            for (int i = 1; i <= 4; i++)
            {
                AddColumn("Qty" + i, "Qty " + i, null, false);
                AddColumn("Price" + i, "Price " + i, null, false);
                AddColumn("DetailDiscount" + i, "Discount " + i, null, false);
            }
            AddColumn("FOCLevel", "FOC Level", null, false);
            AddColumn("FOCQty", "FOC Qty", null, false);
            AddColumn("BonusPointQty", "Bonus Point Qty", null, false);
            AddColumn("BonusPoint", "Bonus Point", null, false);
            AddColumn("RowNo", "Row No.", null, true);
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);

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
            this.ClientSize = new Size(900, 520);
            this.Name = "FormImportPriceBook";
            this.Text = "Import Stock Price Book";
            this.Activated += new EventHandler(this.FormImportPriceBook_Activated);
        }
    }
}
