/*
 * A WinForms user control that wraps a DevExpress grid listing consignment documents, sorted by
 * document date descending, with an optional tick column for marking rows. Callers bind rows
 * through DataSource and call Initialize with a DBSetting. Initialize sets date formats, the
 * per-group count summary and UDF columns, and creates the sales-agent filter helper used when
 * drawing the group panel. When the control has a parent form, it also creates a layout customizer
 * whose reload callback is re-raised as ReloadAllColumnsEvent. While the tick column is visible,
 * selecting several rows writes true into each selected row's tick field.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public partial class ConsignmentGrid : UserControl
    {
        public ConsignmentGrid()
        {
            InitializeComponent();
        }

        #region PublicProperties

        [DescriptionAttribute("The DataSource of the GridControl"),
        Category("User Control"),
        DefaultValue(null)]
        public object DataSource
        {
            get
            {
                return this.myGridControl.DataSource;
            }
            set
            {
                this.myGridControl.DataSource = value;
            }
        }

        [DescriptionAttribute("The Main GridControl"),
        Category("User Control")]
        public DevExpress.XtraGrid.GridControl GridControl
        {
            get
            {
                return this.myGridControl;
            }
        }

        [DescriptionAttribute("The Main GridView"),
        Category("User Control")]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get
            {
                return this.myGridView;
            }
        }

        [DescriptionAttribute("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."),
        Category("User Control"),
        DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get
            {
                return this.colTick.FieldName;
            }
            // The caption is set to a single space so the tick column header shows no text,
            // whatever field it is bound to.
            set
            {
                this.colTick.FieldName = value;
                this.colTick.Caption = " ";
            }
        }

        [DescriptionAttribute("Specify whether the Tick Column will be show or hide, default is hide."),
        Category("User Control"),
        DefaultValue(false)]
        public bool ShowTickColumn
        {
            get
            {
                return this.colTick.Visible;
            }
            // Multi-select follows the tick column's visibility, because
            // myGridView_SelectionChanged ticks rows from the current selection; when shown, the
            // column is moved to the first position.
            set
            {
                this.colTick.Visible = value;

                this.myGridView.OptionsSelection.MultiSelect = value;
                if (value)
                {
                    this.colTick.VisibleIndex = 0;
                }
            }
        }

        [DescriptionAttribute("The CustomizeGridLayout object of the main GridView."),
        Category("User Control"), DefaultValue(null), Browsable(false)]
        public CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout GridLayout
        {
            // Stays null until Initialize runs while the control sits on a form.
            get
            {
                return myGridLayout;
            }
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Call this once the control is on a form: ParentForm is checked here, and if it is null
        /// GridLayout stays null.
        /// </summary>
        public void Initialize(CYDETOR.Data.DBSetting dbSetting)
        {
            myFilterByAgentHelper = new TelroNex.XtraUtils.FilterByAgentHelper(dbSetting);

            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(dbSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);

            InitGroupSummary();

            new TelroNex.UDF.UDFUtil(dbSetting).SetupGrid(myGridView, "CSGN", false);
            // The tick column is made editable after the FormControlUtil and UDF setup calls, so
            // these settings are the last applied to that column.
            this.colTick.OptionsColumn.ReadOnly = false;
            this.colTick.OptionsColumn.AllowEdit = true;

            if (this.ParentForm != null)
            {
                myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.ParentForm.Name, myGridView, new System.EventHandler(ReloadAllColumns));
            }
        }

        public void EndEdit()
        {
            GridViewUtils.UpdateData(this.myGridView);
        }

        /// <summary>
        /// Returns null when the focused handle is not a data row, for example a group row or an
        /// empty grid.
        /// </summary>
        public DataRow GetFocusedDataRow()
        {
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        /// <summary>
        /// DocKey is passed in the first name array and the listed names in the second.
        /// Exclude3ColumnList and Exclude4ColumnList differ only in that second list. Any other
        /// enum value returns an empty string.
        /// </summary>
        public string BuildSQLColumnList(bool includeAllColumns, ExcludeNoColumnList exclude)
        {
            string sql = "";
            if (exclude == ExcludeNoColumnList.Exclude3ColumnList)
            {
                sql = TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey" }, new string[] { "Delete", "Year", "YearMonth" });
            }
            else if (exclude == ExcludeNoColumnList.Exclude4ColumnList)
            {
                sql = TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView.Columns.View, "", includeAllColumns, new string[] { "DocKey" }, new string[] { "ToBeUpdate", "Tick", "Month", "Year", "YearMonth" });
            }

            return sql;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Forwards the layout customizer's callback to subscribers; the null check avoids a
        /// NullReferenceException when nobody has subscribed.
        /// </summary>
        private void ReloadAllColumns(object sender, System.EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
            {
                ReloadAllColumnsEvent(sender, e);
            }
        }

        [Category("User Control"),
        Description("Occurs whenever there is a new column appears on the grid.")]
        public event System.EventHandler ReloadAllColumnsEvent;

        #endregion

        #region PrivateMethod

        /// <summary>
        /// Clearing first keeps repeated Initialize calls from stacking duplicate summaries; each
        /// group shows its DocNo count through the localized format, where {0} is the count.
        /// </summary>
        private void InitGroupSummary()
        {
            myGridView.GroupSummary.Clear();
            myGridView.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.ItemCount, "{0}"));
        }

        #endregion

        /// <summary>
        /// A single selected row is ignored, so a plain click ticks nothing. Selecting rows 3 to 5
        /// sets the tick field true on those three rows. Ticks are only ever set here, never
        /// cleared, and group rows, whose GetDataRow result is null, are skipped.
        /// </summary>
        private void myGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.colTick.Visible)
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows == null || selectedRows.Length == 1) return;

                for (int i = 0; i < selectedRows.Length; i++)
                {
                    DataRow row = view.GetDataRow(selectedRows[i]);
                    if (row != null)
                    {
                        row[this.colTick.FieldName] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Display formatter for the Cancelled column: "T" shows the localized cancelled text, any
        /// other non-null value shows blank, and null is left as is.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(ConsignmentStringId.Cancelled);
            else
                e.Value = "";
        }

        /// <summary>
        /// Draws the sales-agent filter text only after Initialize has created the helper; before
        /// that the group panel is drawn normally.
        /// </summary>
        private void myGridView_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if (myFilterByAgentHelper != null)
                myFilterByAgentHelper.DrawFilterBySalesAgent(sender, e);
        }
    }
}
