/*
 * Lets a user paste tab-delimited stock item rows from the clipboard, review and edit them in a
 * grid, and save them through an ImportStock object. The constructor builds the lookup editors,
 * creates the ImportStock, restores the saved user options and adds UDF columns. The Copy button
 * runs ProcessClipboard, which hands the text to ImportFromTabDelimitedText and binds the
 * resulting ImportStockTable to the grid and the status memo. ColumnVisible then hides every
 * optional column the pasted data lacked, cell edits re-run validation, and OK saves. The
 * myIsInProcess flag keeps RefreshLookupEdit from reloading tax lookups while a paste or save is
 * running.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ActivityStream;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
    /// <summary>
    /// InitForm reads this attribute type from forms it launches to choose their window state and
    /// whether to merge their menu.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportStock : DevExpress.XtraEditors.XtraForm
    {
        DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor and kept for the form's lifetime; the grid, the status
        /// memo, the rich text editors and FormRangeSet all work on its ImportStockTable.
        /// </summary>
        ImportStock myImportStock;
        /// <summary>
        /// Sales tax type lookup builder; RefreshLookupEdit reloads it into
        /// repositoryItemLookUpEditTaxType.
        /// </summary>
        TaxTypeLookupEditBuilder myTaxTypeLookupEdit;
        /// <summary>
        /// Purchase tax type lookup builder, kept apart from the sales one because each is built
        /// for a different TaxSupplyPurchase value.
        /// </summary>
        TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit;
        /// <summary>
        /// True while a paste or save is running; RefreshLookupEdit returns at once while it is
        /// set, so Activated events raised when a message box closes mid-operation do not reload
        /// the lookups.
        /// </summary>
        private bool myIsInProcess;
        /// <summary>
        /// Fills cbRichTextFont in this order, and the saved setting stores only the selected
        /// index, so reordering this array changes which font a saved index picks.
        /// </summary>
        string[] myFont = { "Arial", "Times New Roman","Tahoma","Verdana"};

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private GridColumn colAssemblyCost;
        private GridColumn colAutoUOMConversion;
        private GridColumn colBackOrderControl;
        private GridColumn colBarCode;
        private GridColumn colBaseUOM;
        private GridColumn colBonusPoint;
        private GridColumn colBonusPointQty;
        private GridColumn colCost;
        private GridColumn colCostingMethod;
        private GridColumn colDesc2;
        private GridColumn colDescription;
        private GridColumn colDiscontinued;
        private GridColumn colDutyRate;
        private GridColumn colFOCLevel;
        private GridColumn colFOCQty;
        private GridColumn colFurtherDescription;        
        private GridColumn colHadSuccess;
        private GridColumn colHasBatchNo;
        private GridColumn colHasPromoter;
        private GridColumn colHasSerialNo;
        private GridColumn colImageFileName;
        private GridColumn colIsActive;
        private GridColumn colIsNew;
        private GridColumn colIsNewDuplicate;
        private GridColumn colItemCode;
        private GridColumn colItemGroup;
        private GridColumn colItemType;        
        private GridColumn colLeadTime;
        private GridColumn colMaxPurchasePrice;
        private GridColumn colMaxQty;
        private GridColumn colMaxSalePrice;
        private GridColumn colMinPurchasePrice;
        private GridColumn colMinQty;
        private GridColumn colMinSalePrice;
        private GridColumn colMostRecentlyCost;
        private GridColumn colNormalLevel;
        private GridColumn colNotAllowEditItemCodeUOM;
        private GridColumn colNote;
        private GridColumn colPrice;        
        private GridColumn colPurchaseUOM;
        private GridColumn colRate;
        private GridColumn colRedeemBonusPoint;
        private GridColumn colReOLevel;
        private GridColumn colReOQty;
        private GridColumn colReportUOM;
        private GridColumn colSalesUOM;
        private GridColumn colShelf;
        private GridColumn colStatus;
        private GridColumn colStatusDesc;
        private GridColumn colStockControl;
        private GridColumn colSuccessed;
        private GridColumn colTaxtype;
        private GridColumn colUOM;        
        private GridColumn colVolume;
        private GridColumn colVolumeUOM;
        private GridColumn colWeight;
        private GridColumn colWeightUOM;
        private CheckEdit chkedtAutoItemGroup;
        private CheckEdit chkedtAutoItemType;
        private CheckEdit chkedtPriceZero;
        private ComboBoxEdit cbRichTextFont;
        private MemoEdit memoedtStatusDesc;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
        private RepositoryItemButtonEdit repositoryItemButtonEditNote;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditCostingMethod;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemGroup1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemType;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnCopy;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnSelectAll;
        private SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gridctrStockItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockItem;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private GridColumn colPrice2;
        private GridColumn colPurchaseTaxtype;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseTaxType;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private GridColumn colIsCalcBonusPoint;
        private RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Passed on to forms started from LaunchAppForm and checked by InitForm; may be null.
        /// </summary>
        DevExpress.XtraBars.BarManager myMainBarManager;
        /// <summary>
        /// Text appended to, or merged with, the title of forms launched from this one.
        /// </summary>
        string myMainFormText;
        public FormImportStock(CYDETOR.Data.DBSetting dbSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            // InitializeComponent must run first because SetLookUpEdit and InitFormControls
            // configure the repository items and columns it creates.
            InitializeComponent();            
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            // Needs myDBSetting, so it comes after the field assignments above.
            SetLookUpEdit();
            InitFormControls();
            // The ImportStock gets this form as owner before any paste runs.
            myImportStock = ImportStock.Create(myDBSetting);
            myImportStock.FormOwner = this;
            myIsInProcess = false;
            // Items must exist before SelectedIndex is set below, or the index would point past an
            // empty list.
            foreach (String s in myFont)
            {
                cbRichTextFont.Properties.Items.AddRange(new object[] { s });
            }
            cbRichTextFont.SelectedIndex = 0;

            // A stored setting overrides the defaults; with no stored setting both auto-create
            // options are on, the first font is chosen and the size is 8, which lies inside the
            // spin editor's 6 to 100 range set in the designer.
            ImportStockSetting setting = (ImportStockSetting)PersistenceUtil.LoadUserSetting("ImportStock.setting");
            if (setting != null)
            {
                chkedtAutoItemGroup.Checked = setting.AutoCreateItemGroup;
                chkedtAutoItemType.Checked = setting.AutoCreateItemType;
                cbRichTextFont.SelectedIndex = setting.RichTextFont;
                spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                chkedtAutoItemGroup.Checked = true;
                chkedtAutoItemType.Checked = true;
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }
            this.Icon = Application.Icon;

            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            // Adds the Item UDF columns to the grid first; the loop below then adds the ItemUOM
            // UDFs under a separate field name prefix.
            udfUtil.SetupGrid(this.gvStockItem, "Item");
            foreach (CYDETOR.TelroNex.UDF.UDFColumn udfColumn in udfUtil.GetUDF("ItemUOM"))
            {
                // Drops the first four characters of the UDF field name and prefixes "UDF_UOM_",
                // so a field named "UDF_Colour" becomes "UDF_UOM_Colour"; every ItemUOM UDF name
                // must therefore be at least four characters long.
                string fieldName = "UDF_UOM_" + udfColumn.FieldName.Substring(4, udfColumn.FieldName.Length - 4);
                GridColumn column = new GridColumn();
                column.Caption = udfColumn.Caption;
                column.Name = "col" + fieldName;
                column.FieldName = fieldName;
                // Index 70 places these columns after the designer columns.
                column.VisibleIndex = 70;
                // Bool UDFs reuse repositoryItemCheckEdit1, so they store "T" and "F" like the
                // other check columns.
                if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.Bool)
                    column.ColumnEdit = repositoryItemCheckEdit1;
                // Skips a field name that already has a column, so a UDF already added by
                // SetupGrid under the same name is not added twice.
                if (this.gvStockItem.Columns.ColumnByFieldName(column.FieldName) == null)
                    this.gvStockItem.Columns.Add(column);
            }
            // Saving stays disabled until a paste succeeds in sbtnCopy_Click.
            sbtnOK.Enabled = false;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Import_Stock_Item2.htm");

            // Records that the current login user opened the import window.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedImportStockItem, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Builds the three lookup editors: sales and purchase tax types from the database, and
        /// costing methods from a fixed in-memory table.
        /// </summary>
        private void SetLookUpEdit()
        {
            myTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply);
            myTaxTypeLookupEdit.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myPurchaseTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myPurchaseTaxTypeLookupEdit.BuildLookupEdit(repositoryItemLookUpEditPurchaseTaxType, myDBSetting);

            // The grid cell stores the integer Value and the dropdown shows the CostingMethod
            // text, so a cell holding 2 displays "FIFO".
            DataTable dt = new DataTable();
            dt.Columns.Add("CostingMethod", typeof(string));
            dt.Columns.Add("Value", typeof(int));
            DataRow row;
            // Rows appear in the dropdown in this order; the values 0 to 4 are what land in the
            // CostingMethod field.
            row = dt.NewRow(); row.BeginEdit(); row["CostingMethod"] = "Fixed Cost"; row["Value"] = 0; row.EndEdit(); dt.Rows.Add(row);
            row = dt.NewRow(); row.BeginEdit(); row["CostingMethod"] = "Weighted Average"; row["Value"] = 1; row.EndEdit(); dt.Rows.Add(row);
            row = dt.NewRow(); row.BeginEdit(); row["CostingMethod"] = "FIFO"; row["Value"] = 2; row.EndEdit(); dt.Rows.Add(row);
            row = dt.NewRow(); row.BeginEdit(); row["CostingMethod"] = "LIFO"; row["Value"] = 3; row.EndEdit(); dt.Rows.Add(row);
            row = dt.NewRow(); row.BeginEdit(); row["CostingMethod"] = "Most Recently"; row["Value"] = 4; row.EndEdit(); dt.Rows.Add(row);
            this.repositoryItemLookUpEditCostingMethod.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CostingMethod", "Costing Method", 150));
            this.repositoryItemLookUpEditCostingMethod.DisplayMember = "CostingMethod";
            this.repositoryItemLookUpEditCostingMethod.ValueMember = "Value";
            this.repositoryItemLookUpEditCostingMethod.DataSource = dt;
        }

        /// <summary>
        /// Wraps ProcessClipboard; only on success does it show the columns found in the pasted
        /// data and enable OK.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            myIsInProcess = true;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (ProcessClipboard())
                {
                    // Runs after the import so the Col...Index properties reflect the header just
                    // pasted.
                    ColumnVisible();
                    sbtnOK.Enabled = true;
                }
            }
            finally
            {
                // ProcessClipboard already clears the flag and refreshes in its own finally, so
                // this second refresh also runs with the flag cleared.
                Cursor.Current = currentCursor;
                myIsInProcess = false;
                RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Returns true only when the clipboard text is non-empty and the import accepts it; every
        /// failure path shows a message and returns false, leaving the previous grid binding as it
        /// was.
        /// </summary>
        bool ProcessClipboard()
        {
            myIsInProcess = true;
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Reads the clipboard through the encoding control, so the text is decoded with
                // whatever encoding that control selects.
                string clipboardText = ucClipboardDataEncoding.GetClipboardText();

                if (clipboardText.Length > 0)
                {
                    // The user options are copied onto the importer before parsing, because the
                    // import uses them while it builds the table.
                    myImportStock.AutoCreateItemGroup = chkedtAutoItemGroup.Checked;
                    myImportStock.AutoCreateItemType = chkedtAutoItemType.Checked;
                    myImportStock.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportStock.RichTextSize = (int)spinedtRichTextSize.Value;
                    if (myImportStock.ImportFromTabDelimitedText(clipboardText))
                    {
                        // Rebinding after each import shows the table the importer now holds.
                        gridctrStockItem.DataSource = myImportStock.ImportStockTable;
                        // Clearing first is required: adding a second EditValue binding to the
                        // same control would throw on a repeated paste.
                        memoedtStatusDesc.DataBindings.Clear();
                        // Bound to the same table as the grid, so the memo follows the grid's
                        // current row and shows its StatusDesc.
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportStock.ImportStockTable, "StatusDesc");
                        return true;
                    }
                    else
                    {
                        // A false result from the importer is reported with the invalid item code
                        // message.
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidItemCode));
                        return false;

                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                    return false;
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = currentCursor;
                myIsInProcess = false;
                RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Saves the grid rows after an optional confirmation; a database error shows a message and
        /// leaves the rows in place for another try.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // With the zero-price option ticked the user must confirm first, and declining returns
            // before anything is saved or the cursor changes.
            if (chkedtPriceZero.Checked)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.ConfirmMessage_SetStandardSellingPriceToZero)))
                    return;
            }


            myIsInProcess = true;
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Commits any value still in an open cell editor to the table so SaveDataSet sees
                // it.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvStockItem);
                if (myImportStock.SaveDataSet(chkedtPriceZero.Checked))
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    // OK is disabled only when the table holds no rows after a successful save;
                    // otherwise it stays enabled for another attempt.
                    if (myImportStock.ImportStockTable.Rows.Count == 0)
                    {
                        sbtnOK.Enabled = false;
                    }
                }
                // Logged after every save attempt that completes without an exception, whether
                // SaveDataSet returned true or false.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.ImportedStockItem, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_RecordWasModified_ReopenWindows));
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, (err as Exception).Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
                myIsInProcess = false;
                RefreshLookupEdit();
            }            
        }

        /// <summary>
        /// Colours only the Status column: green for the localized new code, yellow for update, red
        /// for error, white for anything else.
        /// </summary>
        private void gvStockItem_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView View = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object statusValu = View.GetRowCellValue(e.RowHandle, View.Columns["Status"]);

                Color columnColor = Color.White;
                // Compares against localized strings, so Status values must be produced from the
                // same Localizer strings or every row stays white.
                if (statusValu.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    columnColor = Color.Green;
                else if (statusValu.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    columnColor = Color.Yellow;
                else if (statusValu.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    columnColor = Color.Red;
                
                e.Appearance.BackColor = columnColor;
                // Picks a text colour opposite to the background so the status text stays readable
                // on any of the four backgrounds.
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Decides per cell whether the grid may open an editor; setting e.Cancel to true keeps the
        /// cell read-only.
        /// </summary>
        private void gvStockItem_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (sender as DevExpress.XtraGrid.Views.Grid.GridView);
            // ItemCode and UOM: a row that has not been saved and is flagged IsNewDuplicate stays
            // editable, for example HadSuccess false and IsNewDuplicate true. Otherwise the cell
            // is locked when HadSuccess, NotAllowEditItemCodeUOM or IsNew is true, so HadSuccess
            // false, IsNewDuplicate false and IsNew true cancels the edit.
            if ((view.FocusedColumn == colItemCode) || (view.FocusedColumn == colUOM))
            {
                if (!Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colHadSuccess)))
                {
                    if (Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNewDuplicate)))
                    {
                        e.Cancel = false;
                        return;
                    }
                }
                if (Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colHadSuccess)) ||
                    Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colNotAllowEditItemCodeUOM)) ||
                    Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colUOM)
            {
                // For the remaining optional columns an index of -1 means the pasted header lacked
                // that column; such cells are locked on existing items but stay editable on new
                // items so they can be filled in by hand.
                if (myImportStock.ColUOMIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colBaseUOM)
            {
                if (myImportStock.ColBaseUOMIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colSalesUOM)
            {
                if (myImportStock.ColSalesUOMIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colPurchaseUOM)
            {
                if (myImportStock.ColPurchaseUOMIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colReportUOM)
            {
                if (myImportStock.ColReportUOMIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colItemGroup)
            {
                if (myImportStock.ColItemGroupIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colItemType)
            {
                if (myImportStock.ColItemTypeIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colDutyRate)
            {
                if (myImportStock.ColDutyRateIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colRate)
            {
                // Rate has its own rule: locked when the column was not pasted, IsNew holds any
                // non-null value, and the row is not a new duplicate.
                if ( myImportStock.ColRateIndex == -1 && view.GetRowCellValue(view.FocusedRowHandle, colIsNew) != DBNull.Value &&
                    !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNewDuplicate)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colCostingMethod)
            {
                if (myImportStock.ColCostingMethodIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colStockControl)
            {
                if (myImportStock.ColStockControlIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colHasSerialNo)
            {
                if (myImportStock.ColHasSerialNoIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colHasBatchNo)
            {
                if (myImportStock.ColHasBatchNoIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colIsCalcBonusPoint)
            {
                if (myImportStock.ColIsCalcBonusPointIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (view.FocusedColumn == colIsActive)
            {
                if (myImportStock.ColIsActiveIndex == -1 && !Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, colIsNew)))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Shows each optional column only if the pasted header contained it, using -1 from the
        /// importer as "absent".
        /// </summary>
        void ColumnVisible()
        {            
            SetColumnVisible(myImportStock.ColAssemblyCostIndex, colAssemblyCost);            
            SetColumnVisible(myImportStock.ColBarCodeIndex, colBarCode);            
            SetColumnVisible(myImportStock.ColBonusPointIndex, colBonusPoint);
            SetColumnVisible(myImportStock.ColBonusPointQtyIndex, colBonusPointQty);
            SetColumnVisible(myImportStock.ColCostIndex, colCost);
            SetColumnVisible(myImportStock.ColDesc2Index, colDesc2);
            SetColumnVisible(myImportStock.ColDiscontinuedIndex, colDiscontinued);
            SetColumnVisible(myImportStock.ColHasPromoterIndex, colHasPromoter);
            SetColumnVisible(myImportStock.ColAutoUOMConversionIndex, colAutoUOMConversion);
            // When the paste contains a new item the DutyRate column is left with whatever
            // visibility it already had, instead of following the column index.
            if (!myImportStock.HasNewItem)
            {
                SetColumnVisible(myImportStock.ColDutyRateIndex, colDutyRate);
            }
            SetColumnVisible(myImportStock.ColFOCLevelIndex, colFOCLevel);
            SetColumnVisible(myImportStock.ColFOCQtyIndex, colFOCQty);
            SetColumnVisible(myImportStock.ColHasSerialNoIndex, colHasSerialNo);
            SetColumnVisible(myImportStock.ColImageFileNameIndex, colImageFileName);
            SetColumnVisible(myImportStock.ColItemTypeIndex, colItemType);
            SetColumnVisible(myImportStock.ColTaxTypeIndex, colTaxtype);
            SetColumnVisible(myImportStock.ColPurchaseTaxTypeIndex, colPurchaseTaxtype);
            SetColumnVisible(myImportStock.ColLeadTimeIndex, colLeadTime);
            SetColumnVisible(myImportStock.ColMaxPurchasePriceIndex, colMaxPurchasePrice);
            SetColumnVisible(myImportStock.ColMaxQtyIndex, colMaxQty);
            SetColumnVisible(myImportStock.ColMaxSalePriceIndex, colMaxSalePrice);
            SetColumnVisible(myImportStock.ColMinPurchasePriceIndex, colMinPurchasePrice);
            SetColumnVisible(myImportStock.ColMinQtyIndex, colMinQty);
            SetColumnVisible(myImportStock.ColMinSalePriceIndex, colMinSalePrice);
            SetColumnVisible(myImportStock.ColMostRecentlyCostIndex, colMostRecentlyCost);
            SetColumnVisible(myImportStock.ColNormalLevelIndex, colNormalLevel);
            SetColumnVisible(myImportStock.ColPriceIndex, colPrice);
            SetColumnVisible(myImportStock.ColPrice2Index, colPrice2);
            SetColumnVisible(myImportStock.ColReOLevelIndex, colReOLevel);
            SetColumnVisible(myImportStock.ColReOQtyIndex, colReOQty);
            SetColumnVisible(myImportStock.ColShelfIndex, colShelf);
            SetColumnVisible(myImportStock.ColVolumeIndex, colVolume);
            SetColumnVisible(myImportStock.ColVolumeUOMIndex, colVolumeUOM);
            SetColumnVisible(myImportStock.ColWeightIndex, colWeight);
            SetColumnVisible(myImportStock.ColWeightUOMIndex, colWeightUOM);
            SetColumnVisible(myImportStock.ColNoteIndex, colNote);
            SetColumnVisible(myImportStock.ColFurtherDescriptionIndex, colFurtherDescription);
            SetColumnVisible(myImportStock.ColRedeemBonusPointIndex, colRedeemBonusPoint);
        }

        /// <summary>
        /// Also removes an absent column from the customization form so the user cannot bring back
        /// an empty column by hand.
        /// </summary>
        private static void SetColumnVisible(int columnIndex, GridColumn gridColumn)
        {
            if (columnIndex == -1)
            {
                gridColumn.Visible = false;
                gridColumn.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
            {
                gridColumn.Visible = true;
                gridColumn.OptionsColumn.ShowInCustomizationForm = true;
            }
        }

        /// <summary>
        /// Registers field names with a format category (quantity, cost, price and so on); all
        /// registrations must come before InitControls applies them to this form's controls.
        /// </summary>
        void InitFormControls() 
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("Cost", "Cost");
            formControlUtil.AddField("AssemblyCost", "Cost");
            formControlUtil.AddField("Price", "Price");
            formControlUtil.AddField("Price2", "Price");
            formControlUtil.AddField("RealCost", "Cost");
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("MinQty", "Quantity");
            formControlUtil.AddField("MaxQty", "Quantity");
            formControlUtil.AddField("NormalLevel", "Quantity");
            formControlUtil.AddField("ReOLevel", "Quantity");
            formControlUtil.AddField("ReOQty", "Quantity");
            formControlUtil.AddField("Weight", "Weight");
            formControlUtil.AddField("Volume", "Volume");
            formControlUtil.AddField("FOCLevel", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("BonusPointQty", "Quantity");
            formControlUtil.AddField("BonusPoint", "Integer");
            formControlUtil.AddField("DutyRate", "Percent");
            formControlUtil.AddField("MinSalePrice", "Price");
            formControlUtil.AddField("MaxSalePrice", "Price");
            formControlUtil.AddField("MinPurchasePrice", "Price");
            formControlUtil.AddField("MaxPurchasePrice", "Price");
            formControlUtil.AddField("RedeemBonusPoint", "Integer");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Reloads both tax type lookups from the database; data access errors are shown and
        /// swallowed so that callers in finally blocks and the Activated handler do not throw.
        /// </summary>
        void RefreshLookupEdit()
        {
            if (myIsInProcess)
                return;
            try
            {
                myTaxTypeLookupEdit.Refresh(repositoryItemLookUpEditTaxType);
                myPurchaseTaxTypeLookupEdit.Refresh(repositoryItemLookUpEditPurchaseTaxType);
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Refreshes the tax type lists each time the form is activated, so the dropdowns reflect
        /// the current tax type data whenever the form regains focus.
        /// </summary>
        private void FormImportStock_Activated(object sender, EventArgs e)
        {
            RefreshLookupEdit();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            // The view allows multi-select (set in the designer), so this selects every row;
            // focusing the grid makes the selection active.
            gvStockItem.SelectAll();
            gridctrStockItem.Focus();
        }

        /// <summary>
        /// Opens the rich text editor for the focused row's Note and writes the result straight
        /// into ImportStockTable.
        /// </summary>
        private void repositoryItemButtonEditNote_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Commits the current row's pending edits first so the editor reads and writes the
            // latest values.
            gridctrStockItem.MainView.UpdateCurrentRow();            
            // Converts the view row handle into a table row index, because under sorting or
            // filtering the two differ and the editor addresses the table directly.
            int rowHandle = gvStockItem.GetDataSourceRowIndex(gvStockItem.FocusedRowHandle);
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor formRichText = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myImportStock.ImportStockTable, rowHandle, "Note", "Note", true))
            {
                formRichText.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same flow as the Note button, for the FurtherDescription field.
        /// </summary>
        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            gridctrStockItem.MainView.UpdateCurrentRow();
            int rowHandle = gvStockItem.GetDataSourceRowIndex(gvStockItem.FocusedRowHandle);
            using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor formRichText = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myImportStock.ImportStockTable, rowHandle, "FurtherDescription", "FurtherDescription",true))
            {
                formRichText.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the modal range-set dialog over this grid and importer; it is disposed when the
        /// dialog closes.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, System.EventArgs e)
        {
            using (FormRangeSet formRangeSet = new FormRangeSet(gvStockItem, myImportStock, myDBSetting))
            {
                formRangeSet.ShowDialog(this);
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing raises FormImportStock_Closing, which may keep the form open.
            Close();
        }

        /// <summary>
        /// Prompts only when the grid still shows rows; an empty grid closes without a question.
        /// </summary>
        private void FormImportStock_Closing(object sender, CancelEventArgs e)
        {
            if (gvStockItem.RowCount > 0)
            {
                // As written, a false answer lets the form close and a true answer sets e.Cancel
                // and keeps it open.
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.ConfirmMessage_SomeItemInGridNotSame)) == false)
                {
                    e.Cancel = false;                    
                }
                else
                    e.Cancel = true;
                    
            }
        }

        /// <summary>
        /// Every cell change commits the edit to the table and re-validates the whole data set,
        /// which refreshes each row's status fields.
        /// </summary>
        private void gvStockItem_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvStockItem);
            myImportStock.ValidateDataSet();
        }

        /// <summary>
        /// Callback that ThreadForm runs on a launched form: it sets the window state and either
        /// merges the form's menu into the main bar manager or gives it a window menu and a
        /// suffixed title.
        /// </summary>
        private void InitForm(System.Windows.Forms.Form form)
        {
            FormWindowState windowState = FormWindowState.Maximized;

            // Without a main bar manager nothing can be merged, so the form gets its own window
            // menu and a title such as "Item Import - Main".
            if (myMainBarManager != null)
            {
                Type formType = form.GetType();
                object[] attributes = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                // Forms that carry the attribute or implement IAppForm are merged; the attribute,
                // when present, also supplies the window state and may turn merging off.
                if ((attributes.Length > 0) || (formType.GetInterface("IAppForm") != null))
                {
                    bool mergeMainMenu = true;
                    if (attributes.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute)attributes[0];
                        windowState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            // Defaults to Maximized unless the attribute supplied another state.
            form.WindowState = windowState;
        }

        /// <summary>
        /// The type array must match a public constructor of the target taking DBSetting, string
        /// and BarManager, in that order. myMainBarManager may be null.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            // The third parameter type is written as typeof because myMainBarManager can be null
            // and calling GetType on it would throw.
            ThreadForm form = new ThreadForm(className, new Type[] { this.myDBSetting.GetType(), this.myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) }, new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager }, new ThreadForm.InitForm(InitForm));
            form.Show();
        }

        /// <summary>
        /// Replaces this window with the FormImportStock from the ImportFromExcel2 namespace,
        /// loaded by its assembly-qualified name.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Close runs the Closing handler first; the launch below runs whether or not that
            // handler kept this form open.
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item.FormImportStock).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the grid with its columns and repository editors, wires the
        /// grid, button and form events, and applies localized resources. The check editors store
        /// "T"/"F" and show null as unchecked; Status, StatusDesc and Successed are read-only;
        /// Discontinued shares the HasBatchNo check editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportStock));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucClipboardDataEncoding = new CYDETOR.TelroNex.ImportExport.UCClipboardDataEncoding();
            this.chkedtPriceZero = new DevExpress.XtraEditors.CheckEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAutoItemType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoItemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.gridctrStockItem = new DevExpress.XtraGrid.GridControl();
            this.gvStockItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colBackOrderControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDutyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxtype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPurchaseTaxtype = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPurchaseTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colImageFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCostingMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCostingMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReportUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasPromoter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAutoUOMConversion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditNote = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditFurtherDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMostRecentlyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeightUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolumeUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRedeemBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotAllowEditItemCodeUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsNew = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHadSuccess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsNewDuplicate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditItemType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditItemGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.colIsCalcBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrStockItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStockItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCostingMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.chkedtPriceZero);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.spinedtRichTextSize);
            this.panelControl1.Controls.Add(this.cbRichTextFont);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.sbtnRangeSet);
            this.panelControl1.Controls.Add(this.sbtnSelectAll);
            this.panelControl1.Controls.Add(this.chkedtAutoItemType);
            this.panelControl1.Controls.Add(this.chkedtAutoItemGroup);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.gridctrStockItem);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // chkedtPriceZero
            // 
            resources.ApplyResources(this.chkedtPriceZero, "chkedtPriceZero");
            this.chkedtPriceZero.Name = "chkedtPriceZero";
            this.chkedtPriceZero.Properties.Caption = resources.GetString("chkedtPriceZero.Properties.Caption");
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // spinedtRichTextSize
            // 
            resources.ApplyResources(this.spinedtRichTextSize, "spinedtRichTextSize");
            this.spinedtRichTextSize.Name = "spinedtRichTextSize";
            this.spinedtRichTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinedtRichTextSize.Properties.IsFloatValue = false;
            this.spinedtRichTextSize.Properties.Mask.EditMask = resources.GetString("spinedtRichTextSize.Properties.Mask.EditMask");
            this.spinedtRichTextSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinedtRichTextSize.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // cbRichTextFont
            // 
            resources.ApplyResources(this.cbRichTextFont, "cbRichTextFont");
            this.cbRichTextFont.Name = "cbRichTextFont";
            this.cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRichTextFont.Properties.Buttons"))))});
            this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // chkedtAutoItemType
            // 
            resources.ApplyResources(this.chkedtAutoItemType, "chkedtAutoItemType");
            this.chkedtAutoItemType.Name = "chkedtAutoItemType";
            this.chkedtAutoItemType.Properties.Caption = resources.GetString("chkedtAutoItemType.Properties.Caption");
            // 
            // chkedtAutoItemGroup
            // 
            resources.ApplyResources(this.chkedtAutoItemGroup, "chkedtAutoItemGroup");
            this.chkedtAutoItemGroup.Name = "chkedtAutoItemGroup";
            this.chkedtAutoItemGroup.Properties.Caption = resources.GetString("chkedtAutoItemGroup.Properties.Caption");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Green;
            this.label4.Name = "label4";
            // 
            // gridctrStockItem
            // 
            resources.ApplyResources(this.gridctrStockItem, "gridctrStockItem");
            this.gridctrStockItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrStockItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrStockItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrStockItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrStockItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrStockItem.MainView = this.gvStockItem;
            this.gridctrStockItem.Name = "gridctrStockItem";
            this.gridctrStockItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditItemType,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditCostingMethod,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemLookUpEditItemGroup1,
            this.repositoryItemButtonEditNote,
            this.repositoryItemButtonEditFurtherDescription,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6,
            this.repositoryItemCheckEdit7,
            this.repositoryItemLookUpEditPurchaseTaxType,
            this.repositoryItemCheckEdit8});
            this.gridctrStockItem.UseEmbeddedNavigator = true;
            this.gridctrStockItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStockItem});
            // 
            // gvStockItem
            // 
            this.gvStockItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colStatusDesc,
            this.colItemCode,
            this.colUOM,
            this.colRate,
            this.colItemGroup,
            this.colDescription,
            this.colDesc2,
            this.colItemType,
            this.colAssemblyCost,
            this.colLeadTime,
            this.colStockControl,
            this.colBackOrderControl,
            this.colHasSerialNo,
            this.colHasBatchNo,
            this.colDutyRate,
            this.colTaxtype,
            this.colPurchaseTaxtype,
            this.colImageFileName,
            this.colCostingMethod,
            this.colSuccessed,
            this.colBaseUOM,
            this.colSalesUOM,
            this.colPurchaseUOM,
            this.colReportUOM,
            this.colIsActive,
            this.colDiscontinued,
            this.colHasPromoter,
            this.colAutoUOMConversion,
            this.colNote,
            this.colFurtherDescription,
            this.colShelf,
            this.colPrice,
            this.colPrice2,
            this.colCost,
            this.colMostRecentlyCost,
            this.colMinSalePrice,
            this.colMaxSalePrice,
            this.colMinPurchasePrice,
            this.colMaxPurchasePrice,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colFOCLevel,
            this.colFOCQty,
            this.colBonusPointQty,
            this.colBonusPoint,
            this.colWeight,
            this.colWeightUOM,
            this.colVolume,
            this.colVolumeUOM,
            this.colBarCode,
            this.colRedeemBonusPoint,
            this.colNotAllowEditItemCodeUOM,
            this.colIsNew,
            this.colHadSuccess,
            this.colIsNewDuplicate,
            this.colIsCalcBonusPoint});
            this.gvStockItem.GridControl = this.gridctrStockItem;
            this.gvStockItem.Name = "gvStockItem";
            this.gvStockItem.OptionsSelection.MultiSelect = true;
            this.gvStockItem.OptionsView.ColumnAutoWidth = false;
            this.gvStockItem.OptionsView.ShowGroupPanel = false;
            this.gvStockItem.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvStockItem_RowCellStyle);
            this.gvStockItem.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gvStockItem_ShowingEditor);
            this.gvStockItem.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvStockItem_CellValueChanged);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colStatusDesc
            // 
            resources.ApplyResources(this.colStatusDesc, "colStatusDesc");
            this.colStatusDesc.FieldName = "StatusDesc";
            this.colStatusDesc.Name = "colStatusDesc";
            this.colStatusDesc.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colAssemblyCost
            // 
            resources.ApplyResources(this.colAssemblyCost, "colAssemblyCost");
            this.colAssemblyCost.FieldName = "AssemblyCost";
            this.colAssemblyCost.Name = "colAssemblyCost";
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            // 
            // colStockControl
            // 
            resources.ApplyResources(this.colStockControl, "colStockControl");
            this.colStockControl.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colStockControl.FieldName = "StockControl";
            this.colStockControl.Name = "colStockControl";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colBackOrderControl
            // 
            resources.ApplyResources(this.colBackOrderControl, "colBackOrderControl");
            this.colBackOrderControl.ColumnEdit = this.repositoryItemCheckEdit7;
            this.colBackOrderControl.FieldName = "BackOrderControl";
            this.colBackOrderControl.Name = "colBackOrderControl";
            // 
            // repositoryItemCheckEdit7
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit7, "repositoryItemCheckEdit7");
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            this.repositoryItemCheckEdit7.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit7.ValueChecked = "T";
            this.repositoryItemCheckEdit7.ValueUnchecked = "F";
            // 
            // colHasSerialNo
            // 
            resources.ApplyResources(this.colHasSerialNo, "colHasSerialNo");
            this.colHasSerialNo.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colHasSerialNo.FieldName = "HasSerialNo";
            this.colHasSerialNo.Name = "colHasSerialNo";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colHasBatchNo
            // 
            resources.ApplyResources(this.colHasBatchNo, "colHasBatchNo");
            this.colHasBatchNo.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colHasBatchNo.FieldName = "HasBatchNo";
            this.colHasBatchNo.Name = "colHasBatchNo";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colDutyRate
            // 
            resources.ApplyResources(this.colDutyRate, "colDutyRate");
            this.colDutyRate.FieldName = "DutyRate";
            this.colDutyRate.Name = "colDutyRate";
            // 
            // colTaxtype
            // 
            resources.ApplyResources(this.colTaxtype, "colTaxtype");
            this.colTaxtype.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxtype.FieldName = "Taxtype";
            this.colTaxtype.Name = "colTaxtype";
            // 
            // repositoryItemLookUpEditTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            // 
            // colPurchaseTaxtype
            // 
            resources.ApplyResources(this.colPurchaseTaxtype, "colPurchaseTaxtype");
            this.colPurchaseTaxtype.ColumnEdit = this.repositoryItemLookUpEditPurchaseTaxType;
            this.colPurchaseTaxtype.FieldName = "PurchaseTaxType";
            this.colPurchaseTaxtype.Name = "colPurchaseTaxtype";
            // 
            // repositoryItemLookUpEditPurchaseTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPurchaseTaxType, "repositoryItemLookUpEditPurchaseTaxType");
            this.repositoryItemLookUpEditPurchaseTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPurchaseTaxType.Buttons"))))});
            this.repositoryItemLookUpEditPurchaseTaxType.Name = "repositoryItemLookUpEditPurchaseTaxType";
            // 
            // colImageFileName
            // 
            resources.ApplyResources(this.colImageFileName, "colImageFileName");
            this.colImageFileName.FieldName = "ImageFileName";
            this.colImageFileName.Name = "colImageFileName";
            // 
            // colCostingMethod
            // 
            resources.ApplyResources(this.colCostingMethod, "colCostingMethod");
            this.colCostingMethod.ColumnEdit = this.repositoryItemLookUpEditCostingMethod;
            this.colCostingMethod.FieldName = "CostingMethod";
            this.colCostingMethod.Name = "colCostingMethod";
            // 
            // repositoryItemLookUpEditCostingMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCostingMethod, "repositoryItemLookUpEditCostingMethod");
            this.repositoryItemLookUpEditCostingMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCostingMethod.Buttons"))))});
            this.repositoryItemLookUpEditCostingMethod.Name = "repositoryItemLookUpEditCostingMethod";
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            this.colSuccessed.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colBaseUOM
            // 
            resources.ApplyResources(this.colBaseUOM, "colBaseUOM");
            this.colBaseUOM.FieldName = "BaseUOM";
            this.colBaseUOM.Name = "colBaseUOM";
            // 
            // colSalesUOM
            // 
            resources.ApplyResources(this.colSalesUOM, "colSalesUOM");
            this.colSalesUOM.FieldName = "SalesUOM";
            this.colSalesUOM.Name = "colSalesUOM";
            // 
            // colPurchaseUOM
            // 
            resources.ApplyResources(this.colPurchaseUOM, "colPurchaseUOM");
            this.colPurchaseUOM.FieldName = "PurchaseUOM";
            this.colPurchaseUOM.Name = "colPurchaseUOM";
            // 
            // colReportUOM
            // 
            resources.ApplyResources(this.colReportUOM, "colReportUOM");
            this.colReportUOM.FieldName = "ReportUOM";
            this.colReportUOM.Name = "colReportUOM";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit4.ValueChecked = "T";
            this.repositoryItemCheckEdit4.ValueUnchecked = "F";
            // 
            // colDiscontinued
            // 
            resources.ApplyResources(this.colDiscontinued, "colDiscontinued");
            this.colDiscontinued.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colDiscontinued.FieldName = "Discontinued";
            this.colDiscontinued.Name = "colDiscontinued";
            // 
            // colHasPromoter
            // 
            resources.ApplyResources(this.colHasPromoter, "colHasPromoter");
            this.colHasPromoter.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colHasPromoter.FieldName = "HasPromoter";
            this.colHasPromoter.Name = "colHasPromoter";
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // colAutoUOMConversion
            // 
            resources.ApplyResources(this.colAutoUOMConversion, "colAutoUOMConversion");
            this.colAutoUOMConversion.ColumnEdit = this.repositoryItemCheckEdit6;
            this.colAutoUOMConversion.FieldName = "AutoUOMConversion";
            this.colAutoUOMConversion.Name = "colAutoUOMConversion";
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit6.ValueChecked = "T";
            this.repositoryItemCheckEdit6.ValueUnchecked = "F";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositoryItemButtonEditNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // repositoryItemButtonEditNote
            // 
            resources.ApplyResources(this.repositoryItemButtonEditNote, "repositoryItemButtonEditNote");
            this.repositoryItemButtonEditNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditNote.Name = "repositoryItemButtonEditNote";
            this.repositoryItemButtonEditNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditNote_ButtonPressed);
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEditFurtherDescription;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // repositoryItemButtonEditFurtherDescription
            // 
            resources.ApplyResources(this.repositoryItemButtonEditFurtherDescription, "repositoryItemButtonEditFurtherDescription");
            this.repositoryItemButtonEditFurtherDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEditFurtherDescription.Name = "repositoryItemButtonEditFurtherDescription";
            this.repositoryItemButtonEditFurtherDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEditFurtherDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditFurtherDescription_ButtonPressed);
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            // 
            // colMostRecentlyCost
            // 
            resources.ApplyResources(this.colMostRecentlyCost, "colMostRecentlyCost");
            this.colMostRecentlyCost.FieldName = "MostRecentlyCost";
            this.colMostRecentlyCost.Name = "colMostRecentlyCost";
            // 
            // colMinSalePrice
            // 
            resources.ApplyResources(this.colMinSalePrice, "colMinSalePrice");
            this.colMinSalePrice.FieldName = "MinSalePrice";
            this.colMinSalePrice.Name = "colMinSalePrice";
            // 
            // colMaxSalePrice
            // 
            resources.ApplyResources(this.colMaxSalePrice, "colMaxSalePrice");
            this.colMaxSalePrice.FieldName = "MaxSalePrice";
            this.colMaxSalePrice.Name = "colMaxSalePrice";
            // 
            // colMinPurchasePrice
            // 
            resources.ApplyResources(this.colMinPurchasePrice, "colMinPurchasePrice");
            this.colMinPurchasePrice.FieldName = "MinPurchasePrice";
            this.colMinPurchasePrice.Name = "colMinPurchasePrice";
            // 
            // colMaxPurchasePrice
            // 
            resources.ApplyResources(this.colMaxPurchasePrice, "colMaxPurchasePrice");
            this.colMaxPurchasePrice.FieldName = "MaxPurchasePrice";
            this.colMaxPurchasePrice.Name = "colMaxPurchasePrice";
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colFOCLevel
            // 
            resources.ApplyResources(this.colFOCLevel, "colFOCLevel");
            this.colFOCLevel.FieldName = "FOCLevel";
            this.colFOCLevel.Name = "colFOCLevel";
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            // 
            // colBonusPointQty
            // 
            resources.ApplyResources(this.colBonusPointQty, "colBonusPointQty");
            this.colBonusPointQty.FieldName = "BonusPointQty";
            this.colBonusPointQty.Name = "colBonusPointQty";
            // 
            // colBonusPoint
            // 
            resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
            this.colBonusPoint.FieldName = "BonusPoint";
            this.colBonusPoint.Name = "colBonusPoint";
            // 
            // colWeight
            // 
            resources.ApplyResources(this.colWeight, "colWeight");
            this.colWeight.FieldName = "Weight";
            this.colWeight.Name = "colWeight";
            // 
            // colWeightUOM
            // 
            resources.ApplyResources(this.colWeightUOM, "colWeightUOM");
            this.colWeightUOM.FieldName = "WeightUOM";
            this.colWeightUOM.Name = "colWeightUOM";
            // 
            // colVolume
            // 
            resources.ApplyResources(this.colVolume, "colVolume");
            this.colVolume.FieldName = "Volume";
            this.colVolume.Name = "colVolume";
            // 
            // colVolumeUOM
            // 
            resources.ApplyResources(this.colVolumeUOM, "colVolumeUOM");
            this.colVolumeUOM.FieldName = "VolumeUOM";
            this.colVolumeUOM.Name = "colVolumeUOM";
            // 
            // colBarCode
            // 
            resources.ApplyResources(this.colBarCode, "colBarCode");
            this.colBarCode.FieldName = "BarCode";
            this.colBarCode.Name = "colBarCode";
            // 
            // colRedeemBonusPoint
            // 
            resources.ApplyResources(this.colRedeemBonusPoint, "colRedeemBonusPoint");
            this.colRedeemBonusPoint.FieldName = "RedeemBonusPoint";
            this.colRedeemBonusPoint.Name = "colRedeemBonusPoint";
            // 
            // colNotAllowEditItemCodeUOM
            // 
            resources.ApplyResources(this.colNotAllowEditItemCodeUOM, "colNotAllowEditItemCodeUOM");
            this.colNotAllowEditItemCodeUOM.FieldName = "NotAllowEditItemCodeUOM";
            this.colNotAllowEditItemCodeUOM.Name = "colNotAllowEditItemCodeUOM";
            this.colNotAllowEditItemCodeUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colIsNew
            // 
            resources.ApplyResources(this.colIsNew, "colIsNew");
            this.colIsNew.FieldName = "IsNew";
            this.colIsNew.Name = "colIsNew";
            this.colIsNew.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colHadSuccess
            // 
            resources.ApplyResources(this.colHadSuccess, "colHadSuccess");
            this.colHadSuccess.FieldName = "HadSuccess";
            this.colHadSuccess.Name = "colHadSuccess";
            this.colHadSuccess.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colIsNewDuplicate
            // 
            resources.ApplyResources(this.colIsNewDuplicate, "colIsNewDuplicate");
            this.colIsNewDuplicate.FieldName = "IsNewDuplicate";
            this.colIsNewDuplicate.Name = "colIsNewDuplicate";
            this.colIsNewDuplicate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemLookUpEditItemType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemType, "repositoryItemLookUpEditItemType");
            this.repositoryItemLookUpEditItemType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemType.Buttons"))))});
            this.repositoryItemLookUpEditItemType.Name = "repositoryItemLookUpEditItemType";
            // 
            // repositoryItemLookUpEditItemGroup1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditItemGroup1, "repositoryItemLookUpEditItemGroup1");
            this.repositoryItemLookUpEditItemGroup1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditItemGroup1.Buttons"))))});
            this.repositoryItemLookUpEditItemGroup1.Name = "repositoryItemLookUpEditItemGroup1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
            // 
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.memoedtStatusDesc);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // memoedtStatusDesc
            // 
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.splitterControl1);
            this.panelControl3.Controls.Add(this.panelControl1);
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label5);
            this.panelControl4.Controls.Add(this.sbtnOK);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Import_Stock_Item2.htm";
            this.panelHeader1.Name = "panelHeader1";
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
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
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
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // colIsCalcBonusPoint
            // 
            resources.ApplyResources(this.colIsCalcBonusPoint, "colIsCalcBonusPoint");
            this.colIsCalcBonusPoint.ColumnEdit = this.repositoryItemCheckEdit8;
            this.colIsCalcBonusPoint.FieldName = "IsCalcBonusPoint";
            this.colIsCalcBonusPoint.Name = "colIsCalcBonusPoint";
            // 
            // repositoryItemCheckEdit8
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit8, "repositoryItemCheckEdit8");
            this.repositoryItemCheckEdit8.Name = "repositoryItemCheckEdit8";
            this.repositoryItemCheckEdit8.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit8.ValueChecked = "T";
            this.repositoryItemCheckEdit8.ValueUnchecked = "F";
            // 
            // FormImportStock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportStock";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormImportStock_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormImportStock_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrStockItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStockItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCostingMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditFurtherDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditItemGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit8)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
