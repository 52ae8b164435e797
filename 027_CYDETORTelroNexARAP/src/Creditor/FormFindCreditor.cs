/*
 * Runs a modal dialog in which the user searches creditors and picks one, returning its account
 * number. ShowFindCreditorDialog opens the form. Each keyword search and each advanced search
 * builds a criteria object and hands it to SearchRecord, which fills the CreditorGrid and then
 * drops inactive and group-company rows. The OK button copies the grid's selected account into
 * AccNo before the dialog closes. The ticked search fields are saved to a settings file named from
 * the form's Text plus "2.setting": it is read on the first Load and written on Closed.
 */
using System;

using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    using DevExpress.XtraEditors;
    using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
    public partial class FormFindCreditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Makes Load run grid setup, handler wiring and settings loading only once; any later Load
        /// just rebinds the existing data.
        /// </summary>
        private bool myInitialized = false;
        private MouseDownHelper myMouseDown;

        /// <summary>
        /// Created on the first advanced search and then reused, so the advanced form reopens with
        /// the user's previous criteria.
        /// </summary>
        private CreditorAdvancedSearchCriteria myAdvancedSearchCriteria = null;

        public string AccNo
        {
            get
            {
                return myAccNo;
            }
        }
        /// <summary>
        /// Set only in sbtnEdit_Click and null until OK is clicked.
        /// </summary>
        private string myAccNo;

        DBSetting myDBSetting;

        public FormFindCreditor(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            this.Icon = Application.Icon;
        }

        /// <summary>
        /// Replaces the grid contents, or appends to them when the criteria ask to keep earlier
        /// results, then filters the resulting table.
        /// </summary>
        void SearchRecord(SearchCriteria criteria)
        {
            creditorGrid1.Criteria = criteria;
            if (criteria.KeepSearchResult)
            {
                creditorGrid1.AppendGrid();
            }
            else
            {
                creditorGrid1.FillGrid(false);
            }

            // The filter runs only when the grid has rows. A row is deleted when IsActive is false
            // or IsGroupCompany is true, and AcceptChanges then commits the deletions so those
            // rows leave the table.
            if (creditorGrid1.GridView.RowCount > 0)
            {
                System.Data.DataTable dataTable = creditorGrid1.DataSource;
                dataTable.BeginLoadData();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    if (!CYDETOR.Data.Convert.TextToBoolean(dataTable.Rows[i]["IsActive"]) || CYDETOR.Data.Convert.TextToBoolean(dataTable.Rows[i]["IsGroupCompany"]))
                    {
                        dataTable.Rows[i].Delete();
                    }
                }
                dataTable.AcceptChanges();
                dataTable.EndLoadData();
                creditorGrid1.Focus();
            }
        }

        private void FormFindCreditor_Load(object sender, EventArgs e)
        {
            if (myInitialized)
            {
                // Setting DataSource to null and back to the same table makes the grid rebind to
                // its current rows.
                System.Data.DataTable dataTable = (System.Data.DataTable)creditorGrid1.GridControl.DataSource;
                creditorGrid1.GridControl.DataSource = null;
                creditorGrid1.GridControl.DataSource = dataTable;
            }
            else
            {
                // Init needs the DBSetting from the constructor. AutoReload is turned off here,
                // after Init, leaving the explicit searches in this form to fill the grid.
                creditorGrid1.Init(myDBSetting);
                creditorGrid1.AutoReload = false;

                myMouseDown = new MouseDownHelper();
                myMouseDown.Init(creditorGrid1.GridView);
                creditorGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

                // Stretches the grid down to 5 pixels above the Cancel button.
                creditorGrid1.Height = sbtnCancel.Top - creditorGrid1.Top - 5;

                // Enter keys are handled by FormFindCreditor_KeyDown, which KeyPreview lets run
                // before the child controls see the key.
                this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
                FormSettings.Load(this.Text + "2.setting", this, false);

                myInitialized = true;
            }
        }

        private void FormFindCreditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the grid behaves like OK: it takes the selected account, and the button's
            // DialogResult closes the form. Enter anywhere else runs the keyword search.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.creditorGrid1.GridControl.IsFocused)
                {
                    this.sbtnOK.PerformClick();
                }
                else
                {
                    this.searchButton.PerformClick();
                }
            }
        }

        private void FormFindCreditor_Closed(object sender, EventArgs e)
        {
            // Saves the Checked state of all eight search checkboxes under the same file name that
            // Load reads.
            FormSettings formSettings = new FormSettings(this);
            formSettings.Add(this.checkEditCompanyName, "Checked");
            formSettings.Add(this.checkEditCode, "Checked");
            formSettings.Add(this.checkEditAttention, "Checked");
            formSettings.Add(this.checkEditBusinessNature, "Checked");
            formSettings.Add(this.checkEditPhoneFax, "Checked");
            formSettings.Add(this.checkEditEmail, "Checked");
            formSettings.Add(this.checkEditNote, "Checked");
            formSettings.Add(this.checkEditUDF, "Checked");
            formSettings.Save(this.Text + "2.setting");
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click counts only if the left button was pressed and the click hit a data
            // row, so double-clicks on headers or empty space do nothing.
            if (!myMouseDown.IsLeftMouseDown)
            {
                return;
            }
            if (GridViewUtils.GetGridHitInfo(creditorGrid1.GridView).InRow)
            {
                this.sbtnOK.PerformClick();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // The same keyword goes into every ticked field. For example, with Company Name and
            // Code ticked and the keyword "ABC", both CompanyName and AccNo become "ABC" and the
            // other fields stay unset. If no box is ticked, a message is shown instead of
            // searching.
            if (this.checkEditCompanyName.Checked || this.checkEditCode.Checked || this.checkEditAttention.Checked || this.checkEditBusinessNature.Checked || this.checkEditPhoneFax.Checked || this.checkEditEmail.Checked || this.checkEditNote.Checked || this.checkEditUDF.Checked)
            {
                CreditorSearchCriteria creditorSearchCriteria = new CreditorSearchCriteria(this.myDBSetting);
                if (this.checkEditCompanyName.Checked)
                {
                    creditorSearchCriteria.CompanyName = this.textEditKeyword.Text;
                }
                if (this.checkEditCode.Checked)
                {
                    creditorSearchCriteria.AccNo = this.textEditKeyword.Text;
                }
                if (this.checkEditAttention.Checked)
                {
                    creditorSearchCriteria.Attention = this.textEditKeyword.Text;
                }
                if (this.checkEditBusinessNature.Checked)
                {
                    creditorSearchCriteria.BusinessNature = this.textEditKeyword.Text;
                }
                if (this.checkEditPhoneFax.Checked)
                {
                    creditorSearchCriteria.PhoneFax = this.textEditKeyword.Text;
                }
                if (this.checkEditEmail.Checked)
                {
                    creditorSearchCriteria.EmailAddress = this.textEditKeyword.Text;
                }
                if (this.checkEditNote.Checked)
                {
                    creditorSearchCriteria.Note = this.textEditKeyword.Text;
                }
                if (this.checkEditUDF.Checked)
                {
                    creditorSearchCriteria.UDF = this.textEditKeyword.Text;
                }

                SearchRecord(creditorSearchCriteria);
            }
            else
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
            }
        }

        private void clearSearchButton_Click(object sender, EventArgs e)
        {
            // Restores the default field selection, with only Company Name and Code ticked, and
            // empties the grid.
            this.textEditKeyword.Text = "";
            this.checkEditCompanyName.Checked = true;
            this.checkEditCode.Checked = true;
            this.checkEditAttention.Checked = false;
            this.checkEditBusinessNature.Checked = false;
            this.checkEditPhoneFax.Checked = false;
            this.checkEditEmail.Checked = false;
            this.checkEditNote.Checked = false;
            this.checkEditUDF.Checked = false;
            creditorGrid1.DataSource = null;
            this.textEditKeyword.Focus();
            this.creditorGrid1.GridView.SelectRow(0);
            this.creditorGrid1.GridView.FocusedRowHandle = 0;
        }

        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (myAdvancedSearchCriteria == null)
                myAdvancedSearchCriteria = new CreditorAdvancedSearchCriteria();

            using (FormAdvancedSearch advancedSearchForm = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
            {
                // The criteria object is passed to the advanced form and then searched with only
                // when that form returns OK.
                if (advancedSearchForm.ShowDialog(this) == DialogResult.OK)
                    SearchRecord(myAdvancedSearchCriteria);
            }
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // Runs as the OK button's click handler. The button's DialogResult closes the form
            // afterwards, so AccNo is already set when ShowDialog returns.
            myAccNo = this.creditorGrid1.SelectedAccNo;
        }

        /// <summary>
        /// Returns the chosen account number, or null if the dialog was cancelled or closed without
        /// OK.
        /// </summary>
        public static string ShowFindCreditorDialog(CYDETOR.Data.DBSetting dbSetting)
        {
            using (FormFindCreditor form = new FormFindCreditor(dbSetting))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    return form.AccNo;
                else
                    return null;
            }

        }
    }
}
