/*
 * Builds a DevExpress grid of stock document headers in its constructor, placing fixed columns
 * around the subclass's DocumentColumns. Initialize then adds field formats, a count summary, the
 * subclass's user defined fields and the saved layout. Subclasses supply only the three abstract
 * properties. A hidden tick column becomes the first column and switches multi-selection on when
 * ShowTickColumn is set, and selecting several rows then ticks them. Layout reloads and group
 * panel drawing are passed out through two events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// The master list grid of a stock document (issue, receive, write-off, transfer), shown by
    /// its command form and its search form: a tick column for multi-selection, the document
    /// columns, the document's user defined fields and a saved layout. It is the pattern of
    /// StockUpdateCostGrid; each document names its master UDF table, listing caption and extra
    /// columns.
    /// </summary>
    public abstract class StockDocumentGrid : UserControl
    {
        private readonly DevExpress.XtraGrid.GridControl myGridControl;
        private readonly GridView myGridView;
        /// <summary>
        /// Created first but hidden; ShowTickColumn shows it, and TickColumnFieldName reads and
        /// writes its FieldName.
        /// </summary>
        private readonly GridColumn colTick;
        private readonly DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditTick;
        /// <summary>
        /// Only the Cancelled column uses this editor; its FormatEditValue handler turns the stored
        /// flag into display text.
        /// </summary>
        private readonly DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCancelled;

        protected StockDocumentGrid()
        {
            myGridControl = new DevExpress.XtraGrid.GridControl();
            myGridView = new GridView();
            repositoryItemCheckEditTick = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemTextEditCancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemTextEditCancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(repositoryItemTextEditCancelled_FormatEditValue);

            myGridControl.Dock = DockStyle.Fill;
            myGridControl.MainView = myGridView;
            myGridControl.Name = "myGridControl";
            myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEditTick, repositoryItemTextEditCancelled });
            myGridView.GridControl = myGridControl;
            // GetType in the base constructor returns the concrete subclass, so for example the
            // view of StockAdjustmentGrid is named gridViewStockAdjustmentGrid.
            myGridView.Name = "gridView" + GetType().Name;
            myGridView.OptionsBehavior.AllowIncrementalSearch = true;

            // The tick column is the only editable column; every other column is added read-only.
            colTick = AddColumn("Tick", " ", true);
            colTick.ColumnEdit = repositoryItemCheckEditTick;
            colTick.OptionsColumn.ShowInCustomizationForm = false;
            colTick.Visible = false;
            GridColumn colDocNo = AddColumn("DocNo", "Doc. No.", false);
            AddColumn("DocDate", "Date", false);
            AddColumn("Description", "Description", false);
            // This abstract property is read from the base constructor, before the subclass
            // constructor's body runs, so an override must not rely on state that body sets. Each
            // entry needs at least two strings, field name then caption.
            foreach (string[] column in DocumentColumns)
                AddColumn(column[0], column[1], false);
            AddColumn("PrintCount", "Print Count", false);
            AddColumn("Cancelled", "Cancelled", false).ColumnEdit = repositoryItemTextEditCancelled;
            AddColumn("LastModified", "Last Modified", false);
            AddColumn("LastModifiedUserID", "Last Modified User", false);
            AddColumn("CreatedTimeStamp", "Created Time", false);
            AddColumn("CreatedUserID", "Created User", false);
            // Rows are sorted by document number ascending by default.
            myGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colDocNo, DevExpress.Data.ColumnSortOrder.Ascending) });

            myGridView.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(gridView_CustomDrawGroupPanel);
            myGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(gridView_SelectionChanged);
            Controls.Add(myGridControl);
        }

        /// <summary>The document's own columns shown after Description: { FieldName, Caption } pairs.</summary>
        protected abstract string[][] DocumentColumns { get; }

        /// <summary>The UDF table of the document's master ("ISS", "RCV", "WOFF", "XFER").</summary>
        protected abstract string UDFTableName { get; }

        /// <summary>The page header of the printed list.</summary>
        protected abstract string ListingCaption { get; }

        /// <summary>
        /// Adds a column that is visible from the start and named "col" plus its field name, then
        /// returns it so the caller can set an editor or sort on it.
        /// </summary>
        private GridColumn AddColumn(string fieldName, string caption, bool editable)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Name = "col" + fieldName;
            column.Caption = caption;
            column.OptionsColumn.AllowEdit = editable;
            column.Visible = true;
            myGridView.Columns.Add(column);
            return column;
        }

        [Category("User Control"), Description("Occurs whenever there is a new column appears on the grid.")]
        public event EventHandler ReloadAllColumnsEvent;
        [Category("User Control"), Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            // Forces the grid to finish its setup, so the view exists before formats, UDF columns
            // and the saved layout are applied to it.
            myGridControl.ForceInitialize();

            FormControlUtil xu = new FormControlUtil(dbSetting);
            // DocDate is shown as a date, and the two timestamps as date and time.
            xu.AddField("DocDate", "Date");
            xu.AddField("LastModified", "DateTime");
            xu.AddField("CreatedTimeStamp", "DateTime");
            xu.InitControls(this);

            // Each group row counts its rows by DocNo, shown through the localized record count
            // text with {0} as the number.
            myGridView.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.RecordCount, "{0}"));

            UDF.UDFUtil udfUtil = new UDF.UDFUtil(dbSetting);
            // The UDF columns added come from the table the subclass names, for example ADJ for
            // stock adjustments.
            udfUtil.SetupGrid(myGridView, UDFTableName, false);

            // The saved layout is keyed by the control's Name at the time of this call, so Name
            // must be set before Initialize. When the layout reloads columns, ReloadAllColumns
            // passes the reload on to ReloadAllColumnsEvent.
            CustomizeGridLayout preserveLayout = new CustomizeGridLayout(dbSetting, Name, myGridView, ReloadAllColumns);
            preserveLayout.PageHeader = ListingCaption;
        }

        /// <summary>The SELECT column list of the grid's columns; DocKey always, the tick column never.</summary>
        public string BuildSQLColumns(bool allColumns)
        {
            // Builds the column list from the view's columns. DocKey is always added, and the tick
            // field is always left out.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView, "", allColumns, new string[] { "DocKey" }, new string[] { TickColumnFieldName });
        }

        /// <summary>Ticks every row of a multi-row selection while the tick column shows; never clears.</summary>
        private void gridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Rows are ticked only while the tick column shows; otherwise a selection changes
            // nothing.
            if (!colTick.Visible)
                return;
            int[] selectedRows = myGridView.GetSelectedRows();
            // A single selected row, as from a plain click, ticks nothing. An empty selection gets
            // past this check but then loops over nothing.
            if (selectedRows == null || selectedRows.Length == 1)
                return;
            foreach (int rowHandle in selectedRows)
            {
                // GetDataRow gives null for rows with no DataRow behind them, such as group rows,
                // and those are skipped. The bound table must have a column named
                // TickColumnFieldName, or the assignment throws.
                DataRow row = myGridView.GetDataRow(rowHandle);
                if (row != null)
                    row[TickColumnFieldName] = true;
            }
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // The event is raised only when something has subscribed to it.
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }

        private void gridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Group panel drawing is handed to subscribers, if any. With none, the grid draws the
            // panel as usual.
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        /// <summary>Shows the stored "T" as the localized word for cancelled, anything else as blank.</summary>
        private void repositoryItemTextEditCancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // A null value is left as it is; a value such as "F" shows as blank.
            if (e.Value == null)
                return;
            e.Value = e.Value.ToString() == "T" ? Localizer.GetString(StockStringId.Cancelled) : "";
        }

        [Category("User Control"), Description("The DataSource of the GridControl"), DefaultValue(null)]
        public object DataSource
        {
            get { return myGridControl.DataSource; }
            // Reads and writes go straight to the inner GridControl, so SelectionChanged and the
            // tick column work on whatever is bound here.
            set { myGridControl.DataSource = value; }
        }

        [Category("User Control"), Description("The Main GridControl")]
        public DevExpress.XtraGrid.GridControl GridControl
        {
            get { return myGridControl; }
        }

        [Category("User Control"), Description("The Main GridView")]
        public GridView GridView
        {
            get { return myGridView; }
        }

        [Category("User Control"), DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get { return colTick.FieldName; }
            set
            {
                colTick.FieldName = value;
                // The caption is set back to a single space, so the header stays blank whatever
                // field name is used.
                colTick.Caption = " ";
            }
        }

        /// <summary>Shows the tick column first and turns multi-selection on with it.</summary>
        [Category("User Control"), DefaultValue(false)]
        public bool ShowTickColumn
        {
            get { return colTick.Visible; }
            set
            {
                colTick.Visible = value;
                // Multi-selection follows the tick column, so hiding the column also turns
                // multi-selection off.
                myGridView.OptionsSelection.MultiSelect = value;
                // The column moves to the first position only when it is shown; hiding it leaves
                // the other columns where they are.
                if (value)
                    colTick.VisibleIndex = 0;
            }
        }
    }
}
