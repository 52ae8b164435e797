/*
 * Loads stock item rows from tab-delimited clipboard text into a grid, lets the user review and
 * edit them, and saves them through an ImportStock object. Pasting sends the clipboard text and
 * the option controls' values into ImportStock, which parses the text into ImportStockTable. The
 * grid and the status memo are then bound to that table, and columns are shown or hidden according
 * to which fields the paste contained. Every cell edit is pushed back into the table and
 * revalidated, and OK saves the whole set. The myIsInProcess flag holds off tax type lookup
 * refreshes while a paste or save is running.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.UDF;

using Convert = CYDETOR.Data.Convert;
using LookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Item {
    /// <summary>
    /// InitForm reads this same attribute from forms it launches to pick their window state and
    /// whether to merge menus.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportStock : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Connection settings passed to every data helper, lookup builder, child dialog and
        /// activity log call on this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the parsed ImportStockTable the grid binds to, plus the import options and the
        /// per-field visibility answers that drive column and editor rules.
        /// </summary>
        private ImportStock myImportStock;
        /// <summary>
        /// Sales tax type lookup source for the Taxtype column. RefreshLookupEdit reloads it.
        /// </summary>
        private LookupEditBuilder.TaxTypeLookupEditBuilder myTaxTypeLookupEdit;
        /// <summary>
        /// Purchase tax type lookup source for the PurchaseTaxType column. RefreshLookupEdit
        /// reloads it alongside the sales one.
        /// </summary>
        private LookupEditBuilder.TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit;

        /// <summary>
        /// True while a paste or save is running. RefreshLookupEdit returns at once while it is
        /// set.
        /// </summary>
        private bool myIsInProcess;
        /// <summary>
        /// Choices for the rich text font combo. Index 0 is the default, and the saved setting
        /// stores an index into this order.
        /// </summary>
        private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };
        /// <summary>
        /// Main window title, appended to launched forms' captions or used when merging their
        /// menus, and passed on to their constructors.
        /// </summary>
        private string myMainFormText;
        /// <summary>
        /// Main window's bar manager. When it is null, InitForm skips menu merging and only adds a
        /// window menu.
        /// </summary>
        private DevExpress.XtraBars.BarManager myMainBarManager;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoItemGroup;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoItemType;
        private DevExpress.XtraEditors.CheckEdit chkedtPriceZero;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCostingMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoUOMConversion;
        private DevExpress.XtraGrid.Columns.GridColumn colBackOrderControl;
        private DevExpress.XtraGrid.Columns.GridColumn colBarCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPointQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCost;
        private DevExpress.XtraGrid.Columns.GridColumn colCostingMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
        private DevExpress.XtraGrid.Columns.GridColumn colDutyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colHadSuccess;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colHasPromoter;
        private DevExpress.XtraGrid.Columns.GridColumn colHasSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colImageFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsNew;
        private DevExpress.XtraGrid.Columns.GridColumn colIsNewDuplicate;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxSalePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMinPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMinSalePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMostRecentlyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colNotAllowEditItemCodeUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colRedeemBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colReportUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colStockControl;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxtype;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colVolume;
        private DevExpress.XtraGrid.Columns.GridColumn colVolumeUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.Columns.GridColumn colWeightUOM;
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
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseTaxtype;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseTaxType;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsCalcBonusPoint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;

        /// <summary>
        /// Order matters here: the designer controls must exist before the lookups are built and
        /// the field formats are applied, and the font combo must be filled before the saved font
        /// index is set.
        /// </summary>
        public FormImportStock(DBSetting dbSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;

            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            // Builds the tax type and costing method lookups before any data is bound, so the
            // first pasted rows already show display text.
            SetLookUpEdit();
            InitFormControls();

            // Creates the import object once. Every later paste reuses it, replacing its table.
            myImportStock = ImportStock.Create(myDBSetting);
            myIsInProcess = false;
            // Each font name is added on its own, keeping the combo order equal to myFont so saved
            // indexes map back to the same font.
            foreach (string font in myFont) {
                cbRichTextFont.Properties.Items.AddRange(new object[] { font });
            }
            cbRichTextFont.SelectedIndex = 0;

            // Restores the options chosen when the form was last used. Without a saved file both
            // auto-create boxes start checked, with the first font at size 8.
            ImportStockSetting savedSetting = (ImportStockSetting)PersistenceUtil.LoadUserSetting("ImportStock.setting");
            if (savedSetting != null) {
                chkedtAutoItemGroup.Checked = savedSetting.AutoCreateItemGroup;
                chkedtAutoItemType.Checked = savedSetting.AutoCreateItemType;
                cbRichTextFont.SelectedIndex = savedSetting.RichTextFont;
                spinedtRichTextSize.Value = savedSetting.RichTextSize;
            }
            else {
                chkedtAutoItemGroup.Checked = true;
                chkedtAutoItemType.Checked = true;
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }

            this.Icon = Application.Icon;

            // Adds the item UDF columns, then one column per item UOM UDF, each bound to a field
            // name derived from the UDF's own name.
            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gvStockItem, "Item");
            foreach (UDFColumn udf in udfUtil.GetUDF("ItemUOM")) {
                // Drops the first four characters and prefixes UDF_UOM_. For example, a UDF named
                // UDF_Color becomes the field UDF_UOM_Color. Names shorter than four characters
                // make Substring throw.
                string udfUOMFieldName = "UDF_UOM_" + udf.FieldName.Substring(4, udf.FieldName.Length - 4);
                GridColumn editableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                editableColumn.Caption = udf.Caption;
                editableColumn.Name = "col" + udfUOMFieldName;
                editableColumn.FieldName = udfUOMFieldName;
                editableColumn.VisibleIndex = 70;
                // Boolean UDFs share the same check editor as StockControl, so they store the T/F
                // strings that editor uses.
                if (udf.Type == UDFType.Boolean) {
                    editableColumn.ColumnEdit = repositoryItemCheckEdit1;
                }

                // Skips any derived field that already has a column, so a name clash with an item
                // UDF column does not add a second column.
                if (gvStockItem.Columns.ColumnByFieldName(editableColumn.FieldName) == null) {
                    gvStockItem.Columns.Add(editableColumn);
                }
            }

            // OK stays disabled until a paste has parsed successfully.
            sbtnOK.Enabled = false;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Import_Stock_Item2.htm");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.OpenedImportStockItem, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Builds the repository lookups that turn stored values into display text: two tax type
        /// lists, split into sales and purchase, and a fixed costing method list.
        /// </summary>
        private void SetLookUpEdit() {
            myTaxTypeLookupEdit = new LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Sales);
            myTaxTypeLookupEdit.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myPurchaseTaxTypeLookupEdit = new LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myPurchaseTaxTypeLookupEdit.BuildLookupEdit(repositoryItemLookUpEditPurchaseTaxType, myDBSetting);

            // The grid stores the integer Value (0 to 4) and shows the CostingMethod text. For
            // example, a row holding 1 displays Weighted Average.
            DataTable costingMethodDt = new DataTable();
            costingMethodDt.Columns.Add("CostingMethod", typeof(string));
            costingMethodDt.Columns.Add("Value", typeof(int));
            DataRow dr = costingMethodDt.NewRow();
            dr.BeginEdit();
            dr["CostingMethod"] = "Fixed Cost";
            dr["Value"] = 0;
            dr.EndEdit();
            costingMethodDt.Rows.Add(dr);

            dr = costingMethodDt.NewRow();
            dr.BeginEdit();
            dr["CostingMethod"] = "Weighted Average";
            dr["Value"] = 1;
            dr.EndEdit();
            costingMethodDt.Rows.Add(dr);

            dr = costingMethodDt.NewRow();
            dr.BeginEdit();
            dr["CostingMethod"] = "FIFO";
            dr["Value"] = 2;
            dr.EndEdit();
            costingMethodDt.Rows.Add(dr);

            dr = costingMethodDt.NewRow();
            dr.BeginEdit();
            dr["CostingMethod"] = "LIFO";
            dr["Value"] = 3;
            dr.EndEdit();
            costingMethodDt.Rows.Add(dr);

            dr = costingMethodDt.NewRow();
            dr.BeginEdit();
            dr["CostingMethod"] = "Most Recently";
            dr["Value"] = 4;
            dr.EndEdit();
            costingMethodDt.Rows.Add(dr);

            // Only the name column is shown in the drop-down, while the Value column is what the
            // editor writes back into the row.
            repositoryItemLookUpEditCostingMethod.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CostingMethod", "Costing Method", 150));
            repositoryItemLookUpEditCostingMethod.DisplayMember = "CostingMethod";
            repositoryItemLookUpEditCostingMethod.ValueMember = "Value";
            repositoryItemLookUpEditCostingMethod.DataSource = costingMethodDt;
        }

        /// <summary>
        /// Runs a paste. After a successful parse it adjusts column visibility and enables OK, and
        /// the grid is left as it was when parsing fails.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e) {
            myIsInProcess = true;
            Cursor crs = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try {
                // ProcessClipboard clears myIsInProcess in its own finally, so a lookup refresh
                // has already run there before this method's finally refreshes again.
                if (ProcessClipboard()) {
                    ColumnVisible();
                    sbtnOK.Enabled = true;
                }
            }
            finally {
                System.Windows.Forms.Cursor.Current = crs;
                myIsInProcess = false;
                RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Returns true only when the clipboard held text and ImportStock parsed it. Every failure
        /// path shows its message here and returns false.
        /// </summary>
        private bool ProcessClipboard() {
            myIsInProcess = true;
            Cursor crs = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try {
                // The encoding control reads the clipboard, so its selected encoding decides how
                // the text is decoded.
                string sClipboardTxt = ucClipboardDataEncoding.GetClipboardText();
                if (sClipboardTxt.Length > 0) {
                    // The options must be copied into ImportStock before parsing, because the
                    // parse is the step that reads them.
                    myImportStock.AutoCreateItemGroup = chkedtAutoItemGroup.Checked;
                    myImportStock.AutoCreateItemType = chkedtAutoItemType.Checked;
                    myImportStock.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportStock.RichTextSize = (int)spinedtRichTextSize.Value;
                    if (myImportStock.ImportFromTabDelimitedText(sClipboardTxt)) {
                        // Rebinds the grid to the table built by this paste. The memo binding is
                        // cleared first, because adding a second EditValue binding to the same
                        // control would throw.
                        gridctrStockItem.DataSource = myImportStock.ImportStockTable;
                        memoedtStatusDesc.DataBindings.Clear();
                        // Binding through the table's currency manager makes the memo follow the
                        // focused row and show that row's StatusDesc.
                        memoedtStatusDesc.DataBindings.Add(new Binding("EditValue", myImportStock.ImportStockTable, "StatusDesc"));
                        return true;
                    }
                    else {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidItemCode));
                        return false;
                    }
                }
                else {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                    return false;
                }
            }
            catch (System.Runtime.InteropServices.ExternalException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
                return false;
            }
            finally {
                System.Windows.Forms.Cursor.Current = crs;
                myIsInProcess = false;
                RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Saves the grid rows. When the price-to-zero option is ticked the user must confirm
        /// first, and declining returns before anything changes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e) {
            if (chkedtPriceZero.Checked) {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.ConfirmMessage_SetStandardSellingPriceToZero)))
                    return;
            }

            myIsInProcess = true;
            Cursor crs = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try {
                // Commits any cell still being edited into the table, so SaveDataSet sees the last
                // typed value.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvStockItem);
                myImportStock.IsSetPriceToZero = chkedtPriceZero.Checked;
                if (myImportStock.SaveDataSet()) {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    // When the table is empty after a save there is nothing left to import, so OK
                    // is disabled until the next paste.
                    if (myImportStock.ImportStockTable.Rows.Count == 0) {
                        sbtnOK.Enabled = false;
                    }
                }

                // The import activity is logged whenever SaveDataSet returns without throwing,
                // whether it returned true or false.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.ImportedStockItem, CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            catch (System.Data.DBConcurrencyException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_RecordWasModified_ReopenWindows));
            }
            catch (CYDETOR.Data.DataAccessException ex2) {
                AppMessage.ShowErrorMessage(this, ex2.Message);
            }
            finally {
                System.Windows.Forms.Cursor.Current = crs;
                myIsInProcess = false;
                RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Colours only the Status cell: green, yellow or red when the text equals the localized
        /// New, Update or Error code, and white otherwise. The text colour is derived from the back
        /// colour so it stays readable.
        /// </summary>
        private void gvStockItem_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            if (e.Column.FieldName == "Status") {
                GridView view = sender as GridView;
                object objStatus = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color color = Color.White;
                if (objStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_New)) {
                    color = Color.Green;
                }
                else if (objStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_Update)) {
                    color = Color.Yellow;
                }
                else if (objStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) {
                    color = Color.Red;
                }

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Decides per focused cell whether its editor may open. Leaving e.Cancel untouched keeps
        /// the grid's own decision.
        /// </summary>
        private void gvStockItem_ShowingEditor(object sender, CancelEventArgs e) {
            GridView gView = sender as GridView;

            // For the key fields ItemCode and UOM, a row that has not been saved yet and is
            // flagged IsNewDuplicate stays editable. Otherwise a saved row, a row marked
            // NotAllowEditItemCodeUOM or a new row is locked.
            if (gView.FocusedColumn == colItemCode || gView.FocusedColumn == colUOM) {
                if (!Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colHadSuccess)) &&
                    Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNewDuplicate))) {
                    // line 1，UOM = A（is new), line 2， ItemCode= A， UOM = B（system has same item code and uom), Enable
                    e.Cancel = false;
                }
                else if (Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colHadSuccess)) ||
                         Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colNotAllowEditItemCodeUOM)) ||
                         Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colUOM) {
                // For the remaining field columns the pattern is the same: when the pasted data
                // did not include that field and the row is not new, the cell is locked.
                if (!myImportStock.CheckFieldVisible("UOM") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colBaseUOM) {
                if (!myImportStock.CheckFieldVisible("BASEUOM") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colSalesUOM) {
                if (!myImportStock.CheckFieldVisible("SALESUOM") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colPurchaseUOM) {
                if (!myImportStock.CheckFieldVisible("PURCHASEUOM") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colReportUOM) {
                if (!myImportStock.CheckFieldVisible("REPORTUOM") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colItemGroup) {
                if (!myImportStock.CheckFieldVisible("ITEMGROUP") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colItemType) {
                if (!myImportStock.CheckFieldVisible("ITEMTYPE") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colDutyRate) {
                if (!myImportStock.CheckFieldVisible("DUTYRATE") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colRate) {
                // Rate differs from the other fields. It is locked only when the field was not
                // pasted, IsNew holds a value and the row is not an IsNewDuplicate row.
                if (!myImportStock.CheckFieldVisible("RATE") &&
                    gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew) != DBNull.Value &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNewDuplicate))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colCostingMethod) {
                if (!myImportStock.CheckFieldVisible("COSTINGMETHOD") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colStockControl) {
                if (!myImportStock.CheckFieldVisible("STOCKCONTROL") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colHasSerialNo) {
                if (!myImportStock.CheckFieldVisible("HASSERIALNO") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colHasBatchNo) {
                if (!myImportStock.CheckFieldVisible("HASBATCHNO") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colIsActive) {
                if (!myImportStock.CheckFieldVisible("ISACTIVE") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
            else if (gView.FocusedColumn == colIsCalcBonusPoint) {
                if (!myImportStock.CheckFieldVisible("ISCALCBONUSPOINT") &&
                    !Convert.ToBoolean(gView.GetRowCellValue(gView.FocusedRowHandle, colIsNew))) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Shows only the optional columns whose fields occurred in the last paste. Columns not
        /// named here keep their designer visibility.
        /// </summary>
        private void ColumnVisible() {

            SetColumnVisible(myImportStock.CheckFieldVisible("ASSEMBLYCOST"), colAssemblyCost);
            SetColumnVisible(myImportStock.CheckFieldVisible("BARCODE"), colBarCode);
            SetColumnVisible(myImportStock.CheckFieldVisible("BONUSPOINT"), colBonusPoint);
            SetColumnVisible(myImportStock.CheckFieldVisible("BONUSPOINTQTY"), colBonusPointQty);
            SetColumnVisible(myImportStock.CheckFieldVisible("COST"), colCost);
            SetColumnVisible(myImportStock.CheckFieldVisible("DESC2"), colDesc2);
            SetColumnVisible(myImportStock.CheckFieldVisible("DISCONTINUED"), colDiscontinued);
            SetColumnVisible(myImportStock.CheckFieldVisible("HASPROMOTER"), colHasPromoter);
            SetColumnVisible(myImportStock.CheckFieldVisible("AUTOUOMCONVERSION"), colAutoUOMConversion);
            // DutyRate visibility is changed only when the paste has no new items. Otherwise the
            // column keeps its current state.
            if (!myImportStock.HasNewItem)
                SetColumnVisible(myImportStock.CheckFieldVisible("DUTYRATE"), colDutyRate);
            SetColumnVisible(myImportStock.CheckFieldVisible("FOCLEVEL"), colFOCLevel);
            SetColumnVisible(myImportStock.CheckFieldVisible("FOCQTY"), colFOCQty);
            SetColumnVisible(myImportStock.CheckFieldVisible("HASSERIALNO"), colHasSerialNo);
            SetColumnVisible(myImportStock.CheckFieldVisible("IMAGEFILENAME"), colImageFileName);
            SetColumnVisible(myImportStock.CheckFieldVisible("ITEMTYPE"), colItemType);
            SetColumnVisible(myImportStock.CheckFieldVisible("TAXTYPE"), colTaxtype);
            SetColumnVisible(myImportStock.CheckFieldVisible("PURCHASETAXTYPE"), colPurchaseTaxtype);
            SetColumnVisible(myImportStock.CheckFieldVisible("LEADTIME"), colLeadTime);
            SetColumnVisible(myImportStock.CheckFieldVisible("MAXPURCHASEPRICE"), colMaxPurchasePrice);
            SetColumnVisible(myImportStock.CheckFieldVisible("MAXQTY"), colMaxQty);
            SetColumnVisible(myImportStock.CheckFieldVisible("MAXSALEPRICE"), colMaxSalePrice);
            SetColumnVisible(myImportStock.CheckFieldVisible("MINPURCHASEPRICE"), colMinPurchasePrice);
            SetColumnVisible(myImportStock.CheckFieldVisible("MINQTY"), colMinQty);
            SetColumnVisible(myImportStock.CheckFieldVisible("MINSALEPRICE"), colMinSalePrice);
            SetColumnVisible(myImportStock.CheckFieldVisible("MOSTRECENTLYCOST"), colMostRecentlyCost);
            SetColumnVisible(myImportStock.CheckFieldVisible("NORMALLEVEL"), colNormalLevel);
            SetColumnVisible(myImportStock.CheckFieldVisible("PRICE"), colPrice);
            SetColumnVisible(myImportStock.CheckFieldVisible("PRICE2"), colPrice2);
            SetColumnVisible(myImportStock.CheckFieldVisible("REOLEVEL"), colReOLevel);
            SetColumnVisible(myImportStock.CheckFieldVisible("REOQTY"), colReOQty);
            SetColumnVisible(myImportStock.CheckFieldVisible("SHELF"), colShelf);
            SetColumnVisible(myImportStock.CheckFieldVisible("VOLUME"), colVolume);
            SetColumnVisible(myImportStock.CheckFieldVisible("VOLUMEUOM"), colVolumeUOM);
            SetColumnVisible(myImportStock.CheckFieldVisible("WEIGHT"), colWeight);
            SetColumnVisible(myImportStock.CheckFieldVisible("WEIGHTUOM"), colWeightUOM);
            SetColumnVisible(myImportStock.CheckFieldVisible("NOTE"), colNote);
            SetColumnVisible(myImportStock.CheckFieldVisible("FURTHERDESCRIPTION"), colFurtherDescription);
            SetColumnVisible(myImportStock.CheckFieldVisible("REDEEMBONUSPOINT"), colRedeemBonusPoint);
        }

        /// <summary>
        /// A hidden column is also removed from the customization form, so the user cannot drag
        /// back a field the paste did not supply.
        /// </summary>
        private static void SetColumnVisible(bool columnVisible, DevExpress.XtraGrid.Columns.GridColumn gridColumn) {
            if (columnVisible) {
                gridColumn.Visible = true;
                gridColumn.OptionsColumn.ShowInCustomizationForm = true;
            }
            else {
                gridColumn.Visible = false;
                gridColumn.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Registers each numeric grid field under a category name (Quantity, Cost, Price, Weight,
        /// Volume, Integer, Percent), then lets InitControls apply them to this form's controls.
        /// Fields added after InitControls is called are not picked up by that call.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil ctrlUtil = new FormControlUtil(myDBSetting);

            // List Edit that contain special kind of Field behavior
            ctrlUtil.AddField("Rate", "Quantity");
            ctrlUtil.AddField("Qty", "Quantity");
            ctrlUtil.AddField("Cost", "Cost");
            ctrlUtil.AddField("AssemblyCost", "Cost");
            ctrlUtil.AddField("Price", "Price");
            ctrlUtil.AddField("Price2", "Price");
            ctrlUtil.AddField("RealCost", "Cost");
            ctrlUtil.AddField("BalQty", "Quantity");
            ctrlUtil.AddField("MinQty", "Quantity");
            ctrlUtil.AddField("MaxQty", "Quantity");
            ctrlUtil.AddField("NormalLevel", "Quantity");
            ctrlUtil.AddField("ReOLevel", "Quantity");
            ctrlUtil.AddField("ReOQty", "Quantity");
            ctrlUtil.AddField("Weight", "Weight");
            ctrlUtil.AddField("Volume", "Volume");
            ctrlUtil.AddField("FOCLevel", "Quantity");
            ctrlUtil.AddField("FOCQty", "Quantity");
            ctrlUtil.AddField("BonusPointQty", "Quantity");
            ctrlUtil.AddField("BonusPoint", "Integer");
            ctrlUtil.AddField("DutyRate", "Percent");
            ctrlUtil.AddField("MinSalePrice", "Price");
            ctrlUtil.AddField("MaxSalePrice", "Price");
            ctrlUtil.AddField("MinPurchasePrice", "Price");
            ctrlUtil.AddField("MaxPurchasePrice", "Price");
            ctrlUtil.AddField("RedeemBonusPoint", "Integer");
            
            ctrlUtil.InitControls(this);
        }

        /// <summary>
        /// Reloads both tax type lookups so codes added elsewhere can be chosen. It is skipped
        /// while a paste or save is running, and a data access failure is shown instead of thrown.
        /// </summary>
        private void RefreshLookupEdit() {
            if (myIsInProcess) return;
            try {
                myTaxTypeLookupEdit.Refresh(repositoryItemLookUpEditTaxType);
                myPurchaseTaxTypeLookupEdit.Refresh(repositoryItemLookUpEditPurchaseTaxType);
            }
            catch (CYDETOR.Data.DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Refreshes each time the form regains focus, which picks up tax types edited in another
        /// window.
        /// </summary>
        private void FormImportStock_Activated(object sender, EventArgs e) {
            RefreshLookupEdit();
        }

        /// <summary>
        /// Selects every row (the view allows multi-select) and moves focus to the grid so the
        /// selection is visible and usable, for example by the range set dialog.
        /// </summary>
        private void sbtnSelectAll_Click(object sender, EventArgs e) {
            gvStockItem.SelectAll();
            gridctrStockItem.Focus();
        }

        /// <summary>
        /// Opens the rich text editor on the focused row's Note field. UpdateCurrentRow first
        /// commits pending edits so the editor starts from current values.
        /// </summary>
        private void repositoryItemButtonEditNote_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            gridctrStockItem.MainView.UpdateCurrentRow();
            // Converts the view row handle into the table row index, because sorting or filtering
            // the grid makes the two differ.
            int dataSourceRowIndex = this.gvStockItem.GetDataSourceRowIndex(this.gvStockItem.FocusedRowHandle);

            using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myImportStock.ImportStockTable, dataSourceRowIndex, "Note", "Note", true)) {
                formRichTextEditor.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same flow as the Note button, editing the FurtherDescription field of the focused row in
        /// ImportStockTable.
        /// </summary>
        private void repositoryItemButtonEditFurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            gridctrStockItem.MainView.UpdateCurrentRow();
            int dataSourceRowIndex = this.gvStockItem.GetDataSourceRowIndex(this.gvStockItem.FocusedRowHandle);

            using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myImportStock.ImportStockTable, dataSourceRowIndex, "FurtherDescription", "FurtherDescription", true)) {
                formRichTextEditor.ShowDialog(this);
            }
        }

        /// <summary>
        /// The range set dialog gets the view and the import object so it can apply values across
        /// grid rows.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, EventArgs e) {
            using (FormRangeSet formRangeSet = new FormRangeSet(this.gvStockItem, myImportStock, myDBSetting)) {
                formRangeSet.ShowDialog(this);
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation only when the grid still has rows. A positive answer cancels the
        /// close and keeps the form open, while declining lets it close. An empty grid closes
        /// without asking.
        /// </summary>
        private void FormImportStock_Closing(object sender, CancelEventArgs e) {
            if (gvStockItem.RowCount > 0) {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ImportExportStringId.ConfirmMessage_SomeItemInGridNotSame))) {
                    e.Cancel = true;
                }
                else {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Each edit is committed to the table, and then the whole data set is revalidated, so
        /// status and flags for every row can change after a single edit.
        /// </summary>
        private void gvStockItem_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvStockItem);
            myImportStock.ValidateDataSet();
        }

        /// <summary>
        /// Callback passed to ThreadForm that prepares a launched form. It starts from Maximized.
        /// When a main bar manager exists and the form has SingleInstanceThreadForm or implements
        /// IAppForm, the attribute (when present) supplies window state and menu merging, and an
        /// interface-only form merges while staying maximized. Every other form gets a window menu
        /// and the main title appended to its caption.
        /// </summary>
        private void InitForm(System.Windows.Forms.Form form) {
            System.Windows.Forms.FormWindowState formState = System.Windows.Forms.FormWindowState.Maximized;
            if (this.myMainBarManager != null) {
                Type type = form.GetType();
                object[] attributes = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                // The interface is matched by name, so any interface called IAppForm counts,
                // whatever namespace it is in.
                if (attributes.Length > 0 || type.GetInterface("IAppForm") != null) {
                    bool mergeMainMenu = true;
                    if (attributes.Length > 0) {
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute)attributes[0];
                        formState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }

                    if (mergeMainMenu) {
                        CYDETOR.TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text += " - " + myMainFormText;
                }
            }
            else {
                XtraBarUtil.AddWindowMenu(form);
                form.Text += " - " + myMainFormText;
            }

            form.WindowState = formState;
        }

        /// <summary>
        /// Starts the named form through ThreadForm with a constructor signature of (DBSetting,
        /// string, BarManager), the same shape as this form's constructor, and passes InitForm to
        /// prepare it.
        /// </summary>
        private void LaunchAppForm(string className) {
            (new ThreadForm(className,
                        new System.Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
                        new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager },
                        InitForm))
                .Show();
        }

        /// <summary>
        /// Switches to the FormImportStock in the ImportFromExcel namespace. Close goes through the
        /// Closing prompt, and LaunchAppForm runs whether or not that close was cancelled.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item.FormImportStock).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. Every check editor here stores the strings T and F rather than
        /// booleans and shows a null as unchecked. Discontinued shares the HasBatchNo check editor.
        /// The rich text size spinner accepts whole numbers from 6 to 100. The grid, paste, OK,
        /// cancel, note, further description, range set, activation and closing handlers are all
        /// attached in this method, so removing a line here also disconnects its handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportStock));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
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

        #endregion
    }
}
