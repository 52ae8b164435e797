/*
 * Wraps a read-only DevExpress grid. The constructor links one GridView to the GridControl and
 * adds five shown and five hidden columns. The properties pass the control, view and data source
 * through to the owning form. Initialize attaches a layout customizer keyed by the parent form's
 * name. That customizer's callback reaches the form only through ReloadAllColumnsEvent, which
 * tells the form to reload with more columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    /// <summary>
    /// Lists bonus point adjustments (table BonusPointADJ) in the adjustment command form. Call
    /// Initialize once, before assigning DataSource. The SQL column list (BuildSQLColumns) follows
    /// the columns shown, or every column the user may show, and always holds DocKey.
    /// </summary>
    public class BonusPointAdjustmentGrid : UserControl
    {
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();
        /// <summary>
        /// Stays null when Initialize runs before the control is on a form. No customizer then
        /// exists, and ReloadAllColumnsEvent is never raised from here.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;

        public BonusPointAdjustmentGrid()
        {
            myGridControl.Dock = DockStyle.Fill;
            // Linked both ways, so the view is the grid's main view from construction on.
            myGridControl.MainView = myGridView;
            myGridView.GridControl = myGridControl;
            myGridView.OptionsBehavior.Editable = false;
            myGridView.Columns.AddVisible("DocNo", "Doc. No.");
            myGridView.Columns.AddVisible("DocDate", "Date");
            myGridView.Columns.AddVisible("Description", "Description");
            myGridView.Columns.AddVisible("RefDocNo", "Ref. Doc. No.");
            myGridView.Columns.AddVisible("Cancelled", "Cancelled");
            // Hidden columns still belong to the view, so the user can show them. BuildSQLColumns
            // with allColumns true also lists them.
            AddHiddenColumn("PrintCount", "Print Count");
            AddHiddenColumn("LastModified", "Last Modified");
            AddHiddenColumn("LastModifiedUserID", "Last Modified User");
            AddHiddenColumn("CreatedTimeStamp", "Created Time");
            AddHiddenColumn("CreatedUserID", "Created User");
            Controls.Add(myGridControl);
        }

        private void AddHiddenColumn(string fieldName, string caption)
        {
            GridColumn column = myGridView.Columns.AddField(fieldName);
            column.Caption = caption;
            column.Visible = false;
        }

        [Description("The DataSource of the GridControl"), Category("User Control"), DefaultValue(null)]
        public object DataSource
        {
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }

        [Browsable(false)]
        public GridControl GridControl { get { return myGridControl; } }

        [Browsable(false)]
        public GridView GridView { get { return myGridView; } }

        [Description("Occurs whenever a column the data source lacks is shown on the grid."), Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;

        public void Initialize(DBSetting dbSetting)
        {
            // ForceInitialize makes the grid build its view before the customizer works on it.
            myGridControl.ForceInitialize();
            // ParentForm is null until the control sits on a form, so calling this earlier skips
            // the customizer altogether.
            if (ParentForm != null)
                myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, ParentForm.Name, myGridView, new EventHandler(ReloadAllColumns));
        }

        public string BuildSQLColumns(bool allColumns)
        {
            return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(myGridView, "", allColumns, new string[] { "DocKey" }, null);
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            // Forwards the customizer's own sender and arguments, and does nothing when no handler
            // is attached.
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }
    }
}
