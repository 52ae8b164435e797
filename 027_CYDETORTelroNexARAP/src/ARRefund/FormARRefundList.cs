/*
 * Lists accounts-receivable refund documents, lets the user search them, and opens, edits or
 * deletes the ones selected. A keyword search builds criteria from the ticked field boxes; the
 * advanced search builds them from a dialog. Either way the criteria reach the refund grid, which
 * fills or appends rows. The selected document keys drive the view, edit and delete buttons, which
 * then close this list. ARRefund_Load reads check states and layout from a settings file named
 * after the window title, and ARRefund_Closed writes them back. ShowFindARRefundDialog reuses the
 * same form as a single-selection picker that returns the chosen key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Application;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	public class FormARRefundList : XtraForm
	{
		private DevExpress.XtraEditors.SimpleButton clearButton;
		private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
		private DevExpress.XtraEditors.CheckEdit checkEditDebtorCode;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditNote;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.SimpleButton searchButton;
		private DevExpress.XtraEditors.TextEdit textEditKeyword;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
		private ARRefundGrid ARRefundGrid1;
		private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Set true at the end of the first Load, so later Load events only rebind the grid and
		/// never wire its handlers twice.
		/// </summary>
		private bool myInitialized = false;
        /// <summary>
        /// Tracks the mouse button on the grid so GridView_DoubleClick can ignore double-clicks not
        /// made with the left button.
        /// </summary>
        private MouseDownHelper myMouseDown;
        /// <summary>
        /// Created on the first advanced search and then reused, so each later dialog opens with
        /// the values entered last time.
        /// </summary>
        private ARRefundAdvancedSearchCriteria myAdvancedSearchCriteria = null;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// dbSetting is stored before InitializeComponent, so every later handler and the grid's
        /// Init in Load use the same connection settings.
        /// </summary>
        public FormARRefundList(CYDETOR.Data.DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
		}

        /// <summary>
        /// KeepSearchResult chooses between appending the new matches to the rows already shown and
        /// refilling the grid from scratch. Focus moves to the grid only when something was found,
        /// so an empty search leaves the cursor where it was.
        /// </summary>
        public void SearchRecord(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
		{
			ARRefundGrid1.Criteria = criteria;
            if (criteria.KeepSearchResult)
            {
                ARRefundGrid1.AppendGrid();
            }
            else
            {
                ARRefundGrid1.FillGrid(false);
            }

			if (ARRefundGrid1.GridView.RowCount > 0)
				ARRefundGrid1.Focus();
		}

		private void ARRefund_Load(object sender, System.EventArgs e)
		{
			// On a repeat Load, the table is detached and reattached so the grid rebinds to the
			// same rows without querying again.
			if (myInitialized)
			{
				DataTable data = this.ARRefundGrid1.GridControl.DataSource as DataTable;
				ARRefundGrid1.GridControl.DataSource = null;
				ARRefundGrid1.GridControl.DataSource = data;
			}
			else
			{
				// First-time setup: the grid is initialised with the database settings, its
				// double-click and focus-change events are hooked, and multi-selection is enabled.
				this.ucSearchResult1.Initialize(ARRefundGrid1.GridView, "Select");
                ARRefundGrid1.AutoReload = false;
				ARRefundGrid1.ShowDetailField = true;
				ARRefundGrid1.Init(myDBSetting);
                myMouseDown = new MouseDownHelper();
                myMouseDown.Init(ARRefundGrid1.GridView);

				this.ARRefundGrid1.GridView.DoubleClick += new System.EventHandler(this.GridView_DoubleClick);
				this.ARRefundGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
				ARRefundGrid1.MultiSelect = true;

				// The grid fills the space between the bottom of the search-result bar and a 5
				// pixel gap above the Close button.
				ARRefundGrid1.Top = ucSearchResult1.Bottom;
				ARRefundGrid1.Height = sbtnClose.Top - ARRefundGrid1.Top - 5;

				// Tag holds the NoFilter value here; the picker dialog later overwrites Tag with
				// the chosen document key.
				this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
				// The settings key is the title with "/" removed plus ".setting", the same key
				// ARRefund_Closed saves to; a title "A/R Refund" gives "AR Refund.setting".
				CYDETOR.TelroNex.FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);

				myInitialized = true;
			}
		}

		private void ARRefund_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter views the selection when the grid has focus and runs the search otherwise.
			// Delete acts only while the grid is focused, so pressing Delete in the keyword box
			// still edits its text.
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				if (this.ARRefundGrid1.GridControl.IsFocused)
					sbtnView.PerformClick();
				else
					searchButton.PerformClick();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.F2)
				sbtnEdit.PerformClick();
			else if (e.KeyCode == System.Windows.Forms.Keys.F12)
				sbtnView.PerformClick();
			else if (e.KeyCode == System.Windows.Forms.Keys.Delete && this.ARRefundGrid1.GridControl.IsFocused)
				sbtnDelete.PerformClick();
		}

		private void ARRefund_Closed(object sender, System.EventArgs e)
		{
			// Persists the six field check boxes, the keep-result flag and the grid's split ratio
			// for the next Load.
			CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
			settings.Add(checkEditDocNo, "Checked");
			settings.Add(checkEditDebtorCode, "Checked");
			settings.Add(checkEditDescription, "Checked");
			settings.Add(checkEditNote, "Checked");
			settings.Add(checkEditCompanyName, "Checked");
			settings.Add(checkEditUDF, "Checked");
            settings.Add(ucSearchResult1, "KeepSearchResult");

			settings.Add(ARRefundGrid1, "SplitRatio");

			string keystr = this.Text;
			keystr = keystr.Replace("/", "");
			keystr += ".setting";
			settings.Save(keystr);
		}

		private void GridView_DoubleClick(object sender, System.EventArgs e)
		{
            // Double-clicks with any other button, or outside a row (such as on a header), open
            // nothing.
            if (!myMouseDown.IsLeftMouseDown)
            {
                return;
            }

			if (GridViewUtils.GetGridHitInfo(this.ARRefundGrid1.GridView).InRow)
				sbtnView.PerformClick();
		}

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			// At least one field must be ticked; otherwise a message is shown and no search runs.
			if ((checkEditDocNo.Checked == false) &&
				(checkEditDebtorCode.Checked == false) &&
				(checkEditDescription.Checked == false) &&
				(checkEditNote.Checked == false) &&
                (checkEditCompanyName.Checked == false) &&
                (checkEditUDF.Checked == false))
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
				return;
			}

			ARRefundSearchCriteria criteria = new ARRefundSearchCriteria(myDBSetting);
			if (checkEditDocNo.Checked)
			{
				// Both document-number criteria receive the same keyword.
				criteria.DocNo = textEditKeyword.Text;
				criteria.DocNo2 = textEditKeyword.Text;
			}
			if (checkEditDebtorCode.Checked)
				criteria.DebtorCode = this.textEditKeyword.Text;
			if (checkEditDescription.Checked)
				criteria.Description = this.textEditKeyword.Text;
			if (checkEditNote.Checked)
				criteria.Note = this.textEditKeyword.Text;
			if (checkEditCompanyName.Checked)
				criteria.CompanyName = this.textEditKeyword.Text;
			if (checkEditUDF.Checked)
				criteria.UDF = this.textEditKeyword.Text;
            // Copying the flag lets SearchRecord decide between appending and refilling.
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

			SearchRecord(criteria);
		}

		private void clearSearchButton_Click(object sender, System.EventArgs e)
		{
			// Restores the default ticks (Note and UDF off, the rest on), empties the grid and
			// returns focus to the keyword box.
			textEditKeyword.Text = "";
			checkEditDocNo.Checked = true;
			checkEditDebtorCode.Checked = true;
			checkEditDescription.Checked = true;
			checkEditNote.Checked = false;
			checkEditCompanyName.Checked = true;
            checkEditUDF.Checked = false;
			ARRefundGrid1.DataSource = null;
			textEditKeyword.Focus();
			ARRefundGrid1.GridView.SelectRow(0);
			ARRefundGrid1.GridView.FocusedRowHandle = 0;
		}

        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (myAdvancedSearchCriteria == null)
            {
                myAdvancedSearchCriteria = new ARRefundAdvancedSearchCriteria();
            }

            // The keep-result flag travels into the dialog and back, so the search-result bar and
            // the criteria agree after OK.
            myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FilterUI.FormAdvancedSearch form = new FilterUI.FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

		/// <summary>
		/// Builds the quoted, comma-separated list shown in confirmation messages. A key is shown
		/// as its DocNo when the grid's table has that column and a row with that DocKey; otherwise
		/// the raw key is shown. For keys {5, 9} where only 5 is found, with DocNo "R001", the
		/// result is "'R001', '9'".
		/// </summary>
		private string GetString(long[] ary)
		{
            DataTable data = this.ARRefundGrid1.DataSource;
            if (data.Columns["DocNo"] == null)
            {
                data = null;
            }

			System.Text.StringBuilder result = new System.Text.StringBuilder();
			for (int i = 0; i < ary.Length; i++)
			{
				result.Append("'");
                if (data != null)
                {
                    DataRow[] rows = data.Select("DocKey=" + ary[i]);
                    if ((rows != null) && (rows.Length > 0))
                    {
                        result.Append(rows[0]["DocNo"]);
                    }
                    else
                    {
                        result.Append(ary[i]);
                    }
                }
                else
                {
                    result.Append(ary[i]);
                }

				result.Append("'");
				if (i != ary.Length - 1)
					result.Append(", ");
			}

			return result.ToString();
		}

		private void sbtnEdit_Click(object sender, EventArgs e)
		{
			// Holding either the edit or the knock-off right lets the user through without a
			// prompt. Only when neither is held does the final check with true decide.
			UserAuthentication userAuth = UserAuthentication.GetOrCreate(myDBSetting);
			bool ar_rf_edit = userAuth.AccessRight.IsAccessible("AR_RF_EDIT", false);
			bool ar_rf_ko = userAuth.AccessRight.IsAccessible("AR_RF_KNOCK_OFF", false);
			if (!ar_rf_edit && !ar_rf_ko && (!userAuth.AccessRight.IsAccessible("AR_RF_EDIT", true)))
				return;

			// A null array means no row is selected.
			long[] docKeys = ARRefundGrid1.AllSelectedDocKey;
			if (docKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_RefundRecordNotSelected));
                return;
			}
			
			// Confirmation is asked only when more than one document is selected.
			if (docKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingRefund, GetString(docKeys))))
					return;
			}
			
			try
			{
				ARRefundDataAccess objectAccess = ARRefundDataAccess.Create(myDBSetting);
				for (int i = 0; i < docKeys.Length; i++)
				{
					ARRefundEntity entity = objectAccess.GetARRefund(docKeys[i]);
					// Each document's date is checked against the fiscal year before its form
					// opens.
					objectAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARRefund", myDBSetting, false);
					// A document with a non-empty SourceType is blocked unless the registry
					// setting allows it. The return leaves forms already opened for earlier keys
					// open, and leaves this list open too.
					if ((entity.SourceType.Length != 0) && !(DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                        return;
                    }
						
					// Each document opens in its own FormARRefundEdit, in Edit mode, through
					// ThreadForm. The list closes once all of them are shown.
					ThreadForm form = new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, new object[] {ARRefundFormAction.Edit, entity, myDBSetting});
					form.Show();
				}

				this.Close();
			}
			catch (Exception err)
			{
				AppMessage.ShowErrorMessage(this, err.Message);
			}
		}

		/// <summary>
		/// Viewing has no access-right, fiscal-year or source check, unlike editing.
		/// </summary>
		private void sbtnView_Click(object sender, EventArgs e)
		{
			long[] docKeys = ARRefundGrid1.AllSelectedDocKey;
			if (docKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_RefundRecordNotSelected));
				return;
			}
			
			if (docKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingRefund, GetString(docKeys))))
					return;
			}
			
			try
			{
				ARRefundDataAccess objectAccess = ARRefundDataAccess.Create(myDBSetting);
				for (int i = 0; i < docKeys.Length; i++)
				{
					ARRefundEntity entity = objectAccess.GetARRefund(docKeys[i]);
						
					ThreadForm form = new ThreadForm(typeof(FormARRefundEdit).AssemblyQualifiedName, new object[] {ARRefundFormAction.View, entity, myDBSetting});
					form.Show();
				}

				this.Close();
			}
			catch (Exception err)
			{
				AppMessage.ShowErrorMessage(this, err.Message);
			}
		}

		private void sbtnDelete_Click(object sender, EventArgs e)
		{
			// The delete right is checked first. Confirmation is asked even for a single document.
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_RF_DELETE", true))
				return;

			long[] docKeys = ARRefundGrid1.AllSelectedDocKey;
			if (docKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_RefundRecordNotSelected));
				return;
			}
			
			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingRefund, GetString(docKeys))))
			{
                try
				{
					ARRefundDataAccess objectAccess = ARRefundDataAccess.Create(myDBSetting);
					// The tax-transaction confirmation form is hooked before deleting, so the data
					// layer can ask the user through it.
					objectAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

					if (!(DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource())))
					{
						// Every key is checked before anything is deleted, so one document from
						// another source cancels the whole batch.
						for (int i = 0; i < docKeys.Length; i++)
						{
							ARRefundEntity entity = objectAccess.GetARRefund(docKeys[i]);
							if (entity.SourceType.Length != 0)
							{
								AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
								return;
							}
						}
					}

					objectAccess.DeleteARRefunds(docKeys, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                    // After deletion the static RecordDeleted is told about the removed keys, and
                    // then this list closes.
                    ARRefundGrid.RecordDeleted(docKeys);
					this.Close();
				}
				catch (Exception err)
				{
					AppMessage.ShowErrorMessage(this, err.Message);
				}
			}
		}

		private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// A SelectedDocKey of -1 means no document row is focused, so the three action buttons
			// are disabled.
			bool b = (ARRefundGrid1.SelectedDocKey != -1);
			sbtnEdit.Enabled = b;
			sbtnView.Enabled = b;
			sbtnDelete.Enabled = b;
		}

        /// <summary>
        /// Returns the picked document key, or -1 when the dialog is cancelled. The normal action
        /// buttons are hidden, and OK and Cancel buttons are added at fixed positions, anchored
        /// bottom-right.
        /// </summary>
        public static long ShowFindARRefundDialog(CYDETOR.Data.DBSetting dbSetting)
        {
            long result = -1;
            FormARRefundList form = new FormARRefundList(dbSetting);
            
	        form.ucSearchResult1.ShowButtons = false;
            form.sbtnEdit.Visible = false;
            form.sbtnView.Visible = false;
            form.sbtnDelete.Visible = false;
            form.sbtnClose.Visible = false;
            // form_Load is registered after the designer's ARRefund_Load, so it runs later and
            // turns off the multi-select that ARRefund_Load enables.
            form.Load += new EventHandler(form_Load);

            SimpleButton okButton = new SimpleButton();
            form.panelControl1.Controls.Add(okButton);
            okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            okButton.Location = new Point(475, 395);
            okButton.Size = new Size(80, 23);
            okButton.Text = Localizer.GetString(ARAPStringId.Code_OKButton);
            okButton.Name = "OKButton";
            okButton.DialogResult = DialogResult.OK;
            // Only OK gets a handler; it stores the selected key in Tag, which is read back after
            // ShowDialog returns OK.
            okButton.Click += new EventHandler(button1_Click);

	        SimpleButton cancelButton = new SimpleButton();
	        form.panelControl1.Controls.Add(cancelButton);
	        cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
	        cancelButton.Location = new Point(563, 395);
	        cancelButton.Size = new Size(80, 23);
	        cancelButton.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
	        cancelButton.DialogResult = DialogResult.Cancel;
	        // Making it the CancelButton lets Esc close the picker with Cancel.
	        form.CancelButton = cancelButton;

	        try
	        {
	            if (form.ShowDialog() == DialogResult.OK)
		        {
		            // The key comes from Tag, written by button1_Click.
		            result = (long) form.Tag;
		        }
		    }
	        finally
	        {
	            form.Dispose();
	        }

	        return result;
        }

        private static void button1_Click(object sender, EventArgs e)
        {
            // The handler is static, so it finds its form through the clicked button.
            FormARRefundList form = ((FormARRefundList) ((Control) sender).FindForm());
            form.Tag = form.ARRefundGrid1.SelectedDocKey;
            // The form is closed explicitly only when a row with a key other than -1 is selected.
            if (((long) form.Tag) != -1)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }

        private static void form_Load(object sender, EventArgs e)
        {
            FormARRefundList form = ((FormARRefundList)sender);
            form.ARRefundGrid1.MultiSelect = false;
        }

        private void ARRefundGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            // Drawing of the grid's group panel is handed to the shared helper, together with the
            // database settings.
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes only the designer's components container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Lays out the controls from resources and caps the keyword at 80 characters. It also
        /// hooks Load, Closed and KeyDown; KeyPreview lets the form's KeyDown see keys before the
        /// focused control does. The Close button carries DialogResult Cancel and serves as the
        /// CancelButton, so Esc closes the list.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARRefundList));
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDebtorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.ARRefundGrid1 = new CYDETOR.TelroNex.ARAP.ARRefund.ARRefundGrid();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEditKeyword
            // 
            resources.ApplyResources(this.textEditKeyword, "textEditKeyword");
            this.textEditKeyword.Name = "textEditKeyword";
            this.textEditKeyword.Properties.MaxLength = 80;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.clearSearchButton_Click);
            // 
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            // 
            // checkEditDebtorCode
            // 
            resources.ApplyResources(this.checkEditDebtorCode, "checkEditDebtorCode");
            this.checkEditDebtorCode.Name = "checkEditDebtorCode";
            this.checkEditDebtorCode.Properties.Caption = resources.GetString("checkEditDebtorCode.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkEditUDF);
            this.groupBox1.Controls.Add(this.checkEditCompanyName);
            this.groupBox1.Controls.Add(this.checkEditDocNo);
            this.groupBox1.Controls.Add(this.checkEditDebtorCode);
            this.groupBox1.Controls.Add(this.checkEditDescription);
            this.groupBox1.Controls.Add(this.checkEditNote);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditUDF
            // 
            resources.ApplyResources(this.checkEditUDF, "checkEditUDF");
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.Caption = resources.GetString("checkEditUDF.Properties.Caption");
            // 
            // checkEditCompanyName
            // 
            resources.ApplyResources(this.checkEditCompanyName, "checkEditCompanyName");
            this.checkEditCompanyName.Name = "checkEditCompanyName";
            this.checkEditCompanyName.Properties.Caption = resources.GetString("checkEditCompanyName.Properties.Caption");
            // 
            // advancedSearchButton
            // 
            resources.ApplyResources(this.advancedSearchButton, "advancedSearchButton");
            this.advancedSearchButton.Name = "advancedSearchButton";
            this.advancedSearchButton.Click += new System.EventHandler(this.advancedSearchButton_Click);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // ARRefundGrid1
            // 
            resources.ApplyResources(this.ARRefundGrid1, "ARRefundGrid1");
            this.ARRefundGrid1.AutoReload = true;
            this.ARRefundGrid1.Criteria = null;
            this.ARRefundGrid1.DataSource = null;
            this.ARRefundGrid1.MultiSelect = false;
            this.ARRefundGrid1.Name = "ARRefundGrid1";
            this.ARRefundGrid1.ShowDetailField = false;
            this.ARRefundGrid1.SplitRatio = 0.3333333F;
            this.ARRefundGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.ARRefundGrid1_DrawGroupPanelEvent);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.ARRefundGrid1);
            this.panelControl1.Controls.Add(this.ucSearchResult1);
            this.panelControl1.Controls.Add(this.advancedSearchButton);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Controls.Add(this.clearButton);
            this.panelControl1.Controls.Add(this.searchButton);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEditKeyword);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // FormARRefundList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormARRefundList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.ARRefund_Closed);
            this.Load += new System.EventHandler(this.ARRefund_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ARRefund_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
