/*
 * A modal picker that finds debtor accounts by keyword or advanced criteria and returns the chosen
 * account number. The keyword is copied into each field of a DebtorSearchCriteria whose check box
 * is ticked. SearchRecord hands the criteria to the grid, then removes inactive and group-company
 * rows from the grid's table. Pressing OK, pressing Enter while the grid has focus, or left
 * double-clicking a row copies the grid's selected account into AccNo. Check-box states are saved
 * to a settings file on close, and the same file name is loaded on the first Load.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public partial class FormFindDebtor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set at the end of the first Load, so a later Load only rebinds the grid instead of
        /// re-initialising it and attaching the double-click handler again.
        /// </summary>
        private bool myInitialized;
        private MouseDownHelper myMouseDown;
        /// <summary>
        /// Created on first use, and the same instance is passed to every advanced search dialog
        /// opened from this form.
        /// </summary>
        private DebtorAdvancedSearchCriteria myAdvancedSearchCriteria;
        /// <summary>
        /// Stays null until the OK button's Click handler runs.
        /// </summary>
        private string myAccNo;
        private DBSetting myDBSetting;

        public string AccNo
        {
            get
            {
                return myAccNo;
            }
        }

        public FormFindDebtor(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.Icon = Application.Icon;
        }

        private void SearchRecord(SearchCriteria criteria)
        {
            debtorGrid1.Criteria = criteria;
            // KeepSearchResult decides whether new results are appended to the grid or replace it.
            if (criteria.KeepSearchResult)
            {
                debtorGrid1.AppendGrid();
            }
            else
            {
                debtorGrid1.FillGrid(false);
            }
            if (this.debtorGrid1.GridView.RowCount > 0)
            {
                System.Data.DataTable dt = debtorGrid1.DataSource;
                dt.BeginLoadData();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A row is dropped when IsActive converts to false or IsGroupCompany converts
                    // to true.
                    if (!CYDETOR.Data.Convert.TextToBoolean(dt.Rows[i]["IsActive"]) || CYDETOR.Data.Convert.TextToBoolean(dt.Rows[i]["IsGroupCompany"]))
                        dt.Rows[i].Delete();

                }
                // Rows are only marked by Delete; AcceptChanges then removes the marked rows from
                // the table the grid shows.
                dt.AcceptChanges();
                dt.EndLoadData();
                debtorGrid1.Focus();
            }
        }

        private void FormFindDebtor_Load(object sender, EventArgs e)
        {
            if (myInitialized)
            {
                // Setting the grid control's DataSource to null and back to the same table forces
                // a rebind on a repeated Load.
                System.Data.DataTable anOldDatasource = (System.Data.DataTable)(this.debtorGrid1.GridControl.DataSource);
                this.debtorGrid1.GridControl.DataSource = null;
                this.debtorGrid1.GridControl.DataSource = anOldDatasource;
                return;
            }
            this.debtorGrid1.Init(myDBSetting);
            // Turned off only after Init has run with the database setting.
            this.debtorGrid1.AutoReload = false;
            myMouseDown = new MouseDownHelper();
            myMouseDown.Init(this.debtorGrid1.GridView);
            this.debtorGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            // Stretches the grid down to 5 pixels above the Cancel button.
            this.debtorGrid1.Height = this.sbtnCancel.Top - this.debtorGrid1.Top - 5;
            
            this.Tag = EnterKeyMessageFilter.NoFilter;
            
            // The file name is the form's Text plus "2.setting", the same name
            // FormFindDebtor_Closed saves to.
            FormUtils.FormSettings.Load(this.Text + "2.setting", this, false);
            myInitialized = true;
        }

        private void FormFindDebtor_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Enter reaches this handler before the focused
            // control sees it.
            if (e.KeyCode == Keys.Return)
            {
                if (debtorGrid1.GridControl.IsFocused)
                {
                    sbtnOK.PerformClick();
                }
                else
                {
                    searchButton.PerformClick();
                }
            }
        }

        private void FormFindDebtor_Closed(object sender, EventArgs e)
        {
            // Persists the Checked state of all eight search-field check boxes so the next dialog
            // starts with the same choices.
            FormUtils.FormSettings f = new FormSettings(this);
            f.Add(checkEditCompanyName, "Checked");
            f.Add(checkEditCode, "Checked");
            f.Add(checkEditAttention, "Checked");
            f.Add(checkEditBusinessNature, "Checked");
            f.Add(checkEditPhoneFax, "Checked");
            f.Add(checkEditEmail, "Checked");
            f.Add(checkEditNote, "Checked");
            f.Add(checkEditUDF, "Checked");
            f.Save(this.Text + "2.setting");
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicks count only when MouseDownHelper recorded a left button press, and only
            // hits inside a row confirm the selection.
            if (!myMouseDown.IsLeftMouseDown)
            {
                return;
            }
            if (GridViewUtils.GetGridHitInfo(this.debtorGrid1.GridView).InRow)
            {
                sbtnOK.PerformClick();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // At least one field must be ticked; otherwise a message is shown and no search runs.
            if (!(checkEditCompanyName.Checked || checkEditCode.Checked || checkEditAttention.Checked || checkEditBusinessNature.Checked || checkEditPhoneFax.Checked || checkEditEmail.Checked || checkEditNote.Checked || checkEditUDF.Checked))
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
            }

            DebtorSearchCriteria criteria = new DebtorSearchCriteria(myDBSetting);
            if (checkEditCompanyName.Checked)
            {
                // Each ticked field gets the same keyword: with Company Name and Code ticked and
                // "ABC" typed, CompanyName and AccNo are both "ABC" and the other fields are left
                // unset.
                criteria.CompanyName = textEditKeyword.Text;
            }
            if (checkEditCode.Checked)
            {
                criteria.AccNo = textEditKeyword.Text;
            }
            if (checkEditAttention.Checked)
            {
                criteria.Attention = textEditKeyword.Text;
            }
            if (checkEditBusinessNature.Checked)
            {
                criteria.BusinessNature = textEditKeyword.Text;
            }
            if (checkEditPhoneFax.Checked)
            {
                criteria.PhoneFax = textEditKeyword.Text;
            }
            if (checkEditEmail.Checked)
            {
                criteria.EmailAddress = textEditKeyword.Text;
            }
            if (checkEditNote.Checked)
            {
                criteria.Note = textEditKeyword.Text;
            }
            if (this.checkEditUDF.Checked)
            {
                criteria.UDF = textEditKeyword.Text;
            }
            SearchRecord(criteria);
        }

        private void clearSearchButton_Click(object sender, EventArgs e)
        {
            textEditKeyword.Text = "";
            // Restores the default state of Company Name and Code ticked, all others cleared, and
            // empties the grid.
            checkEditCompanyName.Checked = true;
            checkEditCode.Checked = true;
            checkEditAttention.Checked = false;
            checkEditBusinessNature.Checked = false;
            checkEditPhoneFax.Checked = false;
            checkEditEmail.Checked = false;
            checkEditNote.Checked = false;
            checkEditUDF.Checked = false;
            this.debtorGrid1.DataSource = null;
            
            textEditKeyword.Focus();
            this.debtorGrid1.GridView.SelectRow(0);
            this.debtorGrid1.GridView.FocusedRowHandle = 0;
        }

        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (myAdvancedSearchCriteria == null)
            {
                myAdvancedSearchCriteria = new DebtorAdvancedSearchCriteria();
            }
            using (FormAdvancedSearch fm = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
            {
                if (fm.ShowDialog(this) == DialogResult.OK)
                {
                    // Runs a search only when the advanced dialog returns OK; cancelling leaves
                    // the grid unchanged.
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // Wired to the OK button, whose DialogResult is OK, so the selection is read here
            // before the dialog returns.
            myAccNo = this.debtorGrid1.SelectedAccNo;
        }

        public static string ShowFindDebtorDialog(DBSetting dbSetting)
        {
            // Returns the selected account number when the dialog ends with OK, and null when it
            // is cancelled or closed any other way.
            using (FormFindDebtor f = new FormFindDebtor(dbSetting))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    return f.AccNo;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
