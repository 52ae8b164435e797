using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    public enum FormMultiSelectLookupStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected,
        [DefaultString("Select All")]
        SelectAll,
        [DefaultString("Unselect All")]
        UnselectAll,
        [DefaultString("OK")]
        OK,
        [DefaultString("Cancel")]
        Cancel,
        [DefaultString("Multi-Select")]
        Caption
    }

    /// <summary>
    /// The multi-select dialog the filter selectors open: the rows of a lookup builder's table with
    /// a Check column, ticked for the values the filter already lists. OK (with at least one row
    /// ticked) replaces the filter's list with the ticked key values (the builder's ValueMember);
    /// Cancel leaves the filter as it was. The FormMultiSelectXxx dialogs derive from it, each
    /// naming its builder, as FormMultiSelectAllProjects does with a tree.
    /// </summary>
    public class FormMultiSelectLookup : XtraForm
    {
        protected DBSetting myDBSetting;
        protected Filter myFilter;
        protected DataTable myDataTable;
        protected string myKeyField;
        private GridControl gridControl1;
        private GridView gridView1;
        private ComboBoxEdit cbEdtFilter;
        private Label lblSelectedCount;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUnselectAll;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnCancel;

        /// <summary>For the designer only.</summary>
        protected FormMultiSelectLookup()
        {
            InitializeComponent();
        }

        public FormMultiSelectLookup(DBSetting dbSetting, Filter filter, ILookupEditBuilder builder)
        {
            InitializeComponent();
            myDBSetting = dbSetting;
            myFilter = filter;

            // A throwaway editor gives the builder's key field and its columns with their captions.
            RepositoryItemLookUpEdit lookupEdit = new RepositoryItemLookUpEdit();
            builder.BuildLookupEdit(lookupEdit, dbSetting);
            // The editor is never shown and is read only for ValueMember and Columns, so the
            // handlers the builder attached are detached again.
            builder.UnlinkEventHandlers(lookupEdit);
            myKeyField = lookupEdit.ValueMember;

            // Copy, so the Check column leaves the builder's shared table untouched.
            myDataTable = builder.BuildDataTable(dbSetting).Copy();
            DataColumn checkColumn = new DataColumn("Check", typeof(bool));
            checkColumn.DefaultValue = false;
            myDataTable.Columns.Add(checkColumn);
            // Every row starts unticked; rows are then ticked only by matching filter values.
            foreach (DataRow row in myDataTable.Rows)
                row["Check"] = false;

            if (myFilter != null)
            {
                for (int i = 0; i < myFilter.Count; i++)
                {
                    object value = myFilter[i];
                    foreach (DataRow row in myDataTable.Rows)
                    {
                        // A null or DBNull filter value ticks the rows whose key is DBNull; any
                        // other value matches by text, so a key of 7 is ticked by 7 or "7". A
                        // value with no matching row ticks nothing, and OK drops it, because OK
                        // rebuilds the list from ticked rows only.
                        if (value == null || value == DBNull.Value ? row[myKeyField] == DBNull.Value : row[myKeyField].ToString() == value.ToString())
                            row["Check"] = true;
                    }
                }
            }

            GridColumn colCheck = gridView1.Columns.AddVisible("Check", "");
            colCheck.Width = 30;
            // When the editor defines columns, only the visible ones present in the table are
            // shown, with their captions and widths; otherwise every table column is shown under
            // its name. Only Check stays editable.
            if (lookupEdit.Columns.Count > 0)
            {
                foreach (LookUpColumnInfo info in lookupEdit.Columns)
                {
                    if (info.Visible && myDataTable.Columns.Contains(info.FieldName))
                    {
                        GridColumn col = gridView1.Columns.AddVisible(info.FieldName, info.Caption);
                        col.Width = info.Width;
                        col.OptionsColumn.AllowEdit = false;
                    }
                }
            }
            else
            {
                foreach (DataColumn dc in myDataTable.Columns)
                {
                    if (dc != checkColumn)
                        gridView1.Columns.AddVisible(dc.ColumnName, dc.ColumnName).OptionsColumn.AllowEdit = false;
                }
            }
            gridControl1.DataSource = myDataTable;

            cbEdtFilter.Properties.Items.Clear();
            cbEdtFilter.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(MultiSelectFilterType)));
            // The filter handler compares SelectedIndex with MultiSelectFilterType values, so the
            // enum strings must keep enum order.
            cbEdtFilter.SelectedIndex = 0;
            UpdateSelectedCount();
        }

        /// <summary>The filter's list after OK: each ticked row's key, DBNull.Value for a null key.</summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Commits a tick still in the cell editor, so the Select below sees the last click.
            gridView1.CloseEditor();
            gridView1.UpdateCurrentRow();
            DataRow[] selectedRows = myDataTable.Select("Check = true");
            if (selectedRows.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FormMultiSelectLookupStringId.ErrorMessage_NothingSelected));
                // sbtnOK carries DialogResult.OK; resetting it to None keeps the dialog open.
                DialogResult = DialogResult.None;
                return;
            }
            myFilter.Clear();
            foreach (DataRow row in selectedRows)
                myFilter.Add(row[myKeyField] == DBNull.Value ? (object)DBNull.Value : row[myKeyField].ToString());
        }

        private void SetCheckOfShownRows(bool check)
        {
            gridView1.CloseEditor();
            // Only the rows shown under the current show-ticked or show-unticked choice change.
            DataView view = myDataTable.DefaultView;
            // Backwards, because under a row filter a changed row leaves the view. Unticking all
            // while only ticked rows are shown removes each row in turn, and the lower indexes
            // stay valid.
            for (int i = view.Count - 1; i >= 0; i--)
                view[i]["Check"] = check;
            UpdateSelectedCount();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            SetCheckOfShownRows(true);
        }

        private void sbtnUnselectAll_Click(object sender, EventArgs e)
        {
            SetCheckOfShownRows(false);
        }

        private void cbEdtFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            gridView1.CloseEditor();
            if (cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.ShowSelectedItemsOnly)
                myDataTable.DefaultView.RowFilter = "Check = True";
            else if (cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.ShowNonSelectedItemsOnly)
                myDataTable.DefaultView.RowFilter = "Check IS NULL OR Check = False";
            else
                myDataTable.DefaultView.RowFilter = "";
        }

        private void gridView1_CellValueChanged(object sender, EventArgs e)
        {
            UpdateSelectedCount();
        }

        private void UpdateSelectedCount()
        {
            // myDataTable is null under the designer constructor, which builds no table.
            int count = myDataTable == null ? 0 : myDataTable.Select("Check = true").Length;
            lblSelectedCount.Text = Localizer.GetString(FormMultiSelectLookupStringId.Selected, count);
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView(gridControl1);
            cbEdtFilter = new ComboBoxEdit();
            lblSelectedCount = new Label();
            sbtnSelectAll = new SimpleButton();
            sbtnUnselectAll = new SimpleButton();
            sbtnOK = new SimpleButton();
            sbtnCancel = new SimpleButton();
            SuspendLayout();

            gridControl1.MainView = gridView1;
            gridControl1.Location = new Point(8, 36);
            gridControl1.Size = new Size(484, 300);
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(gridView1_CellValueChanged);

            cbEdtFilter.Location = new Point(8, 8);
            cbEdtFilter.Size = new Size(200, 20);
            cbEdtFilter.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbEdtFilter.SelectedIndexChanged += new EventHandler(cbEdtFilter_SelectedIndexChanged);

            lblSelectedCount.Location = new Point(220, 11);
            lblSelectedCount.Size = new Size(150, 16);

            sbtnSelectAll.Text = Localizer.GetString(FormMultiSelectLookupStringId.SelectAll);
            sbtnSelectAll.Location = new Point(8, 344);
            sbtnSelectAll.Size = new Size(90, 23);
            sbtnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sbtnSelectAll.Click += new EventHandler(sbtnSelectAll_Click);

            sbtnUnselectAll.Text = Localizer.GetString(FormMultiSelectLookupStringId.UnselectAll);
            sbtnUnselectAll.Location = new Point(104, 344);
            sbtnUnselectAll.Size = new Size(90, 23);
            sbtnUnselectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            sbtnUnselectAll.Click += new EventHandler(sbtnUnselectAll_Click);

            sbtnOK.Text = Localizer.GetString(FormMultiSelectLookupStringId.OK);
            sbtnOK.DialogResult = DialogResult.OK;
            sbtnOK.Location = new Point(326, 344);
            sbtnOK.Size = new Size(80, 23);
            sbtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            sbtnOK.Click += new EventHandler(sbtnOK_Click);

            sbtnCancel.Text = Localizer.GetString(FormMultiSelectLookupStringId.Cancel);
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.Location = new Point(412, 344);
            sbtnCancel.Size = new Size(80, 23);
            sbtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            ClientSize = new Size(500, 375);
            Controls.AddRange(new Control[] { gridControl1, cbEdtFilter, lblSelectedCount, sbtnSelectAll, sbtnUnselectAll, sbtnOK, sbtnCancel });
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Localizer.GetString(FormMultiSelectLookupStringId.Caption);
            ResumeLayout(false);
        }
    }
}
