/*
 * Lets a user search stock items by keyword and Yes/No filters, shows the matches in a grid with a
 * "Tick" check column, and hands the chosen item codes and the requested action back to the code
 * that opened the dialog. The constructor sets the form up in a fixed order: controls, saved
 * settings, grid extras, mode-specific buttons, module and access-right listeners, and then the
 * OnFormInitialize script. A search either takes a table supplied by the OnInquiry script or runs
 * ItemSearch, whose ItemTable then becomes the grid source. GeneralSearch, SelectOneSearch and
 * GetCheckedItemcode turn ticked or focused rows into myItemCode, myItemCodeList and myResultList,
 * which callers read through the properties once the dialog closes with OK. When Keep Search
 * Result is on, SaveTicked and ReTicked carry ticks across a new search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.Stock.Item {
    /// <summary>
    /// Modal search dialog. A caller constructs it with a search mode and optional UOM type, sets
    /// BomItemOnly or IsDiscontinuedItem before showing it, and after an OK result reads ItemCode,
    /// ItemCodeList, ResultList and ActionType.
    /// </summary>
    public class FormItemSearch : XtraForm {
        /// <summary>
        /// Connection settings handed to every helper, script object and subform created here.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Item codes captured by SaveTicked and read back by ReTicked; each SaveTicked call
        /// replaces the list, and it stays null until the first call.
        /// </summary>
        private List<string> myItemCodeTicked;
        /// <summary>
        /// Codes of the ticked rows, rebuilt by GeneralSearch and GetCheckedItemcode; null until
        /// one of them runs.
        /// </summary>
        private string[] myItemCodeList;
        /// <summary>
        /// First ticked code, or the focused row's code in single-select mode.
        /// </summary>
        private string myItemCode;
        private ItemSearch myItemSearch;
        private bool myBomItemOnly;
        /// <summary>
        /// Row wrappers for the ticked rows; only GeneralSearch fills this, so it stays null after
        /// the Edit, View, Delete or EasyEdit paths.
        /// </summary>
        private StockItemListElement[] myResultList;
        /// <summary>
        /// Which bottom button the user chose (Edit, View, Delete or EasyEdit). It is set before
        /// ValidateSelection runs, because that method reads it to decide whether a single item
        /// needs a delete confirmation.
        /// </summary>
        private ActionType myEntryActionType;
        /// <summary>
        /// Script object created for "ItemSearch"; its OnFormInitialize, OnInquiry, OnFormLoadData
        /// and OnFormClosed methods are invoked by name at the matching points of the form's life.
        /// </summary>
        internal ScriptObject myScriptObject;
        /// <summary>
        /// Search mode fixed at construction. It decides which buttons are shown, whether the grid
        /// allows multi-select, what Space and Enter do, and what OK does.
        /// </summary>
        private Action mySearchAction;
        /// <summary>
        /// UOM type forwarded to every search call. SalesUOM and PurchaseUOM also change the
        /// balance-quantity header when advanced multi-UOM is enabled.
        /// </summary>
        private ItemSearchUOMType myItemSearchUOMType;
        private UserAuthentication myUserAuthentication;
        private ModuleControl myModuleControl;
        /// <summary>
        /// Stays false until the last line of the constructor, so SetGoogleLikeSearch ignores the
        /// CheckedChanged events raised while InitializeComponent and FormSettings.Load set the
        /// check boxes.
        /// </summary>
        private bool myIsConstructorLoaded;
        /// <summary>
        /// Forwarded to every search call and to the advanced search form.
        /// </summary>
        private bool myIsDiscontinuedItem;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkBarCode;
        private DevExpress.XtraEditors.CheckEdit chkCustItemCode;
        private DevExpress.XtraEditors.CheckEdit chkDesc;
        private DevExpress.XtraEditors.CheckEdit chkDesc2;
        private DevExpress.XtraEditors.CheckEdit chkFurtherDescription;
        private DevExpress.XtraEditors.CheckEdit chkGoogleLikeSearch;
        private DevExpress.XtraEditors.CheckEdit chkItemCode;
        private DevExpress.XtraEditors.CheckEdit chkItemGrp;
        private DevExpress.XtraEditors.CheckEdit chkItemType;
        private DevExpress.XtraEditors.CheckEdit chkNote;
        private DevExpress.XtraEditors.CheckEdit chkSubCode;
        private DevExpress.XtraEditors.CheckEdit chkUDF;
        private DevExpress.XtraEditors.ComboBoxEdit cbBOM;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasBatchNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasSerialNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbIsActive;
        private DevExpress.XtraEditors.ComboBoxEdit cbMatchingMethod;
        private DevExpress.XtraEditors.ComboBoxEdit cbStockControl;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBarCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCost;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colHasSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsBOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxSalePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMinPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMinSalePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colRealCost;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraGrid.Columns.GridColumn colStockControl;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colVolume;
        private DevExpress.XtraGrid.Columns.GridColumn colVolumeUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.Columns.GridColumn colWeightUOM;
        private DevExpress.XtraGrid.GridControl gctrItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblBatchNo;
        private System.Windows.Forms.Label lblBOM;
        private System.Windows.Forms.Label lblMatchingMethod;
        private System.Windows.Forms.Label lblSerialNo;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.PanelControl pnCancel;
        private DevExpress.XtraEditors.PanelControl pnEditView;
        private DevExpress.XtraEditors.PanelControl pnMid;
        private DevExpress.XtraEditors.PanelControl pnOK;
        private DevExpress.XtraEditors.PanelControl pnTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.TextEdit txtKeyword;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnEasyItem;

        #region Properties
        /// <summary>
        /// Set by SelectOneSearch, GeneralSearch or GetCheckedItemcode. It keeps its earlier value
        /// when no row is ticked, because those methods only assign it for the first ticked row.
        /// </summary>
        public string ItemCode {
            get { return myItemCode; }
        }

        /// <summary>
        /// Ticked codes after an Edit, View, Delete, EasyEdit or general OK; null if none of those
        /// paths ran.
        /// </summary>
        public string[] ItemCodeList {
            get { return myItemCodeList; }
        }

        /// <summary>
        /// Filled only by the GeneralSearch path of the OK button.
        /// </summary>
        public StockItemListElement[] ResultList {
            get { return myResultList; }
        }

        /// <summary>
        /// Action chosen with the bottom buttons; callers read it to decide what to do with
        /// ItemCodeList.
        /// </summary>
        public ActionType ActionType {
            get { return myEntryActionType; }
        }

        /// <summary>
        /// Search logic whose ItemTable backs the grid. Replacing it does not rebind the grid,
        /// which keeps showing the old table until the next search sets DataSource again.
        /// </summary>
        public ItemSearch FormLogic {
            get { return myItemSearch; }
            set { myItemSearch = value; }
        }

        /// <summary>
        /// Must be set before the form loads. The Load handler then locks the BOM combo at index 2,
        /// and the keyword search forces the BOM filter to "Yes" whatever the combo shows.
        /// </summary>
        public bool BomItemOnly {
            get { return myBomItemOnly; }
            set { myBomItemOnly = value; }
        }

        public bool IsDiscontinuedItem {
            get { return this.myIsDiscontinuedItem; }
            set { this.myIsDiscontinuedItem = value; }
        }
        #endregion

        /// <summary>
        /// Uses the base UOM when the caller does not ask for a sales or purchase UOM.
        /// </summary>
        public FormItemSearch(DBSetting dbSetting, Action aAction)
            : this(dbSetting, aAction, ItemSearchUOMType.BaseUOM) {
        }

        /// <summary>
        /// Order matters here. Controls must exist before settings are loaded, the grid is
        /// force-initialized before UDF columns and layout customization touch its columns, and the
        /// OnFormInitialize script runs last so it sees the finished layout.
        /// </summary>
        public FormItemSearch(DBSetting dbSetting, Action aAction, ItemSearchUOMType aItemSearchUOMType) {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.mySearchAction = aAction;
            this.myItemSearchUOMType = aItemSearchUOMType;
            // Kept for the access checks in the Edit, View, Delete and EasyEdit handlers.
            myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);

            // Lets a right click select the row under the mouse before any context action.
            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gridView1);

            InitFormControls();

            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "ItemSearch");
            this.myItemSearch = ItemSearch.Create(this.myDBSetting);
            // Ties the result-keeping control to the grid and to the "Tick" field, which every
            // selection path reads.
            this.ucSearchResult1.Initialize(this.gridView1, colTick.FieldName);
            // Restores check boxes, combos and keyword from the same file FormClosed writes; the
            // CheckedChanged events this raises are ignored because myIsConstructorLoaded is still
            // false.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormItemSearch.setting", this, false);

            // Builds the grid's columns now, so the UDF setup and group summary below find them.
            this.gctrItem.ForceInitialize();

            new UDFUtil(this.myDBSetting).SetupGrid(this.gridView1, "Item", false);
            // Each group header shows the number of item codes it holds.
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "ItemCode", null, "Count = {0}");
            // Only for sales or purchase UOM with advanced multi-UOM enabled: the balance header
            // gets a caption naming the UOM, and the header row becomes 40 pixels tall with
            // wrapping turned off for every column.
            if ((this.myItemSearchUOMType == ItemSearchUOMType.SalesUOM) ||
                (this.myItemSearchUOMType == ItemSearchUOMType.PurchaseUOM))
            {
                if (this.myModuleControl.ModuleController.AdvancedMultiUOM.Enable)
                {
                    this.colBalQty.Caption = "Bal Qty of the UOM";

                    this.gridView1.ColumnPanelRowHeight = 40;
                    foreach (GridColumn column in this.gridView1.Columns)
                    {
                        column.AppearanceHeader.Options.UseTextOptions = true;
                        column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                    }
                }
            }
            // MultiSelectSearch hides OK and keeps Edit/View/Delete plus EasyItem; SelectOneSearch
            // hides Edit/View/Delete and allows one selected row; every other mode hides
            // Edit/View/Delete and keeps OK with multi-select.
            if (this.mySearchAction == Action.MultiSelectSearch) {
                this.sbtnEasyItem.Visible = true;
                this.pnOK.Visible = false;
                this.gridView1.OptionsSelection.MultiSelect = true;
                this.ucSearchResult1.ShowButtons = true;
            } else if (this.mySearchAction == Action.SelectOneSearch) {
                this.sbtnEasyItem.Visible = false;
                this.pnEditView.Visible = false;
                this.gridView1.OptionsSelection.MultiSelect = false;
                this.ucSearchResult1.ShowButtons = false;
            } else {
                this.sbtnEasyItem.Visible = false;
                this.pnEditView.Visible = false;
                this.gridView1.OptionsSelection.MultiSelect = true;
                this.ucSearchResult1.ShowButtons = true;
            }

            // ReloadAllColumns is handed over as an EventHandler callback along with the grid and
            // the form name.
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridView1, this.ReloadAllColumns);

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // Applies the current module state at once, then registers for later module changes,
            // which arrive through InvokeModuleFeature.
            this.SetModuleFeature();
            this.myModuleControl.ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
            this.InitAccessRight();

            // Runs the OnFormInitialize script once the grid, buttons and listeners are in place.
            this.FormInitialize();

            // From here on, toggling the Google-like box updates the other check boxes.
            myIsConstructorLoaded = true;
        }

        /// <summary>
        /// Assigns each numeric grid field a category (Quantity, Price, Cost, Weight or Volume),
        /// and InitControls then applies those categories to the form's controls.
        /// </summary>
        private void InitFormControls() {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Price", "Price");
            formControlUtil.AddField("Price2", "Price");
            formControlUtil.AddField("Cost", "Cost");
            formControlUtil.AddField("RealCost", "Cost");
            formControlUtil.AddField("MinQty", "Quantity");
            formControlUtil.AddField("MaxQty", "Quantity");
            formControlUtil.AddField("NormalLevel", "Quantity");
            formControlUtil.AddField("ReOLevel", "Quantity");
            formControlUtil.AddField("ReOQty", "Quantity");
            formControlUtil.AddField("Weight", "Weight");
            formControlUtil.AddField("Volume", "Volume");
            formControlUtil.AddField("MinSalePrice", "Price");
            formControlUtil.AddField("MaxSalePrice", "Price");
            formControlUtil.AddField("MinPurchasePrice", "Price");
            formControlUtil.AddField("MaxPurchasePrice", "Price");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Registers for access-right changes and applies the current rights straight away, so the
        /// cost columns are correct before the first change arrives.
        /// </summary>
        private void InitAccessRight() {
            UserAuthentication myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting);
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.AccessRightListener), this);
            this.ControlByAccessRight();
        }

        /// <summary>
        /// BeginInvoke queues ControlByAccessRight on the form's UI thread, so the column changes
        /// happen there whatever thread raised the notification.
        /// </summary>
        private void AccessRightListener() {
            this.BeginInvoke(new MethodInvoker(this.ControlByAccessRight));
        }

        /// <summary>
        /// Cost and purchase-price columns are allowed when the user has SYS_BHV_VIEW_COST, when
        /// the express edition is present, or when POS is enabled without Stock. For example, with
        /// no such right but POS on and Stock off, cost is true. When cost is false the three
        /// columns are hidden; when it is true they are only offered in the column chooser again,
        /// not made visible.
        /// </summary>
        private void ControlByAccessRight() {
            bool cost = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                        CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has ||
                        (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POS.Enable &&
                        !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Stock.Enable);
            if (!cost) {
                this.colCost.Visible = false;
                this.colMinPurchasePrice.Visible = false;
                this.colMaxPurchasePrice.Visible = false;
            }
            this.colCost.OptionsColumn.ShowInCustomizationForm = cost;
            this.colMinPurchasePrice.OptionsColumn.ShowInCustomizationForm = cost;
            this.colMaxPurchasePrice.OptionsColumn.ShowInCustomizationForm = cost;
        }

        /// <summary>
        /// Validates the ticked rows for the GeneralSearch OK path and fills myItemCodeList,
        /// myResultList and myItemCode. It returns false with a message when the table is empty or
        /// nothing is ticked.
        /// </summary>
        private bool GeneralSearch() {
            if (myItemSearch.ItemTable.Rows.Count == 0) {
                AppMessage.ShowMessage(Localizer.GetString(ItemStringId.ShowMessage_RecordNotSelected));
                return false;
            }

            // Marks every row unchanged, then selects the rows whose Tick is true.
            myItemSearch.ItemTable.AcceptChanges();
            // With rows A and B ticked, myItemCodeList becomes {A, B}, myResultList wraps the same
            // two rows, and myItemCode is A.
            DataRow[] resultRows = myItemSearch.ItemTable.Select("Tick = true");
            myItemCodeList = new string[resultRows.Length];
            myResultList = new StockItemListElement[resultRows.Length];
            for (int i = 0; i < resultRows.Length; i++) {
                myItemCodeList[i] = resultRows[i]["ItemCode"].ToString();
                myResultList[i] = new StockItemListElement(resultRows[i]);
                if (i == 0) {
                    myItemCode = myItemCodeList[i];
                }
            }

            // Rows were found but none was ticked, so the arrays were rebuilt empty and the caller
            // gets false.
            if (myItemCodeList.Length == 0) {
                AppMessage.ShowMessage(Localizer.GetString(ItemStringId.ShowMessage_RecordNotSelected));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Refreshes myItemCodeList and myItemCode from the ticked rows and returns them joined for
        /// a confirmation message. n counts down from the last index: the first code starts the
        /// text, middle codes add ", ", and the code seen when n reaches 0 adds " and ". With A, B,
        /// C the result is "A, B and C"; with A, B it is "A and B"; with A alone it is "A". An
        /// empty table returns "" and leaves the earlier list in place.
        /// </summary>
        private string GetCheckedItemcode() {
            string currentItems = "";
            if (myItemSearch.ItemTable.Rows.Count > 0) {
                myItemSearch.ItemTable.AcceptChanges();
                DataRow[] resultRows = myItemSearch.ItemTable.Select("Tick = true");
                myItemCodeList = new string[resultRows.Length];
                for (int i = 0; i < resultRows.Length; i++) {
                    myItemCodeList[i] = resultRows[i]["ItemCode"].ToString();
                    if (i == 0) {
                        myItemCode = myItemCodeList[i];
                    }
                }

                int n = myItemCodeList.Length-1;
                if (myItemCodeList.Length != 0) {
                    foreach (string s in this.myItemCodeList) {
                        if (n == (myItemCodeList.Length - 1)) {
                            currentItems = s;
                        } else if ((n != 0) && (this.myItemCodeList.Length != 1)) {
                            currentItems += ", " + s;
                        } else {
                            currentItems += " and " + s;
                        }
                        n--;
                    }
                }
            }
            return currentItems;
        }

        /// <summary>
        /// A row handle of 0 or more is a data row; group rows and "no row" have negative handles,
        /// so those fall through to the error. On success, DialogResult is set to OK here and
        /// sbtnOK_Click then closes the form.
        /// </summary>
        private bool SelectOneSearch() {
            if (gridView1.FocusedRowHandle >= 0) {
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                myItemCode = row["ItemCode"].ToString();
                this.DialogResult = DialogResult.OK;
                return true;
            }
            AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemStringId.ErrorMessage_SelectItem));
            return false;
        }

        /// <summary>
        /// Appends each required column name that does not already occur as a substring of the
        /// list, adding ", " only when the list is not empty. For example, "Item.ItemCode" plus
        /// {"Item.ItemCode", "ItemUOM.UOM"} gives "Item.ItemCode, ItemUOM.UOM". Because the test is
        /// a plain substring match, a name contained inside a longer name already in the list
        /// counts as present.
        /// </summary>
        private string CheckAddSQLColumn(string sql, string[] columnNames) {
            foreach (string s in columnNames) {
                if (sql.IndexOf(s) < 0) {
                    if (sql.Length > 0) {
                        sql += ", ";
                    }
                    sql += s;
                }
            }

            return sql;
        }

        /// <summary>
        /// The wait cursor is restored in finally on every path. AppException is shown as an error
        /// message; any other exception goes on to the caller.
        /// </summary>
        private void sbtnSearch_Click(object sender, EventArgs e) {
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                ItemSearchCriteria criteria = this.GetItemSearchCriteria();

                OnInquiryArgs args = new OnInquiryArgs(pnTop, pnMid, pnBottom, this.gridView1, this, this.myDBSetting, this.txtKeyword.Text, criteria);
                // The OnInquiry script may supply its own result table through SetResultTable. In
                // that case the built-in search, the ticks carried over by KeepSearchResult and
                // OnFormLoadData are all skipped.
                this.myScriptObject.RunMethod("OnInquiry", new Type[] { args.GetType() }, new Object[] { args });
                if (args.myResultTable != null) {
                    // A script table without "Tick" gets the column added with false in every row,
                    // so Space, selection ticking and the "Tick = true" filters can work on it.
                    if (!args.myResultTable.Columns.Contains("Tick")) {
                        args.myResultTable.Columns.Add("Tick", typeof(bool));
                        foreach (DataRow row in args.myResultTable.Rows) {
                            row.BeginEdit();
                            row["Tick"] = false;
                            row.EndEdit();
                        }
                    }
                    gctrItem.DataSource = args.myResultTable;
                    this.gctrItem.Focus();
                    this.gridView1.FocusedColumn = this.colItemCode;
                } else {
                    // Ticks must be captured before the search reloads ItemTable and drops them.
                    if (this.ucSearchResult1.KeepSearchResult) {
                        SaveTicked();
                    }
                    // The column list comes from the grid's current columns, with the columns the
                    // result elements and the caller need added if missing.
                    string selectedColumns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
                    selectedColumns = this.CheckAddSQLColumn(selectedColumns, new string[] {"Item.ItemCode","ItemUOM.UOM","Item.Description","Item.FurtherDescription","ItemUOM.Cost","ItemUOM.Price","ItemUOM.Price2","ItemGroup.SalesCode","ItemGroup.CashSalesCode"
                                                                                                    ,"ItemGroup.SalesReturnCode","ItemGroup.SalesDiscountCode","ItemGroup.PurchaseCode","ItemGroup.PurchaseReturnCode","ItemGroup.PurchaseDiscountCode"});
                    if (this.chkGoogleLikeSearch.Checked) {
                        // Google-like mode sends the single keyword with the criteria;
                        // matching-method index 0 is passed as true and index 1 as false.
                        this.myItemSearch.GoogleLikeSearchItem(this.txtKeyword.Text, criteria, null,
                            this.cbMatchingMethod.SelectedIndex == 0, this.ucSearchResult1.KeepSearchResult, selectedColumns, myItemSearchUOMType, myIsDiscontinuedItem);
                    } else {
                        // The eleven entries carry no field name, so each field is identified only
                        // by its position: ItemCode, ItemGroup, ItemType, Note,
                        // FurtherDescription, Description, Desc2, customer/supplier code, UDF,
                        // BarCode, SubCode. An unchecked field gets "". For keyword "bolt" with
                        // only Description checked, the list holds "bolt" at index 5 and ""
                        // everywhere else.
                        ArrayList keywords = new ArrayList();
                        if (chkItemCode.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkItemGrp.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkItemType.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkNote.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkFurtherDescription.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkDesc.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkDesc2.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkCustItemCode.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkUDF.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkBarCode.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        if (chkSubCode.Checked) {
                            keywords.Add(this.txtKeyword.Text);
                        } else {
                            keywords.Add("");
                        }

                        // For each Yes/No combo, index 0 adds no entry, 1 adds "Yes" and 2 adds
                        // "No". The serial-number and batch-number filters apply only while their
                        // modules are enabled.
                        Hashtable domainValues = new Hashtable();
                        if (cbIsActive.SelectedIndex == 1) {
                            domainValues.Add("IsActive", "Yes");
                        } else if (cbIsActive.SelectedIndex == 2) {
                            domainValues.Add("IsActive", "No");
                        }

                        if (myModuleControl.ModuleController.SerialNo.Enable) {
                            if (cbHasSerialNo.SelectedIndex == 1) {
                                domainValues.Add("HasSerialNo", "Yes");
                            } else if (cbHasSerialNo.SelectedIndex == 2) {
                                domainValues.Add("HasSerialNo", "No");
                            }
                        }

                        if (cbStockControl.SelectedIndex == 1) {
                            domainValues.Add("StockControl", "Yes");
                        } else if (cbStockControl.SelectedIndex == 2) {
                            domainValues.Add("StockControl", "No");
                        }

                        if (myModuleControl.ModuleController.BatchNo.Enable) {
                            if (cbHasBatchNo.SelectedIndex == 1) {
                                domainValues.Add("HasBatchNo", "Yes");
                            } else if (cbHasBatchNo.SelectedIndex == 2) {
                                domainValues.Add("HasBatchNo", "No");
                            }
                        }

                        // The BOM combo maps the other way round: index 1 gives "No" and index 2
                        // gives "Yes". BomItemOnly forces "Yes" to match the combo locked at index
                        // 2 in the Load handler. The value stays empty when the BOM module is off
                        // or index 0 is chosen.
                        string isBOM = string.Empty;
                        if (!myBomItemOnly) {
                            if (myModuleControl.ModuleController.BOM.Enable) {
                                if (cbBOM.SelectedIndex == 1) {
                                    isBOM = "No";
                                } else if (cbBOM.SelectedIndex == 2) {
                                    isBOM = "Yes";
                                }
                            }
                        } else {
                            isBOM = "Yes";
                        }

                        // All three filters are built with FilterType.None and passed along with
                        // the keywords.
                        Filter filterItemGroup = new Filter("", "ItemGroup");
                        filterItemGroup.Type = FilterType.None;
                        Filter filterItemCode = new Filter("", "ItemCode");
                        filterItemCode.Type = FilterType.None;
                        Filter filterItemType = new Filter("", "ItemType");
                        filterItemType.Type = FilterType.None;

                        // The keyword list, domain values, BOM value and columns are passed with
                        // "OR", the keep-result flag, the three filters, false, the UOM type and
                        // the discontinued flag, in this positional order.
                        myItemSearch.SearchItem(keywords, domainValues, isBOM, selectedColumns, "OR", this.ucSearchResult1.KeepSearchResult, 
                            filterItemGroup, filterItemCode, filterItemType,
                            false, myItemSearchUOMType, myIsDiscontinuedItem);
                    }

                    // Puts back the ticks saved before the search on rows whose item code is still
                    // present.
                    if (this.ucSearchResult1.KeepSearchResult) {
                        this.ReTicked();
                    }

                    // Rebinds the grid and focuses the item-code column, which with incremental
                    // search enabled lets the user type to jump to a code.
                    this.gctrItem.DataSource = this.myItemSearch.ItemTable;
                    this.gctrItem.Focus();
                    this.gridView1.FocusedColumn = this.colItemCode;

                    FormLoadDataEventArgs loadDataArgs = new FormLoadDataEventArgs(this.pnTop, this.pnMid, this.pnBottom, this.gridView1, this, this.myItemSearch.ItemTable);
                    // The OnFormLoadData script sees the freshly loaded table after the grid is
                    // bound.
                    myScriptObject.RunMethod("OnFormLoadData", new Type[] { loadDataArgs.GetType() }, new Object[] { loadDataArgs });
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            } finally {
                System.Windows.Forms.Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Builds criteria from the check boxes and combos. Boxes that SetGoogleLikeSearch has
        /// disabled count as unchecked, whatever their checked state. Each combo's SelectedIndex is
        /// cast straight to YesNoOption or BOMOption, so combo item order and enum order must
        /// agree.
        /// </summary>
        private ItemSearchCriteria GetItemSearchCriteria() {
            ItemSearchCriteria criteria = new ItemSearchCriteria();
            criteria.SearchByItemCode = this.chkItemCode.Checked;
            criteria.SearchByItemGroup = this.chkItemGrp.Enabled ? this.chkItemGrp.Checked : false;
            criteria.SearchByItemType = this.chkItemType.Enabled ? this.chkItemType.Checked : false;
            criteria.SearchByDescription = this.chkDesc.Checked;
            criteria.SearchByUDF = this.chkUDF.Enabled ? this.chkUDF.Checked : false;
            criteria.SearchByDesc2 = this.chkDesc2.Checked;
            criteria.SearchByNote = this.chkNote.Checked;
            criteria.SearchByFurtherDescription = this.chkFurtherDescription.Checked;
            criteria.SearchByCustomerSupplierItemCode = this.chkCustItemCode.Enabled ? this.chkCustItemCode.Checked : false;
            criteria.SearchByBarCode = this.chkBarCode.Enabled ? this.chkBarCode.Checked : false;
            criteria.SearchBySubCode = this.chkSubCode.Enabled ? this.chkSubCode.Checked : false;
            criteria.StockControlOption = (YesNoOption)this.cbStockControl.SelectedIndex;
            criteria.HasBatchNoOption = (YesNoOption)this.cbHasBatchNo.SelectedIndex;
            criteria.HasSerialNoOption = (YesNoOption)this.cbHasSerialNo.SelectedIndex;
            criteria.IsActiveOption = (YesNoOption)this.cbIsActive.SelectedIndex;
            criteria.BOMOption = (BOMOption)this.cbBOM.SelectedIndex;
            return criteria;
        }

        /// <summary>
        /// Replaces myItemCodeTicked with the item codes of the rows ticked right now.
        /// </summary>
        private void SaveTicked() {
            myItemCodeTicked = new List<string>();
            foreach (DataRow row in myItemSearch.ItemTable.Rows) {
                if (System.Convert.ToBoolean(row["Tick"])) {
                    myItemCodeTicked.Add(row["ItemCode"].ToString());
                }
            }
        }

        /// <summary>
        /// Rows.Find needs a primary key, so ItemCode is made the key for the lookup and then
        /// cleared again. Setting that key throws ArgumentException when item codes repeat, as with
        /// one item listed under several UOM rows. The catch compares the distinct code count with
        /// the row count: for codes A, A, B it is 2 against 3, so the exception is swallowed and no
        /// ticks are restored. If all codes are distinct, the failure had another cause and is
        /// rethrown.
        /// </summary>
        private void ReTicked() {
            try {
                if (this.myItemSearch.ItemTable.PrimaryKey.Length == 0) {
                    this.myItemSearch.ItemTable.PrimaryKey = new DataColumn[] { myItemSearch.ItemTable.Columns["ItemCode"] };
                }

                foreach (string itemCode in this.myItemCodeTicked) {
                    DataRow row = myItemSearch.ItemTable.Rows.Find(itemCode);
                    if (row != null) {
                        row.BeginEdit();
                        row["Tick"] = true;
                        row.EndEdit();
                    }
                }
                this.myItemSearch.ItemTable.PrimaryKey = new DataColumn[] { };
                this.myItemSearch.ItemTable.AcceptChanges();

            } catch (ArgumentException e) {
                DataTable distinctCodes = new DataView(this.myItemSearch.ItemTable).ToTable(true, "ItemCode");
                if (distinctCodes.Rows.Count == this.myItemSearch.ItemTable.Rows.Count) {
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// Resets the filters to their defaults: only Description is checked and every Yes/No combo
        /// is at index 0. It also turns result keeping off and empties ItemTable, so the grid shows
        /// no rows.
        /// </summary>
        private void sbtnClear_Click(object sender, EventArgs e) {
            this.txtKeyword.Text = "";
            this.chkItemCode.Checked = false;
            this.chkItemGrp.Checked = false;
            this.chkItemType.Checked = false;
            this.chkDesc.Checked = true;
            this.chkDesc2.Checked = false;
            this.chkNote.Checked = false;
            this.chkFurtherDescription.Checked = false;
            this.chkCustItemCode.Checked = false;
            this.chkUDF.Checked = false;
            this.chkBarCode.Checked = false;
            this.cbStockControl.SelectedIndex = 0;
            this.cbHasSerialNo.SelectedIndex = 0;
            this.cbIsActive.SelectedIndex = 0;
            this.cbHasBatchNo.SelectedIndex = 0;
            this.cbBOM.SelectedIndex = 0;
            this.ucSearchResult1.KeepSearchResult = false;
            myItemSearch.ItemTable.Clear();
            this.txtKeyword.Focus();
        }

        private void FormItemSearch_Load(object sender, EventArgs e) {
            // Locks the BOM filter at index 2, the index that maps to "Yes", so the user cannot
            // widen a BOM-only search.
            if (myBomItemOnly) {
                cbBOM.SelectedIndex = 2;
                cbBOM.Enabled = false;
            }

            // The filter option lists the grid and the keyword box by control name and is stored
            // in the form's Tag; both of those controls handle Return in their own KeyDown
            // handlers.
            EnterKeyMessageFilter.FilterOption filterOption = new EnterKeyMessageFilter.FilterOption();
            filterOption.SetNoFilter(gctrItem.Name);
            filterOption.SetNoFilter(this.txtKeyword.Name);
            base.Tag = filterOption;
        }

        /// <summary>
        /// Puts the caret in the keyword box with its text selected each time the form's visibility
        /// changes.
        /// </summary>
        private void FormItemSearch_VisibleChanged(object sender, EventArgs e) {
            txtKeyword.Focus();
            txtKeyword.SelectAll();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e) {
            GridHitInfo info = GridViewUtils.GetGridHitInfo((GridView)sender);
            // Only a double click on a data row selects it; clicks on headers or empty space are
            // ignored.
            if (info.InRow) {
                SelectCurrentRow();
            }
        }

        /// <summary>
        /// Ticks every selected row, then confirms through OK when it is visible, or through View
        /// otherwise. OK is hidden in MultiSelectSearch, because its panel is hidden there, so that
        /// mode goes through View and its access check.
        /// </summary>
        private void SelectCurrentRow() {
            int[] selectedRowIndex = this.gridView1.GetSelectedRows();
            if (selectedRowIndex.Length == 0) return;

            if (selectedRowIndex.Length != 0)
            {
                for (int i = 0; i < selectedRowIndex.Length; i++)
                {
                    DataRow row = this.gridView1.GetDataRow(selectedRowIndex[i]);
                    if (row != null)
                    {
                        row["Tick"] = true;
                    }
                }
            }

            if (this.sbtnOK.Visible) {
                this.sbtnOK.PerformClick();
            } else {
                this.sbtnView.PerformClick();
            }
        }

        /// <summary>
        /// Enter with nothing ticked behaves like a double click on the selection. Once any row is
        /// ticked, Enter confirms the ticked rows through OK instead.
        /// </summary>
        private void SmartSelectCurrentRow() {
            if (myItemSearch.ItemTable.Rows.Count > 0) {
                if (myItemSearch.ItemTable.Select("Tick = true").Length == 0) {
                    this.SelectCurrentRow();
                } else {
                    this.sbtnOK.PerformClick();
                }
            }
        }

        private void gctrItem_KeyDown(object sender, KeyEventArgs e) {
            // Space flips Tick on the focused row, except in single-select mode. EndEdit commits
            // the change to the row. When focus is on another column, the grid moves to the next
            // row, so pressing Space repeatedly ticks a run of rows.
            if (e.KeyCode == Keys.Space) {
                if (mySearchAction == Action.SelectOneSearch) return;

                if (gridView1.FocusedRowHandle >= 0) {
                    DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                    if (row != null) {
                        row["Tick"] = !CYDETOR.Data.Convert.ToBoolean(row["Tick"]);
                        row.EndEdit();

                        if (gridView1.FocusedColumn != colTick) {
                            gridView1.MoveNext();
                        }
                    }
                }
            } else if (e.KeyCode == Keys.Return) {
                // In multi-select mode Enter does nothing here; confirming goes through the bottom
                // buttons.
                if (mySearchAction == Action.MultiSelectSearch)
                    return;
                this.SmartSelectCurrentRow();
            }
        }

        /// <summary>
        /// Runs the advanced search dialog on the same ItemSearch, so its results land in
        /// ItemTable, which is rebound afterwards. The required column list includes
        /// FurtherDescription only in GeneralSearch mode. Ticks are saved before the dialog
        /// whatever the keep setting, the keep flag is copied in both directions, and ticks are
        /// restored only when keeping stays on.
        /// </summary>
        private void sbtnAdvSearch_Click(object sender, EventArgs e) {
            string selectedColumns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
            if (this.mySearchAction == Action.GeneralSearch) {
                selectedColumns = this.CheckAddSQLColumn(selectedColumns, new string[] {"Item.ItemCode","ItemUOM.UOM","Description","FurtherDescription","Cost","Price","Price2" });
            } else {
                selectedColumns = this.CheckAddSQLColumn(selectedColumns, new string[] { "Item.ItemCode", "ItemUOM.UOM", "Description", "Cost", "Price", "Price2" });
            }

            using (FormItemAdvSearch frmAdv = new FormItemAdvSearch(this.myItemSearch, selectedColumns, this.myDBSetting, this.myItemSearchUOMType)) {
                frmAdv.IsDiscontinuedItem = this.myIsDiscontinuedItem;
                frmAdv.SetChkKeepResult.Checked = this.ucSearchResult1.KeepSearchResult;
                frmAdv.BomItemOnly = this.myBomItemOnly;
                SaveTicked();
                frmAdv.ShowDialog(this);
                this.ucSearchResult1.KeepSearchResult = frmAdv.SetChkKeepResult.Checked;
                if (this.ucSearchResult1.KeepSearchResult) {
                    this.ReTicked();
                }

                this.gctrItem.DataSource = this.myItemSearch.ItemTable;
                FormLoadDataEventArgs loadDataArgs = new FormLoadDataEventArgs(this.pnTop, this.pnMid, this.pnBottom, this.gridView1, this, this.myItemSearch.ItemTable);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { loadDataArgs.GetType() }, new Object[] { loadDataArgs });
            }
        }

        /// <summary>
        /// Reruns the search as a Google-like search with the matching flag fixed to true, whatever
        /// the check box and combo say. It uses the grid's current columns, so columns added to the
        /// layout get data. Exceptions are not caught here, but the cursor is restored.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e) {
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                ItemSearchCriteria criteria = this.GetItemSearchCriteria();
                string selectedColumns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
                selectedColumns = this.CheckAddSQLColumn(selectedColumns, new string[] {"Item.ItemCode","ItemUOM.UOM","Item.Description","Item.FurtherDescription","ItemUOM.Cost","ItemUOM.Price","ItemGroup.SalesCode","ItemGroup.CashSalesCode"
                                                                                                ,"ItemGroup.SalesReturnCode","ItemGroup.SalesDiscountCode","ItemGroup.PurchaseCode","ItemGroup.PurchaseReturnCode","ItemGroup.PurchaseDiscountCode"});
                this.myItemSearch.GoogleLikeSearchItem(this.txtKeyword.Text, criteria, null, true, this.ucSearchResult1.KeepSearchResult, selectedColumns, myItemSearchUOMType, myIsDiscontinuedItem);
                this.gctrItem.DataSource = this.myItemSearch.ItemTable;
            } finally {
                System.Windows.Forms.Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Module notifications may come from another thread, so the UI update is queued onto the
        /// form's thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// For each module that is off, the label and combo are hidden and the combo is reset to
        /// index 0. GetItemSearchCriteria reads SelectedIndex whether or not the combo is visible,
        /// and index 0 adds no filter in the keyword path, so a hidden combo cannot keep filtering.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController moduleController = this.myModuleControl.ModuleController;
            if (moduleController.BOM.Enable) {
                this.lblBOM.Visible = true;
                this.cbBOM.Visible = true;
            } else {
                this.lblBOM.Visible = false;
                this.cbBOM.SelectedIndex = 0;
                this.cbBOM.Visible = false;
            }

            if (moduleController.SerialNo.Enable) {
                this.lblSerialNo.Visible = true;
                this.cbHasSerialNo.Visible = true;
            } else {
                this.lblSerialNo.Visible = false;
                this.cbHasSerialNo.SelectedIndex = 0;
                this.cbHasSerialNo.Visible = false;
            }

            if (moduleController.BatchNo.Enable) {
                this.lblBatchNo.Visible = true;
                this.cbHasBatchNo.Visible = true;
            } else {
                this.lblBatchNo.Visible = false;
                this.cbHasBatchNo.SelectedIndex = 0;
                this.cbHasBatchNo.Visible = false;
            }
        }

        /// <summary>
        /// In multi-select and general modes, selecting two or more rows ticks all of them, while a
        /// single selected row is left unticked so that plain clicks only move focus. Deselecting
        /// never clears a tick.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e){
            if (mySearchAction == Action.MultiSelectSearch || mySearchAction == Action.GeneralSearch) { 
                int[] selectedRowIndex = this.gridView1.GetSelectedRows();
                if (selectedRowIndex.Length == 0 || selectedRowIndex.Length == 1) return;
            
                for (int i = 0; i < selectedRowIndex.Length; i++) {
                        DataRow row = this.gridView1.GetDataRow(selectedRowIndex[i]);
                        if (row != null) {
                            row["Tick"] = true;
                        }
                }
            }
        }

        /// <summary>
        /// Enter in the keyword box starts a search when the Search button is enabled; Handled
        /// stops the key from going any further.
        /// </summary>
        private void txtKeyword_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return && this.sbtnSearch.Enabled) {
                this.sbtnSearch.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview lets F9 reach this handler from any control and return the user to the
        /// keyword box.
        /// </summary>
        private void FormItemList_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F9) {
                txtKeyword.SelectAll();
                txtKeyword.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// GetCheckedItemcode refreshes the ticked list first. With two or more items the user
        /// always confirms, and the message joins the localized prefix, the action word and the
        /// list, e.g. prefix + type + " A and B.". With one item only Delete asks for confirmation
        /// and other actions close at once with OK. With none an error is shown and the form stays
        /// open.
        /// </summary>
        private void ValidateSelection(string type, string title) {
            string selectedItem = GetCheckedItemcode();
            if (myItemCodeList != null && myItemCodeList.Length > 1) {
                if (DialogResult.Yes == XtraMessageBox.Show(this, Localizer.GetString(ItemStringId.ConfirmMessage_Action) + type + " " + selectedItem + ".", title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            } else {
                if (myItemCodeList == null || myItemCodeList.Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemStringId.ShowMessage_RecordNotSelected));
                } else if (ItemCodeList != null) {
                    if(myEntryActionType != ActionType.Delete){
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }else if (DialogResult.Yes == XtraMessageBox.Show(this, Localizer.GetString(ItemStringId.ConfirmMessage_Action) + type + " " + selectedItem + ".", title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                             this.DialogResult = DialogResult.OK;
                             this.Close();
                         }
                }
            }
        }


        /// <summary>
        /// The action type is set before ValidateSelection because that method checks it for
        /// Delete. A missing STK_ITEM_EDIT right returns before anything changes.
        /// </summary>
        private void sbtnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_EDIT", this)) {
                return;
            }

            myEntryActionType = ActionType.Edit;
            ValidateSelection(Localizer.GetString(ItemStringId.EditType), Localizer.GetString(ItemStringId.EditTitle));

        }

        /// <summary>
        /// Needs STK_ITEM_VIEW; a single item closes with OK without asking.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_VIEW", this)) {
                return;
            }

            myEntryActionType = ActionType.View;
            ValidateSelection(Localizer.GetString(ItemStringId.ViewType), Localizer.GetString(ItemStringId.ViewTitle));
        }

        /// <summary>
        /// Needs STK_ITEM_DELETE, and asks for confirmation even when only one item is ticked.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_DELETE", this)) {
                return;
            }

            myEntryActionType = ActionType.Delete;
            ValidateSelection(Localizer.GetString(ItemStringId.DeleteType), Localizer.GetString(ItemStringId.DeleteTitle));
        }

        /// <summary>
        /// SelectOneSearch has already set DialogResult, so this path closes explicitly.
        /// GeneralSearch only sets DialogResult to OK, which closes a modal form. Other modes do
        /// nothing here.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e) {
            if (mySearchAction == Action.SelectOneSearch) {
                if (this.SelectOneSearch()) { 
                    this.Close();
                }
            } else if (mySearchAction == Action.GeneralSearch) {
                if (this.GeneralSearch()) {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// sbtnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Esc ends
        /// the dialog the same way.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e){
            ShowRichTextField("Note", Localizer.GetString(ItemStringId.Note));
        }

        /// <summary>
        /// Posts any pending grid edit, then converts the focused row handle to a data-source
        /// index, because the view is sorted by ItemCode and its row order differs from
        /// ItemTable's. The editor receives the table, that index and the field to show.
        /// </summary>
        private void ShowRichTextField(string fieldName, string caption) {
            GridViewUtils.UpdateData(gridView1);
            int itemIndex = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);
            using (FormRichTextEditor frm = new FormRichTextEditor(myDBSetting, myItemSearch.ItemTable, itemIndex, fieldName, caption, false)) {
                frm.ShowDialog(this);
            }
        }

        private void repositoryItemButtonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e){
            ShowRichTextField("FurtherDescription", Localizer.GetString(ItemStringId.FurtherDescription));
        }

        private void chkGoogleLikeSearch_CheckedChanged(object sender, EventArgs e) {
            this.SetGoogleLikeSearch();
        }

        /// <summary>
        /// Google-like search uses its own field set, so the group, type, barcode, UDF, sub-code
        /// and customer-code boxes are disabled and the matching-method combo is enabled. Turning
        /// it on also checks ItemCode, Description, Desc2, FurtherDescription and Note; turning it
        /// off leaves those boxes as they are.
        /// </summary>
        private void SetGoogleLikeSearch() {
            if (!myIsConstructorLoaded) {
                return;
            }

            chkItemGrp.Enabled = !chkGoogleLikeSearch.Checked;
            chkItemType.Enabled = !chkGoogleLikeSearch.Checked;
            chkBarCode.Enabled = !chkGoogleLikeSearch.Checked;
            chkUDF.Enabled = !chkGoogleLikeSearch.Checked;
            chkSubCode.Enabled = !chkGoogleLikeSearch.Checked;
            chkCustItemCode.Enabled = !chkGoogleLikeSearch.Checked;
            this.lblMatchingMethod.Enabled = chkGoogleLikeSearch.Checked;
            this.cbMatchingMethod.Enabled = chkGoogleLikeSearch.Checked;

            if (chkGoogleLikeSearch.Checked) {
                this.chkItemCode.Checked = chkGoogleLikeSearch.Checked;
                this.chkDesc.Checked = chkGoogleLikeSearch.Checked;
                this.chkDesc2.Checked = chkGoogleLikeSearch.Checked;
                this.chkFurtherDescription.Checked = chkGoogleLikeSearch.Checked;
                this.chkNote.Checked = chkGoogleLikeSearch.Checked;
            }
        }

        /// <summary>
        /// Gives the OnFormInitialize script the three panels, the grid and the form, so it can
        /// change the layout before the form is shown.
        /// </summary>
        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this.pnTop, this.pnMid, this.pnBottom, this.gridView1, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new Object[] { e });
        }

        /// <summary>
        /// Saves the check boxes, combos and keyword to the file the constructor loads, after
        /// switching StartPosition to Manual. Then it runs the OnFormClosed script.
        /// </summary>
        private void FormItemSearch_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            base.StartPosition = FormStartPosition.Manual;
            FormSettings settings = new FormSettings(this);
            settings.Add(chkItemCode, "Checked");
            settings.Add(chkItemGrp, "Checked");
            settings.Add(chkItemType, "Checked");
            settings.Add(chkDesc, "Checked");
            settings.Add(chkDesc2, "Checked");
            settings.Add(chkNote, "Checked");
            settings.Add(chkFurtherDescription, "Checked");
            settings.Add(chkCustItemCode, "Checked");
            settings.Add(chkBarCode, "Checked");
            settings.Add(chkSubCode, "Checked");
            settings.Add(chkUDF, "Checked");
            settings.Add(chkGoogleLikeSearch, "Checked");
            settings.Add(cbStockControl, "SelectedIndex");
            settings.Add(cbIsActive, "SelectedIndex");
            settings.Add(cbHasSerialNo, "SelectedIndex");
            settings.Add(cbHasBatchNo, "SelectedIndex");
            settings.Add(cbBOM, "SelectedIndex");
            settings.Add(cbMatchingMethod, "SelectedIndex");
            settings.Add(txtKeyword, "EditValue");
            settings.Save("FormItemSearch.setting");

            FormClosedEventArgs form = new FormClosedEventArgs(this.pnTop, this.pnMid, this.pnBottom, this.gridView1, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { form.GetType() }, new Object[] { form });
        }

        /// <summary>
        /// Needs the edit right, like Edit. It fills the ticked list without confirmation and
        /// closes with OK even when no row is ticked.
        /// </summary>
        private void sbtnEasyItem_Click(object sender, EventArgs e){
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_EDIT", this)){
                return;
            }

            this.myEntryActionType = CYDETOR.TelroNex.Stock.Item.ActionType.EasyEdit;
            GetCheckedItemcode();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Releases the components container the form's controls were built into before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Tick uses a plain check editor, while StockControl, HasSerialNo,
        /// HasBatchNo, IsActive and IsBOM map "T"/"F" strings to checked and unchecked. The grid
        /// starts sorted by ItemCode with multi-select on, which the constructor then adjusts per
        /// mode, and KeyPreview lets the form see F9 first.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemSearch));
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEasyItem = new DevExpress.XtraEditors.SimpleButton();
            this.pnOK = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnEditView = new DevExpress.XtraEditors.PanelControl();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.pnCancel = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gctrItem = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsBOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRealCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWeightUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVolumeUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colMinSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKeyword = new DevExpress.XtraEditors.TextEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.cbMatchingMethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMatchingMethod = new System.Windows.Forms.Label();
            this.chkGoogleLikeSearch = new DevExpress.XtraEditors.CheckEdit();
            this.chkSubCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkBarCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkUDF = new DevExpress.XtraEditors.CheckEdit();
            this.cbHasBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBatchNo = new System.Windows.Forms.Label();
            this.chkItemType = new DevExpress.XtraEditors.CheckEdit();
            this.cbBOM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBOM = new System.Windows.Forms.Label();
            this.cbHasSerialNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.cbIsActive = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.cbStockControl = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.chkDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkNote = new DevExpress.XtraEditors.CheckEdit();
            this.chkCustItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkItemGrp = new DevExpress.XtraEditors.CheckEdit();
            this.chkFurtherDescription = new DevExpress.XtraEditors.CheckEdit();
            this.chkItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.pnMid = new DevExpress.XtraEditors.PanelControl();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).BeginInit();
            this.pnOK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnEditView)).BeginInit();
            this.pnEditView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancel)).BeginInit();
            this.pnCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGoogleLikeSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBarCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasSerialNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemGrp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFurtherDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMid)).BeginInit();
            this.pnMid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnEasyItem);
            this.pnBottom.Controls.Add(this.pnOK);
            this.pnBottom.Controls.Add(this.pnEditView);
            this.pnBottom.Controls.Add(this.pnCancel);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnEasyItem
            // 
            resources.ApplyResources(this.sbtnEasyItem, "sbtnEasyItem");
            this.sbtnEasyItem.Name = "sbtnEasyItem";
            this.sbtnEasyItem.Click += new System.EventHandler(this.sbtnEasyItem_Click);
            // 
            // pnOK
            // 
            this.pnOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOK.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.pnOK, "pnOK");
            this.pnOK.Name = "pnOK";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // pnEditView
            // 
            this.pnEditView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnEditView.Controls.Add(this.sbtnDelete);
            this.pnEditView.Controls.Add(this.sbtnView);
            this.pnEditView.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.pnEditView, "pnEditView");
            this.pnEditView.Name = "pnEditView";
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // pnCancel
            // 
            this.pnCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCancel.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnCancel, "pnCancel");
            this.pnCancel.Name = "pnCancel";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // gctrItem
            // 
            resources.ApplyResources(this.gctrItem, "gctrItem");
            this.gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItem.MainView = this.gridView1;
            this.gctrItem.Name = "gctrItem";
            this.gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6,
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2});
            this.gctrItem.UseEmbeddedNavigator = true;
            this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gctrItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gctrItem_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colItemCode,
            this.colItemDescription,
            this.colItemDesc2,
            this.colItemType,
            this.colItemGroup,
            this.colLeadTime,
            this.colStockControl,
            this.colHasSerialNo,
            this.colHasBatchNo,
            this.colTaxType,
            this.colPurchaseTaxType,
            this.colIsActive,
            this.colIsBOM,
            this.colUOM,
            this.colPrice,
            this.colShelf,
            this.colCost,
            this.colRealCost,
            this.colBalQty,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colWeight,
            this.colWeightUOM,
            this.colVolume,
            this.colVolumeUOM,
            this.colBarCode,
            this.colNote,
            this.colFurtherDescription,
            this.colMinSalePrice,
            this.colMaxSalePrice,
            this.colMinPurchasePrice,
            this.colMaxPurchasePrice,
            this.colPrice2});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(577, 500, 208, 170);
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gctrItem;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            this.colTick.OptionsColumn.AllowMove = false;
            this.colTick.OptionsColumn.AllowSize = false;
            this.colTick.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemCode.OptionsColumn.AllowMove = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            this.colItemCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "Description";
            this.colItemDescription.Name = "colItemDescription";
            this.colItemDescription.OptionsColumn.AllowEdit = false;
            this.colItemDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemDescription.OptionsColumn.ReadOnly = true;
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "Desc2";
            this.colItemDesc2.Name = "colItemDesc2";
            this.colItemDesc2.OptionsColumn.AllowEdit = false;
            this.colItemDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemDesc2.OptionsColumn.ReadOnly = true;
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.OptionsColumn.ReadOnly = true;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            this.colItemGroup.OptionsColumn.AllowEdit = false;
            this.colItemGroup.OptionsColumn.ReadOnly = true;
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            this.colLeadTime.OptionsColumn.AllowEdit = false;
            this.colLeadTime.OptionsColumn.ReadOnly = true;
            // 
            // colStockControl
            // 
            resources.ApplyResources(this.colStockControl, "colStockControl");
            this.colStockControl.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colStockControl.FieldName = "StockControl";
            this.colStockControl.Name = "colStockControl";
            this.colStockControl.OptionsColumn.AllowEdit = false;
            this.colStockControl.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colHasSerialNo
            // 
            resources.ApplyResources(this.colHasSerialNo, "colHasSerialNo");
            this.colHasSerialNo.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colHasSerialNo.FieldName = "HasSerialNo";
            this.colHasSerialNo.Name = "colHasSerialNo";
            this.colHasSerialNo.OptionsColumn.AllowEdit = false;
            this.colHasSerialNo.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colHasBatchNo
            // 
            resources.ApplyResources(this.colHasBatchNo, "colHasBatchNo");
            this.colHasBatchNo.ColumnEdit = this.repositoryItemCheckEdit6;
            this.colHasBatchNo.FieldName = "HasBatchNo";
            this.colHasBatchNo.Name = "colHasBatchNo";
            this.colHasBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.ValueChecked = "T";
            this.repositoryItemCheckEdit6.ValueUnchecked = "F";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseTaxType
            // 
            resources.ApplyResources(this.colPurchaseTaxType, "colPurchaseTaxType");
            this.colPurchaseTaxType.FieldName = "PurchaseTaxType";
            this.colPurchaseTaxType.Name = "colPurchaseTaxType";
            this.colPurchaseTaxType.OptionsColumn.AllowEdit = false;
            this.colPurchaseTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colIsBOM
            // 
            resources.ApplyResources(this.colIsBOM, "colIsBOM");
            this.colIsBOM.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colIsBOM.FieldName = "IsBOM";
            this.colIsBOM.Name = "colIsBOM";
            this.colIsBOM.OptionsColumn.AllowEdit = false;
            this.colIsBOM.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.repositoryItemCheckEdit5.ReadOnly = true;
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueGrayed = "";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.OptionsColumn.ReadOnly = true;
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            this.colShelf.OptionsColumn.AllowEdit = false;
            this.colShelf.OptionsColumn.ReadOnly = true;
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.OptionsColumn.AllowEdit = false;
            this.colCost.OptionsColumn.ReadOnly = true;
            // 
            // colRealCost
            // 
            resources.ApplyResources(this.colRealCost, "colRealCost");
            this.colRealCost.FieldName = "RealCost";
            this.colRealCost.Name = "colRealCost";
            this.colRealCost.OptionsColumn.AllowEdit = false;
            this.colRealCost.OptionsColumn.ReadOnly = true;
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            this.colBalQty.OptionsColumn.ReadOnly = true;
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            this.colMinQty.OptionsColumn.AllowEdit = false;
            this.colMinQty.OptionsColumn.ReadOnly = true;
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            this.colMaxQty.OptionsColumn.AllowEdit = false;
            this.colMaxQty.OptionsColumn.ReadOnly = true;
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            this.colNormalLevel.OptionsColumn.AllowEdit = false;
            this.colNormalLevel.OptionsColumn.ReadOnly = true;
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            this.colReOLevel.OptionsColumn.AllowEdit = false;
            this.colReOLevel.OptionsColumn.ReadOnly = true;
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            this.colReOQty.OptionsColumn.AllowEdit = false;
            this.colReOQty.OptionsColumn.ReadOnly = true;
            // 
            // colWeight
            // 
            resources.ApplyResources(this.colWeight, "colWeight");
            this.colWeight.FieldName = "Weight";
            this.colWeight.Name = "colWeight";
            this.colWeight.OptionsColumn.AllowEdit = false;
            this.colWeight.OptionsColumn.ReadOnly = true;
            // 
            // colWeightUOM
            // 
            resources.ApplyResources(this.colWeightUOM, "colWeightUOM");
            this.colWeightUOM.FieldName = "WeightUOM";
            this.colWeightUOM.Name = "colWeightUOM";
            this.colWeightUOM.OptionsColumn.AllowEdit = false;
            this.colWeightUOM.OptionsColumn.ReadOnly = true;
            // 
            // colVolume
            // 
            resources.ApplyResources(this.colVolume, "colVolume");
            this.colVolume.FieldName = "Volume";
            this.colVolume.Name = "colVolume";
            this.colVolume.OptionsColumn.AllowEdit = false;
            this.colVolume.OptionsColumn.ReadOnly = true;
            // 
            // colVolumeUOM
            // 
            resources.ApplyResources(this.colVolumeUOM, "colVolumeUOM");
            this.colVolumeUOM.FieldName = "VolumeUOM";
            this.colVolumeUOM.Name = "colVolumeUOM";
            this.colVolumeUOM.OptionsColumn.AllowEdit = false;
            this.colVolumeUOM.OptionsColumn.ReadOnly = true;
            // 
            // colBarCode
            // 
            resources.ApplyResources(this.colBarCode, "colBarCode");
            this.colBarCode.FieldName = "BarCode";
            this.colBarCode.Name = "colBarCode";
            this.colBarCode.OptionsColumn.AllowEdit = false;
            this.colBarCode.OptionsColumn.ReadOnly = true;
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowEdit = false;
            this.colNote.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEdit2;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            this.colFurtherDescription.OptionsColumn.AllowEdit = false;
            this.colFurtherDescription.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemButtonEdit2
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit2, "repositoryItemButtonEdit2");
            this.repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit2_ButtonClick);
            // 
            // colMinSalePrice
            // 
            resources.ApplyResources(this.colMinSalePrice, "colMinSalePrice");
            this.colMinSalePrice.FieldName = "MinSalePrice";
            this.colMinSalePrice.Name = "colMinSalePrice";
            this.colMinSalePrice.OptionsColumn.AllowEdit = false;
            // 
            // colMaxSalePrice
            // 
            resources.ApplyResources(this.colMaxSalePrice, "colMaxSalePrice");
            this.colMaxSalePrice.FieldName = "MaxSalePrice";
            this.colMaxSalePrice.Name = "colMaxSalePrice";
            this.colMaxSalePrice.OptionsColumn.AllowEdit = false;
            // 
            // colMinPurchasePrice
            // 
            resources.ApplyResources(this.colMinPurchasePrice, "colMinPurchasePrice");
            this.colMinPurchasePrice.FieldName = "MinPurchasePrice";
            this.colMinPurchasePrice.Name = "colMinPurchasePrice";
            this.colMinPurchasePrice.OptionsColumn.AllowEdit = false;
            // 
            // colMaxPurchasePrice
            // 
            resources.ApplyResources(this.colMaxPurchasePrice, "colMaxPurchasePrice");
            this.colMaxPurchasePrice.FieldName = "MaxPurchasePrice";
            this.colMaxPurchasePrice.Name = "colMaxPurchasePrice";
            this.colMaxPurchasePrice.OptionsColumn.AllowEdit = false;
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            this.colPrice2.OptionsColumn.AllowEdit = false;
            // 
            // pnTop
            // 
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.sbtnAdvSearch);
            this.pnTop.Controls.Add(this.label1);
            this.pnTop.Controls.Add(this.txtKeyword);
            this.pnTop.Controls.Add(this.sbtnClear);
            this.pnTop.Controls.Add(this.sbtnSearch);
            this.pnTop.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.Name = "pnTop";
            // 
            // sbtnAdvSearch
            // 
            resources.ApplyResources(this.sbtnAdvSearch, "sbtnAdvSearch");
            this.sbtnAdvSearch.Name = "sbtnAdvSearch";
            this.sbtnAdvSearch.Click += new System.EventHandler(this.sbtnAdvSearch_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtKeyword
            // 
            resources.ApplyResources(this.txtKeyword, "txtKeyword");
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // sbtnClear
            // 
            resources.ApplyResources(this.sbtnClear, "sbtnClear");
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler(this.sbtnClear_Click);
            // 
            // sbtnSearch
            // 
            resources.ApplyResources(this.sbtnSearch, "sbtnSearch");
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler(this.sbtnSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbMatchingMethod);
            this.groupBox1.Controls.Add(this.lblMatchingMethod);
            this.groupBox1.Controls.Add(this.chkGoogleLikeSearch);
            this.groupBox1.Controls.Add(this.chkSubCode);
            this.groupBox1.Controls.Add(this.chkBarCode);
            this.groupBox1.Controls.Add(this.chkUDF);
            this.groupBox1.Controls.Add(this.cbHasBatchNo);
            this.groupBox1.Controls.Add(this.lblBatchNo);
            this.groupBox1.Controls.Add(this.chkItemType);
            this.groupBox1.Controls.Add(this.cbBOM);
            this.groupBox1.Controls.Add(this.lblBOM);
            this.groupBox1.Controls.Add(this.cbHasSerialNo);
            this.groupBox1.Controls.Add(this.lblSerialNo);
            this.groupBox1.Controls.Add(this.cbIsActive);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbStockControl);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.chkDesc2);
            this.groupBox1.Controls.Add(this.chkNote);
            this.groupBox1.Controls.Add(this.chkCustItemCode);
            this.groupBox1.Controls.Add(this.chkDesc);
            this.groupBox1.Controls.Add(this.chkItemGrp);
            this.groupBox1.Controls.Add(this.chkFurtherDescription);
            this.groupBox1.Controls.Add(this.chkItemCode);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // cbMatchingMethod
            // 
            resources.ApplyResources(this.cbMatchingMethod, "cbMatchingMethod");
            this.cbMatchingMethod.Name = "cbMatchingMethod";
            this.cbMatchingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbMatchingMethod.Properties.Buttons"))))});
            this.cbMatchingMethod.Properties.Items.AddRange(new object[] {
            resources.GetString("cbMatchingMethod.Properties.Items"),
            resources.GetString("cbMatchingMethod.Properties.Items1")});
            this.cbMatchingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblMatchingMethod
            // 
            resources.ApplyResources(this.lblMatchingMethod, "lblMatchingMethod");
            this.lblMatchingMethod.Name = "lblMatchingMethod";
            // 
            // chkGoogleLikeSearch
            // 
            resources.ApplyResources(this.chkGoogleLikeSearch, "chkGoogleLikeSearch");
            this.chkGoogleLikeSearch.Name = "chkGoogleLikeSearch";
            this.chkGoogleLikeSearch.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkGoogleLikeSearch.Properties.Appearance.ForeColor")));
            this.chkGoogleLikeSearch.Properties.Appearance.Options.UseForeColor = true;
            this.chkGoogleLikeSearch.Properties.Caption = resources.GetString("chkGoogleLikeSearch.Properties.Caption");
            this.chkGoogleLikeSearch.CheckedChanged += new System.EventHandler(this.chkGoogleLikeSearch_CheckedChanged);
            // 
            // chkSubCode
            // 
            resources.ApplyResources(this.chkSubCode, "chkSubCode");
            this.chkSubCode.Name = "chkSubCode";
            this.chkSubCode.Properties.Caption = resources.GetString("chkSubCode.Properties.Caption");
            // 
            // chkBarCode
            // 
            resources.ApplyResources(this.chkBarCode, "chkBarCode");
            this.chkBarCode.Name = "chkBarCode";
            this.chkBarCode.Properties.Caption = resources.GetString("chkBarCode.Properties.Caption");
            // 
            // chkUDF
            // 
            resources.ApplyResources(this.chkUDF, "chkUDF");
            this.chkUDF.Name = "chkUDF";
            this.chkUDF.Properties.Caption = resources.GetString("chkUDF.Properties.Caption");
            // 
            // cbHasBatchNo
            // 
            resources.ApplyResources(this.cbHasBatchNo, "cbHasBatchNo");
            this.cbHasBatchNo.Name = "cbHasBatchNo";
            this.cbHasBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasBatchNo.Properties.Buttons"))))});
            this.cbHasBatchNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasBatchNo.Properties.Items"),
            resources.GetString("cbHasBatchNo.Properties.Items1"),
            resources.GetString("cbHasBatchNo.Properties.Items2")});
            this.cbHasBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblBatchNo
            // 
            resources.ApplyResources(this.lblBatchNo, "lblBatchNo");
            this.lblBatchNo.Name = "lblBatchNo";
            // 
            // chkItemType
            // 
            resources.ApplyResources(this.chkItemType, "chkItemType");
            this.chkItemType.Name = "chkItemType";
            this.chkItemType.Properties.Caption = resources.GetString("chkItemType.Properties.Caption");
            // 
            // cbBOM
            // 
            resources.ApplyResources(this.cbBOM, "cbBOM");
            this.cbBOM.Name = "cbBOM";
            this.cbBOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBOM.Properties.Buttons"))))});
            this.cbBOM.Properties.Items.AddRange(new object[] {
            resources.GetString("cbBOM.Properties.Items"),
            resources.GetString("cbBOM.Properties.Items1"),
            resources.GetString("cbBOM.Properties.Items2")});
            this.cbBOM.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblBOM
            // 
            resources.ApplyResources(this.lblBOM, "lblBOM");
            this.lblBOM.Name = "lblBOM";
            // 
            // cbHasSerialNo
            // 
            resources.ApplyResources(this.cbHasSerialNo, "cbHasSerialNo");
            this.cbHasSerialNo.Name = "cbHasSerialNo";
            this.cbHasSerialNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasSerialNo.Properties.Buttons"))))});
            this.cbHasSerialNo.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasSerialNo.Properties.Items"),
            resources.GetString("cbHasSerialNo.Properties.Items1"),
            resources.GetString("cbHasSerialNo.Properties.Items2")});
            this.cbHasSerialNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblSerialNo
            // 
            resources.ApplyResources(this.lblSerialNo, "lblSerialNo");
            this.lblSerialNo.Name = "lblSerialNo";
            // 
            // cbIsActive
            // 
            resources.ApplyResources(this.cbIsActive, "cbIsActive");
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIsActive.Properties.Buttons"))))});
            this.cbIsActive.Properties.Items.AddRange(new object[] {
            resources.GetString("cbIsActive.Properties.Items"),
            resources.GetString("cbIsActive.Properties.Items1"),
            resources.GetString("cbIsActive.Properties.Items2")});
            this.cbIsActive.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbStockControl
            // 
            resources.ApplyResources(this.cbStockControl, "cbStockControl");
            this.cbStockControl.Name = "cbStockControl";
            this.cbStockControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbStockControl.Properties.Buttons"))))});
            this.cbStockControl.Properties.Items.AddRange(new object[] {
            resources.GetString("cbStockControl.Properties.Items"),
            resources.GetString("cbStockControl.Properties.Items1"),
            resources.GetString("cbStockControl.Properties.Items2")});
            this.cbStockControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // chkDesc2
            // 
            resources.ApplyResources(this.chkDesc2, "chkDesc2");
            this.chkDesc2.Name = "chkDesc2";
            this.chkDesc2.Properties.Caption = resources.GetString("chkDesc2.Properties.Caption");
            // 
            // chkNote
            // 
            resources.ApplyResources(this.chkNote, "chkNote");
            this.chkNote.Name = "chkNote";
            this.chkNote.Properties.Caption = resources.GetString("chkNote.Properties.Caption");
            // 
            // chkCustItemCode
            // 
            resources.ApplyResources(this.chkCustItemCode, "chkCustItemCode");
            this.chkCustItemCode.Name = "chkCustItemCode";
            this.chkCustItemCode.Properties.Caption = resources.GetString("chkCustItemCode.Properties.Caption");
            // 
            // chkDesc
            // 
            resources.ApplyResources(this.chkDesc, "chkDesc");
            this.chkDesc.Name = "chkDesc";
            this.chkDesc.Properties.Caption = resources.GetString("chkDesc.Properties.Caption");
            // 
            // chkItemGrp
            // 
            resources.ApplyResources(this.chkItemGrp, "chkItemGrp");
            this.chkItemGrp.Name = "chkItemGrp";
            this.chkItemGrp.Properties.Caption = resources.GetString("chkItemGrp.Properties.Caption");
            // 
            // chkFurtherDescription
            // 
            resources.ApplyResources(this.chkFurtherDescription, "chkFurtherDescription");
            this.chkFurtherDescription.Name = "chkFurtherDescription";
            this.chkFurtherDescription.Properties.Caption = resources.GetString("chkFurtherDescription.Properties.Caption");
            // 
            // chkItemCode
            // 
            resources.ApplyResources(this.chkItemCode, "chkItemCode");
            this.chkItemCode.Name = "chkItemCode";
            this.chkItemCode.Properties.Caption = resources.GetString("chkItemCode.Properties.Caption");
            // 
            // pnMid
            // 
            this.pnMid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMid.Controls.Add(this.gctrItem);
            this.pnMid.Controls.Add(this.ucSearchResult1);
            resources.ApplyResources(this.pnMid, "pnMid");
            this.pnMid.Name = "pnMid";
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // FormItemSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.pnMid);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.pnBottom);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormItemSearch";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemSearch_FormClosed);
            this.Load += new System.EventHandler(this.FormItemSearch_Load);
            this.VisibleChanged += new System.EventHandler(this.FormItemSearch_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOK)).EndInit();
            this.pnOK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnEditView)).EndInit();
            this.pnEditView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnCancel)).EndInit();
            this.pnCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            this.pnTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMatchingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGoogleLikeSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSubCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBarCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasSerialNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStockControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemGrp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFurtherDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMid)).EndInit();
            this.pnMid.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Base payload for the script hooks. The form passes pnTop as PanelFilter, pnMid as
        /// PanelGrid and pnBottom as PanelButton, together with gridView1 and itself, so a script
        /// can add controls or change the grid.
        /// </summary>
        public class FormEventArgs {
            private PanelControl myPanelFilter;
            private PanelControl myPanelGrid;
            private PanelControl myPanelButton;
            private GridView myGridView;
            private FormItemSearch myForm;

            public FormEventArgs(PanelControl pnlFilter, PanelControl pnlGrid, PanelControl pnlButton, GridView gridView, FormItemSearch form) {
                this.myPanelFilter = pnlFilter;
                this.myPanelGrid = pnlGrid;
                this.myPanelButton = pnlButton;
                this.myGridView = gridView;
                this.myForm = form;
            }

            public PanelControl PanelFilter {
                get {
                    return this.myPanelFilter;
                }
            }

            public PanelControl PanelGrid {
                get {
                    return this.myPanelGrid;
                }
            }

            public PanelControl PanelButton {
                get {
                    return this.myPanelButton;
                }
            }

            public GridView GridView {
                get {
                    return this.myGridView;
                }
            }

            public FormItemSearch Form {
                get {
                    return this.myForm;
                }
            }
        }
        /// <summary>
        /// Passed to OnFormInitialize at the end of the constructor.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(PanelControl pnlFilter, PanelControl pnlGrid, PanelControl pnlButton, GridView gridView, FormItemSearch form)
                : base(pnlFilter, pnlGrid, pnlButton, gridView, form) { }
        }

        /// <summary>
        /// Passed to OnFormClosed after the settings are saved. Inside FormItemSearch this name
        /// hides the Windows Forms type of the same name, which is why the close handler spells out
        /// System.Windows.Forms.FormClosedEventArgs.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs {
            public FormClosedEventArgs(PanelControl pnlFilter, PanelControl pnlGrid, PanelControl pnlButton, GridView gridView, FormItemSearch form)
                : base(pnlFilter, pnlGrid, pnlButton, gridView, form) { }
        }

        /// <summary>
        /// Passed to OnFormLoadData after a keyword or advanced search, carrying
        /// ItemSearch.ItemTable as bound to the grid.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(PanelControl pnlFilter, PanelControl pnlGrid, PanelControl pnlButton, GridView gridView, FormItemSearch form, DataTable gridDataTable)
                : base(pnlFilter, pnlGrid, pnlButton, gridView, form) {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable {
                get {
                    return myGridDataTable;
                }
            }
        }

        /// <summary>
        /// Passed to OnInquiry before any built-in search runs, carrying the keyword, the criteria
        /// and the database settings. myResultTable is internal so the form can read what the
        /// script left there.
        /// </summary>
        public class OnInquiryArgs : FormEventArgs {
            private string myKeyWord;
            private ItemSearchCriteria myItemSearchCriteria;
            private DBSetting myDBSetting;
            internal DataTable myResultTable;

            public OnInquiryArgs(PanelControl pnlFilter, PanelControl pnlGrid, PanelControl pnlButton, GridView gridView, FormItemSearch form, DBSetting dbSetting, string keyWord, ItemSearchCriteria criteria)
                : base(pnlFilter, pnlGrid, pnlButton, gridView, form) {
                this.myDBSetting = dbSetting;
                this.myKeyWord = keyWord;
                this.myItemSearchCriteria = criteria;
            }

            public string KeyWord {
                get {
                    return myKeyWord;
                }
            }

            public ItemSearchCriteria ItemSearchCriteria {
                get {
                    return myItemSearchCriteria;
                }
            }

            public DBSetting DBSetting {
                get {
                    return myDBSetting;
                }
            }

            /// <summary>
            /// A non-null table replaces the built-in search and is shown as it is, with a false
            /// Tick column added if it has none. Leaving it null lets the normal search run.
            /// </summary>
            public void SetResultTable(DataTable resultTable) {
                myResultTable = resultTable;
            }
        }

        protected delegate void OnDeleteDelegate(DataTable sourceTable, string[] itemCodeList);
    }
}
