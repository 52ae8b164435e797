/*
 * Loads item location price rows pasted from the clipboard as tab-delimited text, shows them in an
 * editable grid with a coloured status per row, and saves them through an ImportItemLocationPrice
 * object created in the constructor. The Copy button parses the clipboard into that object's
 * ImportItemLocationPriceTable and rebinds the grid and status memo to it. Each cell edit pushes
 * its row back with UpdateDataSet, and OK posts any pending edit before SaveDataSet. The New,
 * Update and Error count labels are refreshed after both Copy and OK. A menu item closes this form
 * and opens a similarly named form from the ImportFromExcel2 namespace with the same settings.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemLocationPrice {
    using CYDETOR.Application;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using CYDETOR.XtraUtils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [SingleInstanceThreadForm]
    public class FormImportItemLocationPrice : XtraForm {
        private DBSetting myDBSetting;
        /// <summary>
        /// Created in the constructor before any grid event can fire; it supplies the grid's data
        /// table and the Item, ItemUOM and Location tables that gvMaster_CustomDrawCell checks
        /// against.
        /// </summary>
        private ImportItemLocationPrice myImportItemLocationPrice;
        private ItemLookupEditBuilder myItemLookupEditBuilder;
        private LocationLookupEditBuilder myLocationLookupEditBuilder;
        /// <summary>
        /// Kept so FilterItemCode can narrow the UOM lookup to the focused row's ItemCode.
        /// </summary>
        private ItemUOMLookupEditBuilder myItemUOMLookupEditBuilder;
        /// <summary>
        /// Both values are only passed on, to LaunchAppForm and InitForm, when another form is
        /// opened.
        /// </summary>
        private string myMainFormText;
        private BarManager myMainBarManager;
        private IContainer components;
        private PanelHeader panelHeader1;
        private MemoEdit memoedtStatusDesc;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private PanelControl panelControl4;
        private PanelControl panelControl5;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemCode;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemUOM;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditLocation;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnCopy;
        private SimpleButton sbtnOK;
        private SplitterControl splitterControl1;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colMaxQty;
        private GridColumn colMinQty;
        private GridColumn colNormalLevel;
        private GridColumn colPrice;
        private GridColumn colReOLevel;
        private GridColumn colRowNo;
        private GridColumn colStatus;
        private GridColumn colSuccessed;
        private GridColumn colUOM;
        private GridControl gctrReport;
        private GridView gridView2;
        private GridView gvMaster;
        private Label label1;
        private Label label4;
        private Label label6;
        private Label lblError;
        private Label lblNew;
        private Label lblUpdate;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;

        /// <summary>
        /// InitializeComponent must run first, because every later step uses the designer-created
        /// controls.
        /// </summary>
        public FormImportItemLocationPrice(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager) {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;
            this.myImportItemLocationPrice = ImportItemLocationPrice.Create(this.myDBSetting);
            // The instance is not stored; it is only constructed for gvMaster under this form's
            // Name.
            new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvMaster);
            this.InitLookupEdit();
            this.InitializeFormControl();
        }

        /// <summary>
        /// Close comes first; the fields LaunchAppForm reads stay set, so the replacement form
        /// still gets the same settings, main form text and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            base.Close();
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemLocationPrice.FormImportItemLocationPrice).AssemblyQualifiedName);
        }

        /// <summary>
        /// Acts only when the UOM column is focused and a data row exists, calling FilterItemCode
        /// with that row's ItemCode; for example, a row with ItemCode "A" passes "A".
        /// </summary>
        private void FilterItemCode() {
            if (this.gvMaster.FocusedColumn != null) {
                string text = this.gvMaster.FocusedColumn.FieldName;
                if (text == "UOM") {
                    DataRow row = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
                    if (row != null) {
                        this.myItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// The whole edited row is handed back on every cell change, not just the changed value.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e) {
            if (this.myImportItemLocationPrice != null) {
                DataRow row = this.gvMaster.GetDataRow(e.RowHandle);
                if (row != null) {
                    this.myImportItemLocationPrice.UpdateDataSet(row);
                }
            }
        }

        /// <summary>
        /// Lookup editors may not show a value that is missing from their lookup table, so for such
        /// values the raw imported text is drawn instead. Rows.Contains needs primary keys on these
        /// tables: a single key for items and locations, and a two-part key, ItemCode then UOM, for
        /// ItemUOMTable.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            object fieldValue = this.gvMaster.GetDataRow(e.RowHandle);
            string fieldName = e.Column.FieldName;
            if ((fieldName == "ItemCode") && !this.myImportItemLocationPrice.ItemTable.Rows.Contains(((DataRow) fieldValue)["ItemCode"])) {
                e.DisplayText = ((DataRow) fieldValue)["ItemCode"].ToString();
            }
            if ((fieldName == "UOM") && !this.myImportItemLocationPrice.ItemUOMTable.Rows.Contains(new object[]{ ((DataRow) fieldValue)["ItemCode"], ((DataRow) fieldValue)["UOM"] })) {
                e.DisplayText = ((DataRow) fieldValue)["UOM"].ToString();
            }
            if ((fieldName == "Location") && !this.myImportItemLocationPrice.LocationTable.Rows.Contains(((DataRow) fieldValue)["Location"])) {
                e.DisplayText = ((DataRow) fieldValue)["Location"].ToString();
            }
        }

        /// <summary>
        /// UpdateData posts the pending edit before filtering, so an ItemCode just typed is already
        /// in the row when the UOM filter reads it; for example, typing "B" and tabbing to UOM
        /// filters by "B".
        /// </summary>
        private void gvMaster_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
            this.FilterItemCode();
        }

        /// <summary>
        /// Does the same as a column change when focus moves to another row, but only for events
        /// raised by a GridView.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if (sender is GridView) {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                this.FilterItemCode();
            }
        }

        /// <summary>
        /// Colours only the Status column by comparing its text with the localized New, Update and
        /// Error strings; any other text stays white.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            if (e.Column.FieldName == "Status") {
                GridView view = (GridView) sender;
                object cellValue = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color cellColor = Color.White;
                if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New)) {
                    cellColor = Color.Green;
                } else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update)) {
                    cellColor = Color.Yellow;
                } else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error)) {
                    cellColor = Color.Red;
                }
                e.Appearance.BackColor = cellColor;
                // The foreground is derived from the chosen background, so the text contrasts with
                // green, yellow, red or white.
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Callback passed to ThreadForm to set up a newly launched form, which is maximized unless
        /// its attribute sets another state. With a main bar manager, forms that carry
        /// SingleInstanceThreadForm or implement IAppForm are merged into the main menu unless the
        /// attribute turns merging off. Other forms, and all forms when there is no main bar
        /// manager, get their own Window menu and the main text appended, so "Import" with main
        /// text "App" becomes "Import - App".
        /// </summary>
        private void InitForm(Form form) {
            FormWindowState maximized = FormWindowState.Maximized;
            if (this.myMainBarManager != null) {
                bool mergeMainMenu = true;
                Type type = form.GetType();
                object[] customAttributes = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if ((customAttributes.Length > 0) || (type.GetInterface("IAppForm") != null)) {
                    if (customAttributes.Length > 0) {
                        SingleInstanceThreadFormAttribute attribute = customAttributes[0] as SingleInstanceThreadFormAttribute;
                        maximized = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }
                    if (mergeMainMenu) {
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, this.myMainFormText);
                    }
                } else {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + this.myMainFormText;
                }
            } else {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + this.myMainFormText;
            }
            form.WindowState = maximized;
        }

        /// <summary>
        /// Fills the repository lookups used by the ItemCode, Location and UOM columns, each
        /// through its builder and the database settings.
        /// </summary>
        private void InitLookupEdit() {
            this.myItemLookupEditBuilder = ItemLookupEditBuilder.Create();
            this.myItemLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditItemCode, this.myDBSetting);
            this.myLocationLookupEditBuilder = new LocationLookupEditBuilder();
            this.myLocationLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditLocation, this.myDBSetting);
            this.myItemUOMLookupEditBuilder = new ItemUOMLookupEditBuilder();
            this.myItemUOMLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditItemUOM, this.myDBSetting);
        }

        /// <summary>
        /// Registers Price under the Price category and the four quantity columns under Quantity,
        /// then applies these settings to this form's controls.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("Price", "Price");
            util.AddField("MinQty", "Quantity");
            util.AddField("MaxQty", "Quantity");
            util.AddField("NormalLevel", "Quantity");
            util.AddField("ReOLevel", "Quantity");
            util.InitControls(this);
        }

        /// <summary>
        /// ThreadForm receives the target class name plus a constructor signature of DBSetting's
        /// runtime type, string and BarManager with matching arguments, so the target form needs a
        /// constructor taking these, as this form has.
        /// </summary>
        private void LaunchAppForm(string className) {
            new ThreadForm(className, new Type[] { this.myDBSetting.GetType(), this.myMainFormText.GetType(), typeof(BarManager) }, new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager }, new ThreadForm.InitForm(this.InitForm)).Show();
        }

        /// <summary>
        /// Empty clipboard text and unparsable text each produce their own error message and leave
        /// the grid's data source unchanged. An ExternalException raised while the clipboard is
        /// read or parsed is reported instead of propagating.
        /// </summary>
        private void ProcessClipboard() {
            try {
                string ss = this.ucClipboardDataEncoding.GetClipboardText();
                if (ss.Length > 0) {
                    if (this.myImportItemLocationPrice.ImportFromTabDelimitedText(ss)) {
                        // Commits the row being edited before the data source is replaced.
                        this.gctrReport.MainView.UpdateCurrentRow();
                        this.gctrReport.DataSource = this.myImportItemLocationPrice.ImportItemLocationPriceTable;
                        this.gctrReport.ForceInitialize();
                        // Existing bindings are cleared first because binding EditValue a second
                        // time would throw; the memo then follows StatusDesc of the current row.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", this.myImportItemLocationPrice.ImportItemLocationPriceTable, "StatusDesc");
                    } else {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_InvalidImportData));
                    }
                } else {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ClipboardIsNothing));
                }
            } catch (ExternalException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ClipboardError));
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e) {
            base.Close();
        }

        /// <summary>
        /// The wait cursor is restored in finally, and master rows are expanded and counts
        /// refreshed even if the import failed or threw.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e) {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                this.ProcessClipboard();
            } finally {
                Cursor.Current = current;
                // Passes each value from 0 to RowCount - 1 to ExpandMasterRow as a row handle.
                for (int i = 0; i < this.gvMaster.RowCount; i++) {
                    this.gvMaster.ExpandMasterRow(i);
                }
                this.lblNew.Text = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_NewRecord) + this.myImportItemLocationPrice.CalculateNewStatus();
                this.lblUpdate.Text = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_UpdateRecord) + this.myImportItemLocationPrice.CalculateUpdateStatus();
                this.lblError.Text = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_ErrorRecord) + this.myImportItemLocationPrice.CalculateErrorStatus();
            }
        }

        /// <summary>
        /// The grid edit is posted first, so a value still in the editor is saved. On success
        /// DialogResult is reset to None before the success message is shown. A DataAccessException
        /// is shown as an error; any other exception propagates once the finally block has restored
        /// the cursor and refreshed the counts.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e) {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                if (this.myImportItemLocationPrice.SaveDataSet()) {
                    base.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }
            } catch (DataAccessException exception) {
                AppMessage.ShowErrorMessage(this, exception.Message);
            } finally {
                Cursor.Current = current;
                this.lblNew.Text = Localizer.GetString(ImportExportStringId.Code_NewRecord) + this.myImportItemLocationPrice.CalculateNewStatus();
                this.lblUpdate.Text = Localizer.GetString(ImportExportStringId.Code_UpdateRecord) + this.myImportItemLocationPrice.CalculateUpdateStatus();
                this.lblError.Text = Localizer.GetString(ImportExportStringId.Code_ErrorRecord) + this.myImportItemLocationPrice.CalculateErrorStatus();
            }
        }

        /// <summary>
        /// Disposes the designer container, including barManager1, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it wires gvMaster's draw, style, focus and value events, binds the
        /// three lookups to the ItemCode, UOM and Location columns, and makes Status, Successed and
        /// RowNo read-only. It also sets sbtnCancel as the CancelButton and places barButtonItem1
        /// on the main menu bar.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportItemLocationPrice));
            this.panelControl1 = new PanelControl();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.sbtnCopy = new SimpleButton();
            this.label1 = new Label();
            this.panelControl2 = new PanelControl();
            this.panelControl5 = new PanelControl();
            this.gctrReport = new GridControl();
            this.gvMaster = new GridView();
            this.colStatus = new GridColumn();
            this.colSuccessed = new GridColumn();
            this.colItemCode = new GridColumn();
            this.repositoryItemLookUpEditItemCode = new RepositoryItemLookUpEdit();
            this.colUOM = new GridColumn();
            this.repositoryItemLookUpEditItemUOM = new RepositoryItemLookUpEdit();
            this.colLocation = new GridColumn();
            this.repositoryItemLookUpEditLocation = new RepositoryItemLookUpEdit();
            this.colPrice = new GridColumn();
            this.colMinQty = new GridColumn();
            this.colMaxQty = new GridColumn();
            this.colNormalLevel = new GridColumn();
            this.colReOLevel = new GridColumn();
            this.colRowNo = new GridColumn();
            this.gridView2 = new GridView();
            this.lblError = new Label();
            this.lblUpdate = new Label();
            this.lblNew = new Label();
            this.panelControl3 = new PanelControl();
            this.memoedtStatusDesc = new MemoEdit();
            this.label4 = new Label();
            this.panelControl4 = new PanelControl();
            this.label6 = new Label();
            this.sbtnCancel = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            this.splitterControl1 = new SplitterControl();
            this.panelHeader1 = new PanelHeader();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barButtonItem1 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barSubItem1 = new BarSubItem();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize) this.panelControl2).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize) this.panelControl5).BeginInit();
            this.panelControl5.SuspendLayout();
            ((ISupportInitialize) this.gctrReport).BeginInit();
            ((ISupportInitialize) this.gvMaster).BeginInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditItemCode).BeginInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditItemUOM).BeginInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditLocation).BeginInit();
            ((ISupportInitialize) this.gridView2).BeginInit();
            ((ISupportInitialize) this.panelControl3).BeginInit();
            this.panelControl3.SuspendLayout();
            ((ISupportInitialize) this.memoedtStatusDesc.Properties).BeginInit();
            ((ISupportInitialize) this.panelControl4).BeginInit();
            this.panelControl4.SuspendLayout();
            ((ISupportInitialize) this.barManager1).BeginInit();
            base.SuspendLayout();
            this.panelControl1.BorderStyle = BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new EventHandler(this.sbtnCopy_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.Green;
            this.label1.Name = "label1";
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.gctrReport);
            this.panelControl5.Name = "panelControl5";
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemLookUpEditItemCode, this.repositoryItemLookUpEditLocation, this.repositoryItemLookUpEditItemUOM });
            this.gctrReport.ViewCollection.AddRange(new BaseView[] { this.gvMaster, this.gridView2 });
            this.gvMaster.Columns.AddRange(new GridColumn[] { this.colStatus, this.colSuccessed, this.colItemCode, this.colUOM, this.colLocation, this.colPrice, this.colMinQty, this.colMaxQty, this.colNormalLevel, this.colReOLevel, this.colRowNo });
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsView.ColumnAutoWidth = false;
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
            this.gvMaster.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gvMaster_FocusedRowChanged);
            this.gvMaster.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.gvMaster_FocusedColumnChanged);
            this.gvMaster.CellValueChanged += new CellValueChangedEventHandler(this.gvMaster_CellValueChanged);
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repositoryItemLookUpEditItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            resources.ApplyResources(this.repositoryItemLookUpEditItemCode, "repositoryItemLookUpEditItemCode");
            this.repositoryItemLookUpEditItemCode.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditItemCode.Buttons")) });
            this.repositoryItemLookUpEditItemCode.Name = "repositoryItemLookUpEditItemCode";
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.ColumnEdit = this.repositoryItemLookUpEditItemUOM;
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            resources.ApplyResources(this.repositoryItemLookUpEditItemUOM, "repositoryItemLookUpEditItemUOM");
            this.repositoryItemLookUpEditItemUOM.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditItemUOM.Buttons")) });
            this.repositoryItemLookUpEditItemUOM.Name = "repositoryItemLookUpEditItemUOM";
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.ColumnEdit = this.repositoryItemLookUpEditLocation;
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            resources.ApplyResources(this.repositoryItemLookUpEditLocation, "repositoryItemLookUpEditLocation");
            this.repositoryItemLookUpEditLocation.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditLocation.Buttons")) });
            this.repositoryItemLookUpEditLocation.Name = "repositoryItemLookUpEditLocation";
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            this.gridView2.GridControl = this.gctrReport;
            this.gridView2.Name = "gridView2";
            this.lblError.ForeColor = Color.Red;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            this.lblUpdate.ForeColor = Color.Yellow;
            resources.ApplyResources(this.lblUpdate, "lblUpdate");
            this.lblUpdate.Name = "lblUpdate";
            this.lblNew.ForeColor = Color.Green;
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.panelControl3.BorderStyle = BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            this.panelControl3.Controls.Add(this.lblNew);
            this.panelControl3.Controls.Add(this.lblUpdate);
            this.panelControl3.Controls.Add(this.lblError);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Name = "label4";
            this.panelControl4.BorderStyle = BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label6);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.Green;
            this.label6.Name = "label6";
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.barButtonItem1, this.barSubItem1 });
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barButtonItem1, true) });
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnCancel;
            base.Controls.Add(this.panelControl2);
            base.Controls.Add(this.splitterControl1);
            base.Controls.Add(this.panelControl3);
            base.Controls.Add(this.panelControl4);
            base.Controls.Add(this.panelControl1);
            base.Controls.Add(this.panelHeader1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.Name = "FormImportItemLocationPrice";
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize) this.panelControl2).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((ISupportInitialize) this.panelControl5).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((ISupportInitialize) this.gctrReport).EndInit();
            ((ISupportInitialize) this.gvMaster).EndInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditItemCode).EndInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditItemUOM).EndInit();
            ((ISupportInitialize) this.repositoryItemLookUpEditLocation).EndInit();
            ((ISupportInitialize) this.gridView2).EndInit();
            ((ISupportInitialize) this.panelControl3).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((ISupportInitialize) this.memoedtStatusDesc.Properties).EndInit();
            ((ISupportInitialize) this.panelControl4).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((ISupportInitialize) this.barManager1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
