/*
 * Lists accounts-payable payment documents and lets the user search, view, edit or delete them. A
 * quick search copies one keyword into every ticked field of an APPaymentSearchCriteria, and an
 * advanced search fills a reusable APPaymentAdvancedSearchCriteria; both go through SearchRecord,
 * which either appends to or refills the grid. View, Edit and Delete act on the grid's selected
 * doc keys: View and Edit load each entity and open FormAPPaymentEdit through a ThreadForm, then
 * close this list. Checkbox states, KeepSearchResult and the grid split ratio are saved on close
 * to a file named after the caption and loaded again on first Load. ShowFindAPPaymentDialog reuses
 * the same form as a single-select picker that returns the chosen doc key through Tag, or -1.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID.Misc;

using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public partial class FormAPPaymentList : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// The database setting is stored before InitializeComponent; Load later passes it to the
        /// grid's Init, and each search, access check and data access call uses it.
        /// </summary>
        public FormAPPaymentList(DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
			
			this.Icon = Application.Icon;

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
		}

        /// <summary>
        /// KeepSearchResult decides between AppendGrid, which keeps earlier results, and
        /// FillGrid(false). Focus moves to the grid only when rows came back, so an empty result
        /// leaves focus where it was.
        /// </summary>
        public void SearchRecord(SearchCriteria criteria)
		{
			APPaymentGrid1.Criteria = criteria;
            if (criteria.KeepSearchResult)
                APPaymentGrid1.AppendGrid();
            else
                APPaymentGrid1.FillGrid(false);
            if (APPaymentGrid1.GridView.RowCount > 0)
            {
                APPaymentGrid1.Focus();
            }
        }

        private void APPayment_Load(object sender, EventArgs e)
		{
            // When Load runs again on an already set-up instance, the grid's DataTable is detached
            // and reattached so the same rows are rebound, and the one-time setup below is
            // skipped.
            if (myInitialized)
            {
                System.Data.DataTable dataSource = (System.Data.DataTable)APPaymentGrid1.GridControl.DataSource;
                APPaymentGrid1.GridControl.DataSource = null;
                APPaymentGrid1.GridControl.DataSource = dataSource;
                return;
            }

			ucSearchResult1.Initialize(APPaymentGrid1.GridView, "Select");
			
			// These grid options are set before Init receives the database setting.
			APPaymentGrid1.AutoReload = false;
            APPaymentGrid1.ShowDetailField = true;
            APPaymentGrid1.Init(this.myDBSetting);
			
            // MouseDownHelper records the pressed button, so GridView_DoubleClick can ignore
            // double clicks that aren't made with the left button.
            myMouseDown = new MouseDownHelper();
            myMouseDown.Init(APPaymentGrid1.GridView);

            ((BaseView)APPaymentGrid1.GridView).DoubleClick += new EventHandler(GridView_DoubleClick);
            ((ColumnView)APPaymentGrid1.GridView).FocusedRowChanged += new FocusedRowChangedEventHandler(GridView_FocusedRowChanged);
            // Multi-select is on for the normal list. The find dialog's own Load handler is
            // attached after the constructor, runs after this one and turns it off again.
            APPaymentGrid1.MultiSelect = true;

            // The grid sits directly under the search-result bar and ends 5 pixels above the Close
            // button.
            APPaymentGrid1.Top = this.ucSearchResult1.Bottom;
            APPaymentGrid1.Height = this.sbtnClose.Top - APPaymentGrid1.Top - 5;

            // Tag is later overwritten by the find dialog, which uses it to carry the selected doc
            // key.
            this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
            // The file name is the caption with "/" removed plus ".setting", the same rule
            // APPayment_Closed uses; a caption of "A/P Payment" gives "AP Payment.setting".
            // Changing only one of the two rules would lose the saved settings.
            FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);

            // Later Load calls see this flag and take the rebind path instead.
            myInitialized = true;
		}

        /// <summary>
        /// KeyPreview lets the form see keys first. Enter views when the grid has focus and
        /// searches otherwise. Delete only acts from the grid, so deleting text in the keyword box
        /// never removes records.
        /// </summary>
        private void APPayment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (APPaymentGrid1.GridControl.IsFocused)
                {
                    sbtnView.PerformClick();
                }
                else
                {
                    searchButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                sbtnEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.F12)
            {
                sbtnView.PerformClick();
            }
            else if (e.KeyCode == Keys.Delete && APPaymentGrid1.GridControl.IsFocused)
            {
                sbtnDelete.PerformClick();
            }
        }

        /// <summary>
        /// Saves the six field ticks, the keep-results toggle and the split ratio that
        /// APPayment_Load restores.
        /// </summary>
        private void APPayment_Closed(object sender, EventArgs e)
        {
            FormSettings settings = new FormSettings((Form)this);

            settings.Add(checkEditDocNo, "Checked");
            settings.Add(checkEditCreditorCode, "Checked");
            settings.Add(checkEditDescription, "Checked");
            settings.Add(checkEditNote, "Checked");
            settings.Add(checkEditCompanyName, "Checked");
            settings.Add(checkEditUDF, "Checked");
            settings.Add(ucSearchResult1, "KeepSearchResult");
            settings.Add(APPaymentGrid1, "SplitRatio");

            string fileName = this.Text;

            fileName = fileName.Replace("/", "");
            fileName += ".setting";
            settings.Save(fileName);
        }

		/// <summary>
		/// Only a left double click on a data row opens the view, so double clicks on headers or
		/// empty space do nothing.
		/// </summary>
		private void GridView_DoubleClick(object sender, EventArgs e)
		{
            if (!myMouseDown.IsLeftMouseDown) return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo h = GridViewUtils.GetGridHitInfo(APPaymentGrid1.GridView);
            if (h.InRow)
            {
                sbtnView.PerformClick();
            }
		}

		private void searchButton_Click(object sender, EventArgs e)
		{
            // With no field ticked there is nothing to search, so the user is told to tick one.
            if (checkEditDocNo.Checked == false && checkEditCreditorCode.Checked == false && checkEditDescription.Checked == false &&
                checkEditNote.Checked == false && checkEditCompanyName.Checked == false && checkEditUDF.Checked == false)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
			}
			
			APPaymentSearchCriteria myCriteria;
			myCriteria = new APPaymentSearchCriteria(myDBSetting);
			
			// Every ticked field receives the same keyword. With keyword "100" and only DocNo and
			// Note ticked, DocNo, DocNo2 and Note are "100" and the other fields stay unset.
			if (checkEditDocNo.Checked)
			{
				myCriteria.DocNo = textEditKeyword.Text;
                myCriteria.DocNo2 = textEditKeyword.Text;
			}
			if (checkEditCreditorCode.Checked)
			{
				myCriteria.CreditorCode = textEditKeyword.Text;
			}
			if (checkEditDescription.Checked)
			{
                myCriteria.Description = textEditKeyword.Text;
			}
			if (checkEditNote.Checked)
			{
				myCriteria.Note = textEditKeyword.Text;
			}
			if (checkEditCompanyName.Checked)
			{
				myCriteria.CompanyName = textEditKeyword.Text;
			}
			if (checkEditUDF.Checked)
			{
				myCriteria.UDF = textEditKeyword.Text;
			}

            // This lets SearchRecord choose between appending and refilling.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			
            SearchRecord(myCriteria);
		}

		/// <summary>
		/// Restores the default ticks (DocNo, CreditorCode, Description and CompanyName on; Note
		/// and UDF off) and empties the grid.
		/// </summary>
		private void clearSearchButton_Click(object sender, EventArgs e)
		{
			textEditKeyword.Text = "";
			
			checkEditDocNo.Checked = true;
			checkEditCreditorCode.Checked = true;
			checkEditDescription.Checked = true;
			checkEditNote.Checked = false;
			checkEditCompanyName.Checked = true;
			checkEditUDF.Checked = false;

            APPaymentGrid1.DataSource = null;
			
			textEditKeyword.Focus();
            ((ColumnView)APPaymentGrid1.GridView).SelectRow(0);
            ((ColumnView)APPaymentGrid1.GridView).FocusedRowHandle = 0;
		}

		private void advancedSearchButton_Click(object sender, EventArgs e)
		{
			// The advanced criteria object is created once and reused, so the dialog reopens with
			// the previous values.
			if (myAdvancedSearchCriteria == null)
			{
				myAdvancedSearchCriteria = new APPaymentAdvancedSearchCriteria();
			}
			// KeepSearchResult is copied into the criteria before the dialog opens and copied back
			// to the search-result bar only after OK.
			myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch f = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
			{
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
					SearchRecord(myAdvancedSearchCriteria);
				}
			}
		}

		/// <summary>
		/// Builds the quoted, comma-separated list used in confirmation messages. Each key is
		/// looked up by DocKey in the grid's DataTable and shown as its DocNo; if it isn't found,
		/// or the table has no DocNo column, the raw key is shown. Keys {5, 9}, where only 5 maps
		/// to "PV-01", give "'PV-01', '9'". An empty array gives "".
		/// </summary>
		private string GetString(long[] ary)
		{
            System.Data.DataTable dataTable = APPaymentGrid1.DataSource;
            if (dataTable.Columns["DocNo"] == null)
            {
                dataTable = null;
            }

			StringBuilder s = new StringBuilder();
			for (int i = 0; i < ary.Length; i++)
			{
                s.Append("'");
                if (dataTable != null)
                {
                    DataRow[] r = dataTable.Select("DocKey=" + ary[i]);
                    if (r != null && r.Length > 0)
                    {
                        s.Append(r[0]["DocNo"]);
                    }
                    else
                    {
                        s.Append(ary[i]);
                    }
                }
                else
                {
                    s.Append(ary[i]);
                }
				s.Append("'");
				if (i != ary.Length - 1)
				{
					s.Append(", ");
				}
			}
			return s.ToString();
		}

		private void sbtnEdit_Click(object sender, EventArgs e)
		{
            UserAuthentication ua = UserAuthentication.GetOrCreate(myDBSetting);
            // The user passes with either the edit or the knock-off right, checked here with
            // false. Only when both fail does the edit check run again with true, and its result
            // alone decides.
            bool b = ua.AccessRight.IsAccessible("AP_PMT_EDIT", false);
            bool bb = ua.AccessRight.IsAccessible("AP_PMT_KNOCK_OFF", false);
            if (!b && !bb && !ua.AccessRight.IsAccessible("AP_PMT_EDIT", true))
            {
                return;
            }

			long[] docKeyList = APPaymentGrid1.AllSelectedDocKey;
			// A null key list means nothing is selected. One key opens directly, while several
			// first ask for confirmation with their document numbers listed.
			if (docKeyList == null)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
				return;
			}
            if (docKeyList.Length > 1 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingPayment, GetString(docKeyList))))
            {
                return;
            }

			try
			{
                APPaymentDataAccess myDataAccess = APPaymentDataAccess.Create(myDBSetting);
                // Each document's date is checked against the fiscal year, and documents with a
                // non-empty SourceType are refused unless the registry allows them. A refusal or
                // exception stops the loop, and any edit forms already shown stay open while this
                // list stays open too.
                for (int i = 0; i < docKeyList.Length; i++)
                {
                    APPaymentEntity docInfo = myDataAccess.GetAPPayment(docKeyList[i]);
                    myDataAccess.myFiscalYear.CheckTransactionDate(docInfo.DocDate, "APPayment", myDBSetting, false);

                    if (docInfo.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                        return;
                    }

                    // The edit form is created by assembly-qualified name on a ThreadForm with the
                    // action, entity and database setting as its three constructor arguments.
                    ThreadForm f = new ThreadForm(
                        typeof(FormAPPaymentEdit).AssemblyQualifiedName,
                        new object[3] { APPaymentFormAction.Edit, docInfo, myDBSetting });
                    f.Show();
                }

                this.Close();

            }
			catch (Exception ex)
			{
                AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Same path as Edit, but without the access-right, fiscal-year or source checks.
		/// </summary>
		private void sbtnView_Click(object sender, EventArgs e)
		{
			long[] docKeyList = APPaymentGrid1.AllSelectedDocKey;
			if (docKeyList == null)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
				return;
			}
            if (docKeyList.Length > 1 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingPayment, GetString(docKeyList))))
            {
                return;
            }

			try
			{
				APPaymentDataAccess myDataAccess = APPaymentDataAccess.Create(myDBSetting);
                for (int i = 0; i < docKeyList.Length; i++)
                {
                    APPaymentEntity docInfo = myDataAccess.GetAPPayment(docKeyList[i]);

                    ThreadForm f = new ThreadForm(
                        typeof(FormAPPaymentEdit).AssemblyQualifiedName,
                        new object[3] { APPaymentFormAction.View, docInfo, myDBSetting });
                    f.Show();
                }
                // The list closes only after every selected document has been opened.
                this.Close();
			}
			catch (Exception ex)
			{
                AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void sbtnDelete_Click(object sender, EventArgs e)
		{
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_PMT_DELETE", true))
                return;
			long[] docKeyList = APPaymentGrid1.AllSelectedDocKey;
			if (docKeyList == null)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
                return;
			}
            // Deleting always asks for confirmation, even for a single document.
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingPayment, GetString(docKeyList))))
            {
                try
                {
                    APPaymentDataAccess myDataAccess = APPaymentDataAccess.Create(myDBSetting);
                    // Hooks the tax-transaction confirmation so the data access layer can prompt
                    // the user while it deletes.
                    myDataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);


                    // Every key is checked before anything is deleted, so one document from
                    // another source blocks the whole batch.
                    if (!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        for (int i = 0; i < docKeyList.Length; i++)
                        {
                            if (myDataAccess.GetAPPayment(docKeyList[i]).SourceType.Length > 0)
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                                return;
                            }
                        }
                    }

                    myDataAccess.DeleteAPPayments(docKeyList, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    // The static RecordDeleted is given the deleted keys after the delete
                    // succeeds.
                    APPaymentGrid.RecordDeleted(docKeyList);
                    this.Close();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
		}

        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // -1 is the no-selection value, so all three action buttons are disabled when no
            // document is focused.
            bool b = APPaymentGrid1.SelectedDocKey != -1;
            sbtnEdit.Enabled = b;
            sbtnView.Enabled = b;
            sbtnDelete.Enabled = b;
        }


		/// <summary>
		/// Turns a fresh list form into a picker: the list buttons are hidden, and OK and Cancel
		/// buttons are added at fixed positions, with Cancel as the form's CancelButton. It returns
		/// -1 unless the dialog ends with OK, and the form is disposed in finally whether or not
		/// ShowDialog throws.
		/// </summary>
		public static long ShowFindAPPaymentDialog(DBSetting dbSetting)
		{
			long selectedDocKey = -1;
			FormAPPaymentList f = new FormAPPaymentList(dbSetting);
			f.ucSearchResult1.ShowButtons = false;
			f.sbtnEdit.Visible = false;
			f.sbtnView.Visible = false;
			f.sbtnDelete.Visible = false;
            f.sbtnClose.Visible = false;
			f.Load += new EventHandler(form_Load);
			
			DevExpress.XtraEditors.SimpleButton but1 = new DevExpress.XtraEditors.SimpleButton();
			f.panelControl1.Controls.Add(but1);
			but1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			but1.Location = new System.Drawing.Point(475, 395);
			but1.Size = new System.Drawing.Size(80, 23);
			but1.Text = Localizer.GetString(ARAPStringId.Code_OKButton);
			but1.Name = "OKButton";
			but1.DialogResult = DialogResult.OK;
			but1.Click += new EventHandler(button1_Click2);

            DevExpress.XtraEditors.SimpleButton but2 = new DevExpress.XtraEditors.SimpleButton();
            f.panelControl1.Controls.Add(but2);
            f.CancelButton = but2;
            but2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            but2.Location = new System.Drawing.Point(563, 395);
            but2.Size = new System.Drawing.Size(80, 23);
            but2.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
            but2.DialogResult = DialogResult.Cancel;

			try
			{
				if (f.ShowDialog() == DialogResult.OK)
				{
                    // Tag holds the boxed long stored by button1_Click2.
                    selectedDocKey = (long)f.Tag;
				}
			}
			finally
			{
				f.Dispose();
			}

			return selectedDocKey;
		}

		/// <summary>
		/// This is static because it is wired from the static dialog builder, so it finds its form
		/// through the clicked button. The key goes into Tag, and the form closes with OK only when
		/// a row is selected.
		/// </summary>
		private static void button1_Click2(object sender, EventArgs e)
		{
			FormAPPaymentList f = (FormAPPaymentList)((Control)sender).FindForm();
			
            f.Tag = f.APPaymentGrid1.SelectedDocKey;
            if ((long)f.Tag != -1)
            {
                f.DialogResult = DialogResult.OK;
                f.Close();
            }
		}

		/// <summary>
		/// Runs after APPayment_Load has enabled multi-select, so the picker returns exactly one
		/// key.
		/// </summary>
		private static void form_Load(object sender, EventArgs e)
		{
			FormAPPaymentList f = (FormAPPaymentList)sender;
			f.APPaymentGrid1.MultiSelect = false;
		}

        private void APPaymentGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            // Drawing of the group panel text is delegated to the shared helper together with this
            // form's database setting.
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }
	}
}
