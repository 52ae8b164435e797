/*
 * Shows capital goods rows (code, description, commence and disposal dates, lost flag, interval
 * count) in a DevExpress grid bound to whatever DataSource the host assigns. The host calls
 * Initialize after the control is on a form, so field formats are set and, when a parent form
 * exists, a layout object is attached. An optional tick column marks rows, and selecting several
 * rows ticks every one of them. Pressing Enter, or double-clicking while a data row is focused,
 * raises SimpleEnterEvent so the host can act on the chosen row.
 */
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.GSTProcessor {
	public partial class GSTCapitalGoodsGrid : UserControl {

        /// <summary>
        /// Stays null until Initialize runs while ParentForm is set, so GridLayout can return null.
        /// </summary>
        TelroNex.XtraUtils.CustomizeGridLayout myGridLayout = null;

		public GSTCapitalGoodsGrid() {
			InitializeComponent();
		}

        #region Public Properties and Events

        [Description("The DataSource of the GridControl"), Category("User Control"), DefaultValue(null)]
        public object DataSource {
            get { return this.myGridControl.DataSource; }
            set { this.myGridControl.DataSource = value; }
        }

        [Description("The Main GridControl"), Category("User Control")]
        public DevExpress.XtraGrid.GridControl GridControl { get { return this.myGridControl; } }

        [Description("The Main GridView"), Category("User Control")]
        public DevExpress.XtraGrid.Views.Grid.GridView GridView { get { return this.myGridView; } }

        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."), Category("User Control"), DefaultValue("Tick")]
        public string TickColumnFieldName {
            get { return this.colCheck.FieldName; }
            // Clears the caption so the tick column header is blank whatever field it binds to.
            set { this.colCheck.FieldName = value; this.colCheck.Caption = ""; }
        }

        [Description("Specify whether the Tick Column will be show or hide, default is hide."), Category("User Control"), DefaultValue(false)]
        public bool ShowTickColumn {
            get { return this.colCheck.Visible; }
            set {
                this.colCheck.Visible = value;
                this.colCheck.OptionsColumn.AllowEdit = value;
                // Multi-select follows the tick column, so hiding the column overrides the
                // designer's MultiSelect setting once this setter runs.
                this.myGridView.OptionsSelection.MultiSelect = value;
                if (value) {
                    // Puts the tick column at the left edge whenever it is shown.
                    this.colCheck.VisibleIndex = 0;
                }
            }
        }

        [Description("The CustomizeGridLayout object of the main GridView."), Category("User Control"), DefaultValue(null), Browsable(false)]
        public TelroNex.XtraUtils.CustomizeGridLayout GridLayout { get { return this.myGridLayout; } }

        [Description("Occurs whenever there is a new column appears on the grid."), Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        /// <summary>
        /// Raised on Enter in the grid, or on a double-click while a data row is focused; the grid
        /// control is passed as sender.
        /// </summary>
        public event EventHandler SimpleEnterEvent;

        #endregion

		#region Public Methods

        public void Initialize(DBSetting dbSetting) {

            TelroNex.XtraUtils.FormControlUtil formControl = new TelroNex.XtraUtils.FormControlUtil(dbSetting);

            // Registers the date and integer fields before InitControls is run over this control.
            formControl.AddField("CommenceDate", "Date");
            formControl.AddField("DisposalDate", "Date");

            formControl.AddField("NumOfInterval", "Integer");

            formControl.InitControls(this);

            // Set after InitControls so these are the options left in force on the tick column.
            colCheck.OptionsColumn.ReadOnly = false;
            colCheck.OptionsColumn.AllowEdit = true;

            // ParentForm is null until the control is placed on a form, so calling Initialize
            // earlier skips creating the layout and any reload notifications.
            if (this.ParentForm != null)
                this.myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.ParentForm.Name, this.myGridView, new EventHandler(ReloadAllColumns));
        }

        public void EndEdit() {
            GridViewUtils.UpdateData(this.myGridView);
        }

        public DataRow GetFocusedDataRow() {
            // Can return null when the focused handle is not a data row.
            return this.myGridView.GetDataRow(this.myGridView.FocusedRowHandle);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Relays the layout's reload callback to ReloadAllColumnsEvent subscribers.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e) {
            if (ReloadAllColumnsEvent != null) ReloadAllColumnsEvent(sender, e);
        }
        #endregion

        #region Grid Event Handle

        #region GridView Event Handle

        private void myGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            if (colCheck.Visible) {

                GridView grid = (GridView)sender;

                int[] selectedRows = grid.GetSelectedRows();

                // A single selection is left alone so an ordinary click ticks nothing;
                // shift-selecting rows 3 to 5 ticks three rows. Ticks are never cleared here.
                if (selectedRows == null || selectedRows.Length == 0 || selectedRows.Length == 1) return;

                for (int i = 0; i < selectedRows.Length; i++) {
                    DataRow row = grid.GetDataRow(selectedRows[i]);
                    // Handles with no DataRow, such as group rows, are skipped.
                    if (row != null) row[colCheck.FieldName] = true;
                }
            }
        }

        #endregion

        #region GridControl Event Handle

        private void myGridControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && SimpleEnterEvent != null) {
                SimpleEnterEvent(sender, e);

            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e) {
            // A negative focused handle means no data row, so the event is not raised.
            if (this.myGridView.FocusedRowHandle >= 0 && SimpleEnterEvent != null) {
                SimpleEnterEvent(sender, e);
            }
        }
        #endregion

        #endregion
	}
}
