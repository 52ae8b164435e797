/*
 * Shows a copy of the all-projects lookup table as a tree of check boxes, pre-ticked from the
 * passed Filter, and on OK writes the ticked project numbers back into that Filter. The
 * constructor copies the table, replaces DBNull ProjNo values with a keyword, adds a boolean Check
 * column and ticks rows that match filter entries. Rows are ticked through the check editor, the
 * Insert or Return key, multi-row selection or the select-all buttons. Each of these paths ends in
 * UpdateSelectedCount, which commits pending edits before recounting. The combo box narrows the
 * table's DefaultView by Check state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.FilterUI
{
    public partial class FormMultiSelectAllProjects : XtraForm
    {
        /// <summary>
        /// Written into ProjNo where it is DBNull, so the tree's key column holds a string.
        /// FormatEditValue shows it as blank, and OK turns it back into DBNull.
        /// </summary>
        const string myNullKeyword = "##null##";
        private Filter myFilter;
        private DataTable myDataTable;
        private DBSetting myDBSetting;
        private CYDETOR.Application.EnterKeyMessageFilter.FilterOption myEnterKeyFilterOption = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();

		public FormMultiSelectAllProjects(DBSetting dbSetting, Filter filter)
		{
			this.InitializeComponent();
            this.AfterInitializeComponent();

			this.myDBSetting = dbSetting;

            this.cbEdtFilter.Properties.Items.Clear();
            this.cbEdtFilter.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(MultiSelectFilterType)));            
			this.myFilter = filter;
            // Copy keeps the keyword rewrite and the added Check column out of the table the
            // builder returns.
            this.myDataTable = XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AllProjectsLookupEditBuilder.BuildDataTable(myDBSetting).Copy();

            foreach (DataRow projectRow in this.myDataTable.Rows)
            {
                if (projectRow["ProjNo"] == DBNull.Value)
                {
                    projectRow["ProjNo"] = myNullKeyword;
                }
            }

            // Create Check Column in DataTable
            DataColumn checkColumn = new DataColumn("Check", typeof(bool));
            checkColumn.DefaultValue = false;
            this.myDataTable.Columns.Add(checkColumn);

            if (this.myFilter != null)
            {
                // Each filter entry ticks every row with an equal ProjNo, and a DBNull entry ticks
                // the keyword row. For example, a filter of {"P01", DBNull} ticks row P01 and the
                // null row. Entries with no matching row tick nothing and are lost on OK, because
                // OK rebuilds the filter from ticked rows only.
                for (int i = 0; i < this.myFilter.Count; i++)
                {
                    if (this.myFilter[i] == DBNull.Value)
                    {
                        foreach (DataRow dataRow in this.myDataTable.Rows)
                        {
                            if (dataRow["ProjNo"].ToString() == myNullKeyword)
                            {
                                dataRow["Check"] = true;
                            }
                        }
                    }
                    else
                    {
                        // Any non-DBNull entry must be a string, or this cast throws.
                        string filterValue = (string)this.myFilter[i];
                        foreach (DataRow dataRow in this.myDataTable.Rows)
                        {
                            if (dataRow["ProjNo"].ToString() == filterValue)
                            {
                                dataRow["Check"] = true;
                            }
                        }
                    }                    
                }
            }

            this.treeList1.DataSource = this.myDataTable;

            myEnterKeyFilterOption.SetNoFilter(this.treeList1.Name);
            this.Tag = myEnterKeyFilterOption;
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            XtraUtils.CustomizeTreeListLayout customizeLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeTreeListLayout(myDBSetting, this.Name, treeList1, default(XtraUtils.CustomizeTreeListLayoutOption));
            customizeLayout.PageHeader = "Project Listing Report"; // shall not be localized
		}                

        private void FormParameterCustom_Load(object sender, EventArgs e)
        {
            this.UpdateSelectedCount();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Commits a check box still being edited so that Select sees its value.
            treeList1.CloseEditor();
            treeList1.EndCurrentEdit();

            // With nothing ticked an error is shown, and resetting DialogResult to None keeps the
            // dialog open even though the button carries OK.
            DataRow[] selectedRows = this.myDataTable.Select("Check = true");
            if (selectedRows.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(MultiSelectAllProjectsStringId.ErrorMessage_NothingSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // The filter is refilled in table row order, and keyword rows go back as DBNull.
            this.myFilter.Clear();
            foreach (DataRow dr in selectedRows)
            {
                if (dr["ProjNo"].ToString() == myNullKeyword)
                {
                    this.myFilter.Add(DBNull.Value);
                }
                else
                {
                    this.myFilter.Add(dr["ProjNo"].ToString());
                }                
            }
        }

        private void sbtnUnselectAll_Click(object sender, EventArgs e)
        {
            this.treeList1.BeginUpdate();
            this.myDataTable.BeginLoadData();

            DataView theDataView = this.myDataTable.DefaultView;
			// Only rows visible in the DefaultView under the current combo filter are changed. The
			// loop runs backwards because, under the Selected filter, unticking a row drops it
			// from the view and shifts the rows after it.
			for (int i = theDataView.Count - 1; i >= 0; i--)
			{
				if (CYDETOR.Data.Convert.ToBoolean(theDataView[i]["Check"]))
				{
					theDataView[i]["Check"] = false;
				}
			}

            this.myDataTable.EndLoadData();
            this.treeList1.EndUpdate();

            this.UpdateSelectedCount();
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.treeList1.BeginUpdate();
            this.myDataTable.BeginLoadData();

            DataView theDataView = this.myDataTable.DefaultView;
            // Runs backwards for the same reason: under the Unselected filter, each ticked row
            // leaves the view.
            for (int i = theDataView.Count - 1; i >= 0; i--)
            {
                if (!CYDETOR.Data.Convert.ToBoolean(theDataView[i]["Check"]))
                {
                    theDataView[i]["Check"] = true;
                }
            }            

            this.myDataTable.EndLoadData();
            this.treeList1.EndUpdate();

            this.UpdateSelectedCount();
        }

        private void cbEdtFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.treeList1.EndCurrentEdit();
            // SelectedIndex is compared with enum values because the items were filled from the
            // enum's strings in enum order.
            if (this.cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.Selected)
            {
                this.myDataTable.DefaultView.RowFilter = "Check = True";
            }
            else if (this.cbEdtFilter.SelectedIndex == (int)MultiSelectFilterType.Unselected)
            {
                // IS NULL is included because Check may hold DBNull rather than false.
                this.myDataTable.DefaultView.RowFilter = "Check IS NULL OR Check = False";
            }
            else
            {
                this.myDataTable.DefaultView.RowFilter = "";
            }
        }

        private void treeList1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Return)
            {
                // Handled stops the tree's own handling of the key. The focused row's Check is
                // flipped, and a DBNull value counts as unticked.
                e.Handled = true;
                object dr = treeList1.GetDataRecordByNode(treeList1.FocusedNode);
                if (dr != null)
                {
                    DataRowView drView = (DataRowView)dr;
                    drView["Check"] = !CYDETOR.Data.Convert.ToBoolean(drView["Check"]);

                    // EndEdit commits the row so that Compute counts it.
                    drView.EndEdit();
                    this.UpdateSelectedCount();
                }
            }
        }

        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Posted to the message queue so the count runs after the editor change has been
            // applied.
            BeginInvoke(new MethodInvoker(UpdateSelectedCount));
        }

        private void treeList1_SelectionChanged(object sender, EventArgs e)
        {
            // A single selected row is plain focus and ticks nothing. Selecting two or more rows
            // ticks all of them and never unticks any.
            if (treeList1.Selection.Count <= 1)
            {
                return;
            }

            treeList1.BeginUpdate();
            for (int i = 0; i < treeList1.Selection.Count; i++)
            {
                treeList1.Selection[i][this.tlColCheck] = true;
            }
            treeList1.EndUpdate();

            this.UpdateSelectedCount();
        }

        private void UpdateSelectedCount()
        {
            treeList1.CloseEditor();
            treeList1.EndCurrentEdit();

            // Counts rows whose Check is true. For example, three ticked rows give 3, and the
            // label shows that number.
            object countValue = myDataTable.Compute("Count(Check)", "Check = True");
            
            int count = 0;
            if (countValue != null)
            {
                count = (int)countValue;
            }
            lblSelectedCount.Text = Localizer.GetString(MultiSelectAllProjectsStringId.Selected, count);
        }

        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // Shows the keyword as blank text in the ProjNo column.
            if (e.Value != null && e.Value.ToString() == myNullKeyword)
            {
                e.Value = "";
            }
        }
	}	
}
