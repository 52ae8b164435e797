/*
 * Shows a result DataTable in a read-only grid and lets the user pick a row by pressing Enter or
 * double-clicking it. Either way, AssignText stores the focused cell's display text in Code and
 * closes the form. Closing with the button leaves Code empty.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormSearchResult : DevExpress.XtraEditors.XtraForm
    {
        private string myCode = string.Empty;

        public string Code
        {
            get { return myCode; }
        }
       
        public FormSearchResult(DataTable dtblResult)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            this.gridControlSearch.DataSource = dtblResult;
            // Column 1 cannot take focus, so the focused cell read by AssignText is always in
            // another column.
            this.gvResult.Columns[1].OptionsColumn.AllowFocus = false;

            CYDETOR.Application.EnterKeyMessageFilter.FilterOption option = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
            option.SetNoFilter(gridControlSearch.Name);
            // Stores the Enter-key filter option, keyed by the grid's name, in Tag.
            this.Tag = option;
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridControlSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AssignText();   
            }
        }

        private void AssignText()
        {
            myCode = this.gvResult.GetFocusedDisplayText();
            this.Close();
        }

        private void gvResult_DoubleClick(object sender, EventArgs e)
        {
            // Hit-testing makes double-clicks on headers or empty grid space do nothing; only a
            // row picks a value.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo oHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            if (oHitInfo.InRow == false)
                return;

            AssignText();
          
        }



       
    }
}
