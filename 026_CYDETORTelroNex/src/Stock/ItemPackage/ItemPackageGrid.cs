using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// The grid of item packages the package search and maintenance forms show: a tick column
    /// (ToBeUpdate) for multiple selection, then the columns of the loaded package table. Enter
    /// or a double click on a row raises SimpleEnterEvent (the forms take it as OK); Ctrl+L asks
    /// the form to load every column (ReloadAllColumnsEvent).
    /// </summary>
    public class ItemPackageGrid : XtraUserControl
    {
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();
        private readonly GridColumn myTickColumn = new GridColumn();
        private DBSetting myDBSetting;

        public event EventHandler SimpleEnterEvent;
        public event EventHandler ReloadAllColumnsEvent;

        public ItemPackageGrid()
        {
            myGridControl.Name = "gridControlItemPackage";
            myGridControl.MainView = myGridView;
            myGridControl.ViewCollection.Add(myGridView);
            myGridControl.Dock = DockStyle.Fill;
            myTickColumn.FieldName = "ToBeUpdate";
            myTickColumn.Name = "colToBeUpdate";
            myTickColumn.Visible = true;
            myGridView.Columns.Add(myTickColumn);
            myGridView.KeyDown += GridView_KeyDown;
            myGridView.DoubleClick += delegate { RaiseSimpleEnter(); };
            Controls.Add(myGridControl);
        }

        public void Initialize(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public GridControl GridControl
        {
            get { return myGridControl; }
        }

        public GridView GridView
        {
            get { return myGridView; }
        }

        public object DataSource
        {
            get { return myGridControl.DataSource; }
            set { myGridControl.DataSource = value; }
        }

        /// <summary>Shows the tick column (multiple selection) or hides it.</summary>
        public bool ShowTickColumn
        {
            get { return myTickColumn.Visible; }
            set { myTickColumn.Visible = value; }
        }

        /// <summary>The field the tick column is bound to (ToBeUpdate unless a form names another).</summary>
        public string TickColumnFieldName
        {
            get { return myTickColumn.FieldName; }
            set { myTickColumn.FieldName = value; }
        }

        /// <summary>Ends the edit of the focused cell, writing its value to the row.</summary>
        public void EndEdit()
        {
            myGridView.CloseEditor();
            myGridView.UpdateCurrentRow();
        }

        public DataRow GetFocusedDataRow()
        {
            return myGridView.GetDataRow(myGridView.FocusedRowHandle);
        }

        private void RaiseSimpleEnter()
        {
            if (myGridView.FocusedRowHandle >= 0 && SimpleEnterEvent != null)
                SimpleEnterEvent(this, EventArgs.Empty);
        }

        private void GridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                RaiseSimpleEnter();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.L && ReloadAllColumnsEvent != null)
            {
                ReloadAllColumnsEvent(this, EventArgs.Empty);
                e.Handled = true;
            }
        }
    }
}
