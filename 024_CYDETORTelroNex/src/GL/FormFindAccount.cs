/*
 * A modal dialog that searches accounts by keyword, optionally across branches, and returns the
 * account number the user picks. The constructor builds the designer controls, registers the
 * Enter-key filter options in the form's Tag, creates one GL instance for all searches and applies
 * the saved grid layout. A search fills the grid from myGL.SearchAccounts and enables OK only when
 * rows come back. Enter in the grid and a double-click on a row both go through the OK button,
 * while Enter in the keyword box goes through Search. ShowFindAccountDialog shows the form, reads
 * the result and always disposes it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CYDETOR.TelroNex.GL
{
    public partial class FormFindAccount : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stored in the form's Tag. The keyword box, the search button and the grid are marked
        /// with SetNoFilter because each of them handles Enter itself.
        /// </summary>
        private CYDETOR.Application.EnterKeyMessageFilter.FilterOption option = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();

        private GL myGL;
        /// <summary>
        /// Stays null until OK finds a focused row. A cancelled dialog therefore returns null.
        /// </summary>
        private string mySelectedAccNo;

        public FormFindAccount(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();

            this.AfterInitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            option.SetNoFilter(this.txtKeyword.Name);
            option.SetNoFilter(this.sbtnSearch.Name);
            option.SetNoFilter(this.gctrAccounts.Name);

            this.Tag = option;

            // Created once per dialog and reused for every search.
            myGL = GL.Create(dbSetting);

            new CustomizeGridLayout(dbSetting, this.Name, gridView1);
        }

        /// <summary>
        /// Gets the Account Number that is selected by user
        /// </summary>
        public string SelectedAccNo
        {
            get { return mySelectedAccNo; }
        }

        private void sbtnSearch_Click(object sender, EventArgs e)
        {
            // The branch check box is passed through, so the same keyword can give a wider result
            // when branches are included.
            DataTable dtbl = myGL.SearchAccounts(txtKeyword.Text, ckEdtSearchBranch.Checked);
            gctrAccounts.DataSource = dtbl;

            // Focus moves to the grid only when there are results. With no results the keyword box
            // keeps focus, so the user can retype at once.
            if (dtbl.Rows.Count > 0)
                gctrAccounts.Focus();


            // OK mirrors whether any rows exist. This also gates the Enter and double-click paths,
            // which both check sbtnOK.Enabled.
            sbtnOK.Enabled = (dtbl.Rows.Count > 0);
        }

        private void sbtnClear_Click(object sender, EventArgs e)
        {
            txtKeyword.Text = "";
            txtKeyword.Focus();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // With no focused data row the dialog stays open and nothing is selected.
            if (dr != null)
            {
                mySelectedAccNo = dr["AccNo"].ToString();
                // Setting DialogResult closes the modal dialog, and ShowDialog then returns OK.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void gctrAccounts_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is consumed only when OK is enabled. Otherwise the key passes on unhandled.
            if (e.KeyCode == Keys.Return)
                if (sbtnOK.Enabled)
                {
                    sbtnOK.PerformClick();
                    e.Handled = true;
                }
        }

        public static string ShowFindAccountDialog(CYDETOR.Data.DBSetting dbSetting)
        {
            // A null owner shows the dialog without an explicit owner window.
            return ShowFindAccountDialog(null, dbSetting);
        }
        public static string ShowFindAccountDialog(IWin32Window owner, CYDETOR.Data.DBSetting dbSetting)
        {
            FormFindAccount frm = new FormFindAccount(dbSetting);

            try
            {
                // SelectedAccNo is read before the finally block disposes the form.
                if (frm.ShowDialog(owner) == DialogResult.OK)
                    return frm.SelectedAccNo;
                else
                    return null;
            }
            finally
            {
                // Runs even if ShowDialog throws, so the form is never left undisposed.
                frm.Dispose();
            }
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (sbtnSearch.Enabled)
                {
                    sbtnSearch.PerformClick();
                    e.Handled = true;
                }
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // Hit info confirms the double-click landed on a data row rather than a header or
            // empty space.
            GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(view);
            if (hitInfo.InRow)
            {
                if (sbtnOK.Enabled)
                    sbtnOK.PerformClick();
            }
        }

        private void FormFindAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so F9 works from any control. It selects the keyword
            // text so the next typing replaces it.
            if (e.KeyCode == Keys.F9)
            {
                txtKeyword.SelectAll();
                txtKeyword.Focus();
                e.Handled = true;
            }
        }

        private void ckEdtSearchBranch_CheckedChanged(object sender, EventArgs e)
        {
            // Branch columns are shown only while the search spans branches.
            colBranchCode.Visible = ckEdtSearchBranch.Checked;
            colBranchName.Visible = ckEdtSearchBranch.Checked;
        }
    }
}
