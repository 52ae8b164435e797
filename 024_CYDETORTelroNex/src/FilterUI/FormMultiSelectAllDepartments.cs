/*
 * Lets the user tick any number of departments in a tree and, on OK, writes the ticked department
 * numbers back into the Filter passed by the caller. The constructor copies the department lookup
 * table, swaps null department numbers for a placeholder key, adds a boolean Check column seeded
 * from the filter's current entries, and binds the copy to the tree. Checkbox edits, the Insert
 * and Enter keys, multi-row selection and the select and unselect buttons all change that Check
 * column and then refresh the selected-count label. The filter combo only narrows which rows the
 * view shows.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYDETOR.TelroNex.FilterUI
{
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using CYDETOR.Application;
  using CYDETOR.TelroNex.SearchFilter;
  using CYDETOR.TelroNex.XtraUtils;
  using CYDETOR.Data;
  using CYDETOR.Localization;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraTreeList;
  using DevExpress.XtraTreeList.Nodes;
  using System.Data;

  public partial class FormMultiSelectAllDepartments : XtraForm
  {
    private EnterKeyMessageFilter.FilterOption myEnterKeyFilterOption = new EnterKeyMessageFilter.FilterOption();
    /// <summary>
    /// Stands in for a null DeptNo so the row has a string key for the tree and for comparisons; OK
    /// turns it back into DBNull.Value.
    /// </summary>
    private const string myNullKeyword = "##null##";
    private Filter myFilter;
    private DataTable myDataTable;
    private DBSetting myDBSetting;

    public FormMultiSelectAllDepartments(DBSetting dbSetting, Filter filter)
    {
      this.InitializeComponent();
      FormUtils.AfterInitializeComponent(this);
      this.myDBSetting = dbSetting;

      this.cbEdtFilter.Properties.Items.Clear();
      this.cbEdtFilter.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(MultiSelectFilterType)));

      this.myFilter = filter;
      // Copy keeps the added Check column and placeholder keys out of the table the builder
      // returned.
      this.myDataTable = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).AllDepartmentsLookupEditBuilder.BuildDataTable(this.myDBSetting).Copy();
      foreach (DataRow row in this.myDataTable.Rows)
      {
        if (row["DeptNo"] == DBNull.Value)
          row["DeptNo"] = myNullKeyword;
      }
      // DefaultValue false leaves every row unchecked unless the filter loop below matches it.
      DataColumn col = new DataColumn("Check", typeof(bool));
      col.DefaultValue = false;
      this.myDataTable.Columns.Add(col);

      // Each filter entry checks every row with an equal DeptNo, and a DBNull entry matches the
      // placeholder rows; a null filter leaves all rows unchecked.
      if (this.myFilter != null)
      {
        string departmentNo;
        for (int i = 0; i < this.myFilter.Count; i++)
        {
          if (this.myFilter[i] == DBNull.Value)
          {
            foreach (DataRow row in this.myDataTable.Rows)
            {
              if (row["DeptNo"].ToString() == myNullKeyword)
                row["Check"] = true;
            }
          }
          else
          {
            departmentNo = (string)this.myFilter[i];
            foreach (DataRow row in this.myDataTable.Rows)
            {
              if (row["DeptNo"].ToString() == departmentNo)
                row["Check"] = true;
            }
          }
        }
      }
      this.treeList1.DataSource = this.myDataTable;

      this.myEnterKeyFilterOption.SetNoFilter("treeList1");
      this.Tag = this.myEnterKeyFilterOption;
      this.Icon = CYDETOR.TelroNex.Application.Icon;

      CustomizeTreeListLayout layout = new CustomizeTreeListLayout(this.myDBSetting, this.Name, this.treeList1);
      layout.PageHeader = "Department Listing Report";
    }

    private void FormParameterCustom_Load(object sender, EventArgs e)
    {
      this.UpdateSelectedCount();
    }

    private void sbtnOK_Click(object sender, EventArgs e)
    {
      // Commits a checkbox still open in the editor, so Select sees the latest value.
      this.treeList1.CloseEditor();
      this.treeList1.EndCurrentEdit();

      // Select on the table ignores the DefaultView RowFilter, so checked rows hidden by the combo
      // are still returned.
      DataRow[] rows = this.myDataTable.Select("Check = true");
      if (rows.Length == 0)
      {
        AppMessage.ShowErrorMessage(this, Localizer.GetString(MultiSelectAllDepartmentsStringId.ErrorMessage_NothingSelected));
        // Overrides the OK button's DialogResult so the dialog stays open when nothing is checked.
        this.DialogResult = DialogResult.None;
        return;
      }

      // The filter is replaced, not merged: checked rows "A" and the placeholder give ["A",
      // DBNull.Value].
      this.myFilter.Clear();
      foreach (DataRow row in rows)
      {
        if (row["DeptNo"].ToString() == myNullKeyword)
          this.myFilter.Add(DBNull.Value);
        else
          this.myFilter.Add(row["DeptNo"].ToString());
      }
    }

    private void sbtnUnselectAll_Click(object sender, EventArgs e)
    {
      this.treeList1.BeginUpdate();
      this.myDataTable.BeginLoadData();
      DataView view = this.myDataTable.DefaultView;
      // Walks the filtered DefaultView, so only visible rows change. Going backwards keeps indexes
      // valid when a change drops a row out of the view, as under "Check = True".
      for (int i = view.Count - 1; i >= 0; i--)
      {
        if (CYDETOR.Data.Convert.ToBoolean(view[i]["Check"]))
          view[i]["Check"] = false;
      }
      this.myDataTable.EndLoadData();
      this.treeList1.EndUpdate();
      this.UpdateSelectedCount();
    }

    private void sbtnSelectAll_Click(object sender, EventArgs e)
    {
      this.treeList1.BeginUpdate();
      this.myDataTable.BeginLoadData();
      DataView view = this.myDataTable.DefaultView;
      for (int i = view.Count - 1; i >= 0; i--)
      {
        if (!CYDETOR.Data.Convert.ToBoolean(view[i]["Check"]))
          view[i]["Check"] = true;
      }
      this.myDataTable.EndLoadData();
      this.treeList1.EndUpdate();
      this.UpdateSelectedCount();
    }

    private void cbEdtFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Commits a pending row edit before the RowFilter re-evaluates rows.
      this.treeList1.EndCurrentEdit();
      if (this.cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.OnlyCheckedItems)
        this.myDataTable.DefaultView.RowFilter = "Check = True";
      else if (this.cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.OnlyUncheckedItems)
        this.myDataTable.DefaultView.RowFilter = "Check IS NULL OR Check = False";
      else
        this.myDataTable.DefaultView.RowFilter = "";
    }

    private void treeList1_KeyDown(object sender, KeyEventArgs e)
    {
      // Insert or Enter toggles the focused row; Handled stops the key's default handling, and
      // EndEdit commits the change before the recount.
      if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        object data = this.treeList1.GetDataRecordByNode(this.treeList1.FocusedNode);
        if (data != null)
        {
          DataRowView rowView = (DataRowView)data;
          rowView["Check"] = !CYDETOR.Data.Convert.ToBoolean(rowView["Check"]);
          rowView.EndEdit();
          this.UpdateSelectedCount();
        }
      }
    }

    private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
    {
      // Defers the recount until this event has finished, so it counts after the check change has
      // been handled.
      this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.UpdateSelectedCount));
    }

    private void treeList1_SelectionChanged(object sender, EventArgs e)
    {
      // Ordinary single-row selection changes nothing; selecting two or more rows checks all of
      // them and never unchecks any.
      if (this.treeList1.Selection.Count <= 1)
        return;
      this.treeList1.BeginUpdate();
      for (int i = 0; i < this.treeList1.Selection.Count; i++)
      {
        this.treeList1.Selection[i][this.tlColCheck] = true;
      }
      this.treeList1.EndUpdate();
      this.UpdateSelectedCount();
    }

    private void UpdateSelectedCount()
    {
      this.treeList1.CloseEditor();
      this.treeList1.EndCurrentEdit();
      // Counts rows whose Check is true, e.g. three checked rows put 3 in the label text.
      object selectedCountObj = this.myDataTable.Compute("Count(Check)", "Check = True");
      int selectedCount = 0;
      if (selectedCountObj != null)
        selectedCount = (int)selectedCountObj;
      this.lblSelectedCount.Text = Localizer.GetString(MultiSelectAllDepartmentsStringId.Selected, selectedCount);
    }
  }
}
