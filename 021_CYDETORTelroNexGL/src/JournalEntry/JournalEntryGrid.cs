/*
 * Wraps a read-only journal entry grid in a user control that the host fills through DataSource
 * after calling Initialize once with a database setting. Initialize stores the setting, applies
 * user-defined-field setup, field formats and the saved layout, records where the two currency
 * columns start, and registers a listener with the module controller; Dispose removes that same
 * listener through the stored setting. Module notifications are passed to the UI thread and then
 * show or hide the currency columns. Layout events rebuild the group summaries only when the set
 * of summarised columns changes. Selecting several rows sets the tick field on each of them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class JournalEntryGrid : UserControl
    {
        /// <summary>
        /// Visible positions to restore for the currency columns when multi-currency is enabled.
        /// They are first read from the designer layout in Initialize, and SetModuleFeature updates
        /// them whenever it hides a column that was shown.
        /// </summary>
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        /// <summary>
        /// Kept in a field so that the same delegate instance passed to AddListener can be passed
        /// to RemoveListener in Dispose.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        private DBSetting myDBSetting;
        protected DecimalSetting myDecimalSetting;

        public JournalEntryGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the grid is used, because the module listener, the decimal
        /// setting and the formats all depend on the setting stored here.
        /// </summary>
        public void Initialize(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            gridControlMain.ForceInitialize();
            new UDFUtil(myDBSetting).SetupReadOnlyGrid(this.gridViewMain, "JE", false);

            // These positions are read before SetModuleFeature runs, because that call may set
            // both columns to -1 and so lose the designer positions.
            myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
            SetModuleFeature();

            // Maps field names to format kinds (date, date-time, currency, rate) and applies them
            // to the controls in this user control through InitControls.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxDate", "Date");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("TotalDR", "Currency");
            formControlUtil.AddField("NetTotalDR", "Currency");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);

            // The layout helper gets ReloadAllColumns as its callback, which passes the notice on
            // to ReloadAllColumnsEvent; the created object is not kept here.
            new CustomizeGridLayout(myDBSetting, Name, gridViewMain,
                ReloadAllColumns);

            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Builds the SQL column list from the grid view's columns using alias "A". DocKey is
        /// passed as a column to add, and the tick field, Month and Year are passed as names to
        /// leave out; allColumns is passed through unchanged.
        /// </summary>
        public string BuildSQLColumns(bool allColumns)
        {
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewMain.Columns.View, "A",
                allColumns, new string[] { "DocKey" },
                new string[] { TickColumnFieldName, "Month", "Year" });
        }

        #region Manage tick column
        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True.")]
        [DefaultValue("Tick")]
        [Category("User Control")]
        public string TickColumnFieldName
        {
            get { return colTick.FieldName; }
            set
            {
                colTick.FieldName = value;
                // The caption is a single space, so the header of the checkbox column shows no
                // text.
                colTick.Caption = " ";
            }
        }

        /// <summary>
        /// Specify whether the Tick Column will be show or hide, default is hide.
        /// </summary>
        [Description("Specify whether the Tick Column will be show or hide, default is hide.")]
        [DefaultValue(false)]
        [Category("User Control")]
        public bool ShowTickColumn
        {
            get { return colTick.Visible; }
            set
            {
                colTick.Visible = value;
                // Multi-select follows the tick column, so hiding the ticks also stops the user
                // from selecting several rows. Showing the column moves it to the far left.
                gridViewMain.OptionsSelection.MultiSelect = value;
                if (value)
                {
                    colTick.VisibleIndex = 0;
                }
            }
        }

        /// <summary>
        /// Runs only while ticks are shown and two or more rows are selected, and then sets the
        /// tick field to true on each selected data row. Example: selecting rows 3 to 5 ticks those
        /// three rows. A selection of one row or none leaves the ticks alone, and this handler
        /// never clears a tick.
        /// </summary>
        private void gridViewStockMain_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (colTick.Visible)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows == null)
                    return;
                if (selectedRows.Length == 0 || selectedRows.Length == 1)
                    return;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    // Rows with no DataRow behind them, such as group rows, return null and are
                    // skipped.
                    DataRow selectedRow = view.GetDataRow(selectedRows[i]);
                    if (selectedRow != null)
                        selectedRow[TickColumnFieldName] = true;
                }
            }
        }
        #endregion

        [Description("Occurs whenever there is a new column appears on the grid.")]
        [Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        [Description("Occurs whenever there is a manually custom draw string on the grid group panel.")]
        [Category("User Control")]
        public event DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler DrawGroupPanelEvent;

        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the thread that owns this control and returns at
        /// once. The column changes therefore run on the UI thread, whichever thread raised the
        /// notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Rebuilds the group summaries only when a key string changes. The key is "DocNo" alone,
        /// or "DocNoNetTotalDR" while the total column is visible. Example: hiding colTotalDR
        /// changes the key from "DocNoNetTotalDR" to "DocNo", so the list is cleared and only the
        /// count is added again; a later layout event with the same key does nothing.
        /// </summary>
        private void InitGroupSummary()
        {
            StringBuilder sb = new StringBuilder(40);
            sb.Append("DocNo");
            if (colTotalDR.Visible)
            {
                sb.Append("NetTotalDR");
            }
            string groupSummaryId = sb.ToString();
            if (groupSummaryId != myGroupSummaryId)
            {
                myGroupSummaryId = groupSummaryId;
                gridViewMain.GroupSummary.Clear();
                gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null,
                    Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));

                if (colTotalDR.Visible)
                {
                    // The sum text uses the currency format string from the decimal setting,
                    // wrapped in the localized sum label.
                    gridViewMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotalDR", null,
                        Localizer.GetString(GridGroupSummaryItemStringId.Sum,
                        myDecimalSetting.GetCurrencyFormatString(0)));
                }
            }
        }

        /// <summary>
        /// Fires on every layout change, but summaries are set up only once data is bound.
        /// </summary>
        private void gridViewStockMain_Layout(object sender, EventArgs e)
        {
            if (this.DataSource != null)
            {
                InitGroupSummary();
            }
        }

        [DefaultValue(null)]
        [Description("The DataSource of the GridControl")]
        [Category("User Control")]
        public object DataSource
        {
            get { return gridControlMain.DataSource; }
            set { gridControlMain.DataSource = value; }
        }

        #region Internal Notifier
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
            {
                ReloadAllColumnsEvent(sender, e);
            }
        }
        #endregion

        private void SetModuleFeature()
        {
            ModuleController c = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Each time multi-currency is found disabled, the current positions of columns that
            // are still shown are saved first and then both columns are hidden with -1. A later
            // enable restores the saved positions.
            if (!c.MultiCurrency.Enable)
            {
                // The check for a shown column keeps a second disable from overwriting the saved
                // position with -1.
                if (colCurrencyCode.VisibleIndex >= 0)
                    myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
                if (colCurrencyRate.VisibleIndex >= 0)
                    myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
            }
            else
            {
                // Puts back the last saved positions; if multi-currency was never disabled, these
                // are the positions read in Initialize.
                colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
                colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
            }
            // The currency columns are also removed from the customization form while disabled, so
            // the user cannot show them again from there.
            colCurrencyCode.OptionsColumn.ShowInCustomizationForm = c.MultiCurrency.Enable;
            colCurrencyRate.OptionsColumn.ShowInCustomizationForm = c.MultiCurrency.Enable;
        }

        private void gridViewMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
            {
                DrawGroupPanelEvent(sender, e);
            }
        }

        [Description("The Main GridControl")]
        [Category("User Control")]
        public GridControl GridControl
        {
            get { return gridControlMain; }
        }

        [Description("The Main GridView")]
        [Category("User Control")]
        public GridView GridView
        {
            get { return gridViewMain; }
        }

        /// <summary>
        /// Starts empty so that the first InitGroupSummary call always builds the summaries,
        /// because its key is never empty.
        /// </summary>
        private string myGroupSummaryId = "";

        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(JournalEntryGridStringId.Cancelled);
            else
                e.Value = "";
        }

        /// <summary>
        /// A stored "T" shows as the localized cancelled text and any other value shows blank, so
        /// "F" displays as empty; a null value is left unchanged.
        /// </summary>
        private void repositoryItemTextEditCancelled_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(JournalEntryGridStringId.Cancelled);
            else
                e.Value = "";
        }

    }
}
