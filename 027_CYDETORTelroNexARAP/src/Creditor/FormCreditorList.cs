/*
 * Lets a user find creditors, either by one keyword matched against the ticked fields or through
 * an advanced-search dialog, and then view, edit, delete or set credit control on the accounts
 * selected in the creditor grid. Both search handlers build a criteria object and hand it to
 * SearchRecord, which either appends its matches to the grid or refills it. Load does its full
 * setup only on the first call and subscribes to module changes. Dispose removes that
 * subscription. Closing saves the tick boxes and the keep-result option to a settings file named
 * after the form's caption, which Load reads back on the next opening.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
	/// <summary>
	/// Summary description for FormCreditorList.
	/// </summary>
	public partial class FormCreditorList : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Given to the constructor and passed on to the grid, data access, access-right checks and
        /// module control, so every lookup in this form works against this database.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Set at the end of the first Load. Later Load events only rebind the grid data instead of
        /// repeating setup and adding a second module listener.
        /// </summary>
        private bool myInitialized = false;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
        /// <summary>
        /// Created on first use and kept, so the advanced dialog reopens with the criteria the user
        /// last entered.
        /// </summary>
        private CreditorAdvancedSearchCriteria myAdvancedSearchCriteria;
        /// <summary>
        /// Stored so that Dispose can remove the same delegate instance that Load registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        public FormCreditorList(CYDETOR.Data.DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }

        /// <summary>
        /// With KeepSearchResult the new matches are added to the rows already shown. Otherwise
        /// FillGrid(false) replaces them.
        /// </summary>
        public void SearchRecord(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
        {
            creditorGrid1.Criteria = criteria;

            if (criteria.KeepSearchResult)
                creditorGrid1.AppendGrid();
            else creditorGrid1.FillGrid(false);

            // Focus moves to the grid only when at least one row is present, so Enter and Delete
            // in KeyDown then act on the grid rather than the keyword box.
            if (creditorGrid1.GridView.RowCount > 0) creditorGrid1.Focus();
        }

        private void FormCreditorList_Load(object sender, EventArgs e)
        {
            // On a repeat Load the grid's DataSource is detached and reattached to the same table
            // so the grid binds its rows again. The cast assumes the source is a DataTable.
            if (myInitialized)
            {
                System.Data.DataTable d = (System.Data.DataTable)creditorGrid1.GridControl.DataSource;
                creditorGrid1.GridControl.DataSource = null;
                creditorGrid1.GridControl.DataSource = d;
                return;
            }

            ucSearchResult1.Initialize(creditorGrid1.GridView, "Select");

            // Init runs while AutoReload still holds the designer's true value. AutoReload is
            // switched off only afterwards.
            creditorGrid1.Init(myDBSetting);
            creditorGrid1.AutoReload = false;

            // Records which mouse button was pressed, so the double-click handler can ignore
            // clicks that did not come from the left button.
            myMouseDown = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDown.Init(creditorGrid1.GridView);
            creditorGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            creditorGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridView_FocusedRowChanged);

            // Turned on here although the designer sets false, so AllSelectedAccNo can return
            // several accounts for the action buttons to process.
            creditorGrid1.MultiSelect = true;
            // Places the grid directly under the search-result control and stretches it to 5
            // pixels above the Close button.
            creditorGrid1.Top = ucSearchResult1.Bottom;
            creditorGrid1.Height = sbtnClose.Top - creditorGrid1.Top - 5;

            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The file name comes from the form's Text, the same name Closed saves under, so a
            // change to the caption switches to a different settings file.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(this.Text + ".setting", this, false);

            // Applies the current module state now, then registers a listener so later changes
            // update the form.
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            myInitialized = true;
        }

        private void SetModuleFeature(ModuleController controller)
        {
            // The credit-control button is shown only while the Purchase module is enabled.
            sbtnCreditControl.Visible = controller.Purchase.Enable;
        }

        private void FormCreditorList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter opens the selected rows when the grid has focus and runs the keyword search
            // otherwise. Delete acts only when the grid has focus, so pressing it in the keyword
            // box still edits text.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (creditorGrid1.GridControl.IsFocused)
                    sbtnView.PerformClick();
                else
                    searchButton.PerformClick();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
                sbtnEdit.PerformClick();
            else if (e.KeyCode == System.Windows.Forms.Keys.F12)
                sbtnView.PerformClick();
            else if (e.KeyCode == System.Windows.Forms.Keys.Delete && creditorGrid1.GridControl.IsFocused)
                sbtnDelete.PerformClick();
        }

        private void FormCreditorList_Closed(object sender, EventArgs e)
        {
            // Stores the checked state of all nine field boxes and the keep-result option, which
            // Load restores.
            CYDETOR.TelroNex.FormUtils.FormSettings f= new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            f.Add(checkEditCompanyName, "Checked");
            f.Add(checkEditCode, "Checked");
            f.Add(checkEditAttention, "Checked");
            f.Add(checkEditBusinessNature, "Checked");
            f.Add(checkEditPhoneFax, "Checked");
            f.Add(checkEditEmail, "Checked");
            f.Add(checkEditNote, "Checked");
            f.Add(checkEditUDF, "Checked");
            f.Add(checkEditAddress, "Checked");
            f.Add(ucSearchResult1, "KeepSearchResult");
            f.Save(this.Text + ".setting");
        }

		private void GridView_DoubleClick(object sender, EventArgs e)
		{
            // Double-clicks from other buttons, or on a header or an empty area, do nothing. Only
            // a left double-click on a row opens it.
            if (!myMouseDown.IsLeftMouseDown) return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(creditorGrid1.GridView).InRow)
                sbtnView.PerformClick();
		}

		private void searchButton_Click(object sender, System.EventArgs e)
		{
            // At least one field must be ticked. Otherwise a message is shown and no search runs.
            if (!checkEditCompanyName.Checked && !checkEditCode.Checked && !checkEditAttention.Checked && !checkEditBusinessNature.Checked
                && !checkEditPhoneFax.Checked && !checkEditEmail.Checked && !checkEditNote.Checked && !checkEditUDF.Checked && !checkEditAddress.Checked)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
            }

            // The same keyword goes into every ticked field and the rest stay unset. For example,
            // keyword "ABC" with Company Name and Code ticked sets CompanyName and AccNo to "ABC".
            // Address fills all four address lines.
            CreditorSearchCriteria searchCriteria= new CreditorSearchCriteria(myDBSetting);
            if (checkEditCompanyName.Checked) searchCriteria.CompanyName = textEditKeyword.Text;
            if (checkEditCode.Checked) searchCriteria.AccNo = textEditKeyword.Text;
            if (checkEditAttention.Checked) searchCriteria.Attention = textEditKeyword.Text;
            if (checkEditBusinessNature.Checked) searchCriteria.BusinessNature = textEditKeyword.Text;
            if (checkEditPhoneFax.Checked) searchCriteria.PhoneFax = textEditKeyword.Text;
            if (checkEditEmail.Checked) searchCriteria.EmailAddress = textEditKeyword.Text;
            if (checkEditNote.Checked) searchCriteria.Note = textEditKeyword.Text;
            if (checkEditAddress.Checked) 
            {
                searchCriteria.Address1 = textEditKeyword.Text;
                searchCriteria.Address2 = textEditKeyword.Text;
                searchCriteria.Address3 = textEditKeyword.Text;
                searchCriteria.Address4 = textEditKeyword.Text;
            }
            if (checkEditUDF.Checked) searchCriteria.UDF = textEditKeyword.Text;
            // Taken from the result control, this flag decides in SearchRecord whether the results
            // are appended or replace the grid.
            searchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			
			SearchRecord(searchCriteria);
		}
		
		private void clearSearchButton_Click(object sender, System.EventArgs e)
		{
			// Restores the defaults: an empty keyword with only Company Name and Code ticked.
			textEditKeyword.Text = "";
			checkEditCompanyName.Checked = true;
			checkEditCode.Checked = true;
			checkEditAttention.Checked = false;
			checkEditBusinessNature.Checked = false;
			checkEditPhoneFax.Checked = false;
			checkEditEmail.Checked = false;
			checkEditNote.Checked = false;
			checkEditUDF.Checked = false;
            checkEditAddress.Checked = false;			

            // Empties the grid, puts the cursor back in the keyword box and sets row handle 0 as
            // the selected and focused row.
            creditorGrid1.DataSource= null;
            textEditKeyword.Focus();

            creditorGrid1.GridView.SelectRow(0);
            creditorGrid1.GridView.FocusedRowHandle = 0;
		}

        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (myAdvancedSearchCriteria == null)
            {
                myAdvancedSearchCriteria = new CreditorAdvancedSearchCriteria();
            }

            // KeepSearchResult is copied into the criteria before the dialog opens and copied back
            // to the result control only when the user confirms with OK.
            myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch f= new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

        /// <summary>
        /// Quotes each value and separates them with commas for the confirmation messages.
        /// {"A01","B02"} gives "'A01', 'B02'", and an empty array gives an empty string.
        /// </summary>
        private string GetString(string[] ary)
        {
            System.Text.StringBuilder sb= new System.Text.StringBuilder();
            for (int i = 0; i < ary.Length; i++)
            {
                sb.Append("'");
                sb.Append(ary[i]);
                sb.Append("'");
                if (i != ary.Length - 1) 
                    sb.Append(", ");
            }
            return sb.ToString();
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // Returns without doing anything when the edit access-right check fails.
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_EDIT", true))
                return;

            string[] allSelectedAccNo = creditorGrid1.AllSelectedAccNo;
            // A null array means no creditor is selected.
            if (allSelectedAccNo == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CreditorNotSelected));
                return;
            }

            // Confirmation is asked only when more than one account is selected, and it lists them
            // all.
            if (allSelectedAccNo.Length > 1)
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingCreditor, GetString(allSelectedAccNo)))) 
                    return;

            try
            {
                CreditorDataAccess da = CreditorDataAccess.Create(myDBSetting);
                // Each creditor is loaded and opened in its own ThreadForm in Edit mode. This form
                // closes only after every one has opened. If an exception occurs partway, the
                // editors already opened stay open and this form stays too.
                for (int i = 0; i < allSelectedAccNo.Length; i++)
                {
                    CreditorEntity creditor = da.GetCreditor(allSelectedAccNo[i]);
                    new CYDETOR.Application.ThreadForm(typeof(FormCreditorEdit).AssemblyQualifiedName, new object[] { CreditorFormAction.Edit, creditor, myDBSetting }).Show();                    
                }

                this.Close();
            }
            catch (Exception err)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            // Works like Edit but has no access-right check and opens the forms in View mode.
            string[] allSelectedAccNo = creditorGrid1.AllSelectedAccNo;
            if (allSelectedAccNo == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CreditorNotSelected));
                return;
            }

            if (allSelectedAccNo.Length > 1)
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingCreditor, GetString(allSelectedAccNo)))) 
                    return;

            try
            {
                CreditorDataAccess da = CreditorDataAccess.Create(myDBSetting);
                for (int i = 0; i < allSelectedAccNo.Length; i++)
                {
                    CreditorEntity creditor = da.GetCreditor(allSelectedAccNo[i]);
                    new CYDETOR.Application.ThreadForm(typeof(FormCreditorEdit).AssemblyQualifiedName, new object[] { CreditorFormAction.View, creditor, myDBSetting }).Show();                    
                }

                this.Close();
            }
            catch (Exception err)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_DELETE", true))
                return;

            string[] allSelectedAccNo = creditorGrid1.AllSelectedAccNo;
            if (allSelectedAccNo == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CreditorNotSelected));
                return;
            }

            // Unlike Edit and View, deletion always asks for confirmation, even for a single
            // account.
            if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingCreditor, GetString(allSelectedAccNo))))
            {
                try
                {
                    // The accounts are deleted in one call, then CreditorGrid.RecordDeleted is
                    // told which ones went, and only then does the form close. On an exception the
                    // error is shown and the form stays open.
                    CreditorDataAccess.Create(myDBSetting).DeleteCreditors(allSelectedAccNo);
                    CreditorGrid.RecordDeleted(allSelectedAccNo);
                    this.Close();
                }
                catch (Exception err)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The four action buttons are enabled only while the grid reports a selected account
            // number.
            bool selected= creditorGrid1.SelectedAccNo != null;

            sbtnEdit.Enabled = selected;
            sbtnView.Enabled = selected;
            sbtnDelete.Enabled = selected;
            sbtnCreditControl.Enabled = selected;
        }

        private void sbtnCreditControl_Click(object sender, EventArgs e)
        {
            // Returns without doing anything when the credit-control access-right check fails.
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_CREDITOR_EDIT_CREDIT_CONTROL", true))
                return;

            string[] allSelectedAccNo = creditorGrid1.AllSelectedAccNo;
            if (allSelectedAccNo == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CreditorNotSelected));
                return;
            }

            // The dialog collects one credit limit, one overdue limit and the block statuses and
            // messages. On OK they are written to all selected accounts in a single call, and this
            // form stays open.
            using (FormMultipleCreditorCreditControl f= new FormMultipleCreditorCreditControl(myDBSetting))
            {
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        CreditorDataAccess da = CreditorDataAccess.Create(myDBSetting);
                        da.SetCreditControl(allSelectedAccNo, f.CreditLimit, f.OverdueLimit, f.POBlockStatus, f.POBlockMessage, f.GNBlockStatus, f.GNBlockMessage, f.PIBlockStatus, f.PIBlockMessage, f.CPBlockStatus, f.CPBlockMessage);
                    }
                    catch (Exception err)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the listener that Load registered. If Load never ran, the delegate is
                // null and nothing is removed.
                if (myModuleDelegate != null)
                {
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
