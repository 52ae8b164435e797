/*
 * A searchable list of AR payment documents: a keyword search or an advanced search fills
 * ARPaymentGrid1, and the doc keys selected in the grid drive view, edit and delete. View and edit
 * open one FormARPaymentEdit per selected document through ThreadForm and then close this form.
 * Load performs one-time setup guarded by myInitialized, while Closed saves the search-option
 * state to a settings file named after the form title, which Load reads back.
 * ShowFindARPaymentDialog reuses the same form as a modal single-row picker with its own OK and
 * Cancel buttons, returning the chosen doc key through Tag, or -1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
	public class FormARPaymentList : DevExpress.XtraEditors.XtraForm {
		#region Fields

		/// <summary>
		/// Database settings passed to every data access, authentication, registry and grid call
		/// made by this form.
		/// </summary>
		DBSetting myDBSetting;
		/// <summary>
		/// False until the first Load finishes; any later Load only rebinds the grid's existing
		/// DataTable instead of repeating setup and attaching the grid event handlers a second
		/// time.
		/// </summary>
		bool myInitialized;
		/// <summary>
		/// Tracks which mouse button went down on the grid, so GridView_DoubleClick can ignore
		/// double-clicks that were not made with the left button.
		/// </summary>
		MouseDownHelper myMouseDown;
		/// <summary>
		/// Created on first use and kept for the form's lifetime, so the advanced dialog reopens
		/// with the criteria entered last time.
		/// </summary>
		ARPaymentAdvancedSearchCriteria myAdvancedSearchCriteria;
		#endregion

		public FormARPaymentList(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			this.Icon = Application.Icon;
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
		}

		/// <summary>
		/// KeepSearchResult chooses between appending the new results to the rows already shown and
		/// replacing them through FillGrid. The grid takes focus only when it has rows, so a
		/// following Enter press opens the focused record (see ARPayment_KeyDown).
		/// </summary>
		public void SearchRecord(SearchCriteria criteria) {
			ARPaymentGrid1.Criteria = criteria;
			if (criteria.KeepSearchResult) {
				ARPaymentGrid1.AppendGrid();
			}
			else {
				ARPaymentGrid1.FillGrid(false);
			}

			if (ARPaymentGrid1.GridView.RowCount > 0) {
				ARPaymentGrid1.Focus();
			}
		}

		private void ARPayment_Load(object sender, EventArgs e) {
			if (myInitialized) {
				// Setting the data source to null and then back to the same table makes the grid
				// rebind without running a new query.
				DataTable dt = (DataTable)ARPaymentGrid1.GridControl.DataSource;
				ARPaymentGrid1.GridControl.DataSource = null;
				ARPaymentGrid1.GridControl.DataSource = dt;
			}
			else {
				// Setup order matters: Init receives the DB settings only after AutoReload and
				// ShowDetailField are set, and the event handlers are attached here once, guarded
				// by myInitialized.
				ucSearchResult1.Initialize(ARPaymentGrid1.GridView, "Select");
				ARPaymentGrid1.AutoReload = false;
				ARPaymentGrid1.ShowDetailField = true;
				ARPaymentGrid1.Init(myDBSetting);

				myMouseDown = new MouseDownHelper();
				myMouseDown.Init(ARPaymentGrid1.GridView);
				ARPaymentGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
				ARPaymentGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView_FocusedRowChanged);

				ARPaymentGrid1.MultiSelect = true;

				ARPaymentGrid1.Top = ucSearchResult1.Bottom;
				// Stretches the grid from the bottom of the search-result bar down to 5 pixels
				// above the Close button.
				ARPaymentGrid1.Height = sbtnClose.Top - ARPaymentGrid1.Top - 5;

				this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

				// The file name is the title with slashes removed plus ".setting", for example
				// "A/R Payment" gives "AR Payment.setting"; it must match the name built in
				// ARPayment_Closed.
				FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);

				myInitialized = true;
			}
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before its controls do. Enter opens the focused
		/// record when the grid has focus and runs the keyword search otherwise. Delete acts only
		/// while the grid is focused, so Delete in the keyword box still edits the text.
		/// </summary>
		private void ARPayment_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				if (ARPaymentGrid1.GridControl.IsFocused) {
					sbtnView.PerformClick();
				}
				else {
					searchButton.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F2) {
				sbtnEdit.PerformClick();
			}
			else if (e.KeyCode == Keys.F12) {
				sbtnView.PerformClick();
			}
			else if (e.KeyCode == Keys.Delete && ARPaymentGrid1.GridControl.IsFocused) {
				sbtnDelete.PerformClick();
			}
		}

		private void ARPayment_Closed(object sender, EventArgs e) {

			// Persists the ticked state of each search field, the keep-result flag and the grid
			// split ratio, which is what Load restores the next time the form opens.
			FormUtils.FormSettings settings = new FormUtils.FormSettings(this);

			settings.Add(checkEditDocNo, "Checked");
			settings.Add(checkEditDebtorCode, "Checked");
			settings.Add(checkEditDescription, "Checked");
			settings.Add(checkEditNote, "Checked");
			settings.Add(checkEditCompanyName, "Checked");
			settings.Add(checkEditUDF, "Checked");
			settings.Add(ucSearchResult1, "KeepSearchResult");
			settings.Add(ARPaymentGrid1, "SplitRatio");
			string s = this.Text;
			s = s.Replace("/", "") + ".setting";
			settings.Save(s);

		}

		private void GridView_DoubleClick(object sender, EventArgs e) {

			if (!myMouseDown.IsLeftMouseDown) {
				return;
			}

			// The hit test keeps double-clicks on headers or empty grid space from opening a
			// record; only a hit inside a row does.
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = GridViewUtils.GetGridHitInfo(ARPaymentGrid1.GridView);
			if (gridHitInfo.InRow) {
				sbtnView.PerformClick();
			}
		}

		private void searchButton_Click(object sender, EventArgs e) {

			// check has search option
			if (checkEditDocNo.Checked == false &&
				checkEditDebtorCode.Checked == false &&
				checkEditDescription.Checked == false &&
				checkEditNote.Checked == false &&
				checkEditCompanyName.Checked == false &&
				checkEditUDF.Checked == false) {
				AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));

				return;
			}

			// The one keyword is copied into every ticked field. DocNo and DocNo2 both receive the
			// same text.
			ARPaymentSearchCriteria sc = new ARPaymentSearchCriteria(myDBSetting);
			if (checkEditDocNo.Checked) {
				sc.DocNo = textEditKeyword.Text;
				sc.DocNo2 = textEditKeyword.Text;
			}
			if (checkEditDebtorCode.Checked) {
				sc.DebtorCode = textEditKeyword.Text;
			}
			if (checkEditDescription.Checked) {
				sc.Description = textEditKeyword.Text;
			}
			if (checkEditNote.Checked) {
				sc.Note = textEditKeyword.Text;
			}
			if (checkEditCompanyName.Checked) {
				sc.CompanyName = textEditKeyword.Text;
			}
			if (checkEditUDF.Checked) {
				sc.UDF = textEditKeyword.Text;
			}
			sc.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			SearchRecord(sc);
		}

		private void clearSearchButton_Click(object sender, EventArgs e) {

			// Restores the default options: DocNo, DebtorCode, Description and CompanyName ticked,
			// Note and UDF cleared. It also empties the grid.
			textEditKeyword.Text = "";

			// set default search option again
			checkEditDocNo.Checked = true;
			checkEditDebtorCode.Checked = true;
			checkEditDescription.Checked = true;
			checkEditNote.Checked = false;
			checkEditCompanyName.Checked = true;
			checkEditUDF.Checked = false;

			ARPaymentGrid1.DataSource = null;

			textEditKeyword.Focus();
			ARPaymentGrid1.GridView.SelectRow(0);
			ARPaymentGrid1.GridView.FocusedRowHandle = 0;
		}

		private void advancedSearchButton_Click(object sender, EventArgs e) {

			if (myAdvancedSearchCriteria == null) {
				myAdvancedSearchCriteria = new ARPaymentAdvancedSearchCriteria();
			}
			// KeepSearchResult is synced both ways, so a change made in the dialog also updates
			// the result bar once OK is pressed.
			myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

			using (FormAdvancedSearch form = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting)) {
				if (form.ShowDialog(this) == DialogResult.OK) {
					ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
					SearchRecord(myAdvancedSearchCriteria);
				}
			}

		}

		/// <summary>
		/// Builds the quoted, comma-separated list shown in the confirm messages. Each key is
		/// replaced by the DocNo of its grid row where one is found. Example: for keys {101, 102}
		/// where only 101 is in the table with DocNo X1, the result is "'X1', '102'". Without a
		/// DocNo column, every key is printed as the raw number.
		/// </summary>
		private string GetString(long[] ary) {
			DataTable dt = ARPaymentGrid1.DataSource;
			if (dt.Columns["DocNo"] == null) {
				dt = null;
			}

			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < ary.Length; i++) {
				sb.Append("'");
				if (dt != null) {
					DataRow[] row = dt.Select("DocKey=" + ary[i]);
					if (row != null && row.Length > 0) {
						sb.Append(row[0]["DocNo"]);
					}
					else {
						sb.Append(ary[i]);
					}
				}
				else {
					sb.Append(ary[i]);
				}
				sb.Append("'");
				if (i != ary.Length - 1) {
					sb.Append(", ");
				}
			}
			return sb.ToString();
		}

		private void sbtnEdit_Click(object sender, EventArgs e) {

			//CHECK ACCESS RIGHT
			UserAuthentication auth = UserAuthentication.GetOrCreate(myDBSetting);
			// Either the edit right or the knock-off right is enough, and neither check prompts.
			// When both fail, the edit right is checked again with the prompt enabled, so the user
			// sees the denial.
			bool b1 = auth.AccessRight.IsAccessible("AR_PMT_EDIT", false);
			bool b2 = auth.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false);
			if (!(b1 || b2)) {
				if (!auth.AccessRight.IsAccessible("AR_PMT_EDIT", true)) {    //PROMPT ACCESS RIGHT DENIED
					return;
				}
			}

			long[] docKeys = ARPaymentGrid1.AllSelectedDocKey;
			// A null array means no row is selected.
			if (docKeys == null) {
				AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
				return;
			}
			if (docKeys.Length > 1 && !AppMessage.ShowConfirmMessage(
				this,
				CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingPayment, GetString(docKeys)))) {
				return;
			}

			try {
				ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);
				for (int i = 0; i < docKeys.Length; i++) {
					ARPaymentEntity ent = dataAccess.GetARPayment(docKeys[i]);
					// The fiscal-year date check may throw; the catch below then shows its
					// message, and this form stays open.
					dataAccess.myFiscalYear.CheckTransactionDate(ent.DocDate, "ARPayment", myDBSetting, false);
					// A non-empty SourceType marks a document that came from another source. It
					// may only be edited when the registry option allows this. Returning here
					// stops the loop, so edit forms already opened for earlier keys stay open, and
					// this list stays open too.
					if (ent.SourceType.Length > 0) {
						DBRegistry reg = DBRegistry.Create(myDBSetting);
						bool bAllowEdit = reg.GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource());
						if (!bAllowEdit) {
							AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
							return;
						}
					}
					new CYDETOR.Application.ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.Edit, ent, myDBSetting }).Show();
				}
				this.Close();
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Unlike edit and delete, viewing checks no access right, no fiscal date and no source
		/// restriction.
		/// </summary>
		private void sbtnView_Click(object sender, EventArgs e) {
			long[] docKeys = ARPaymentGrid1.AllSelectedDocKey;
			if (docKeys == null) {
				AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
				return;
			}
			if (docKeys.Length > 1 && !AppMessage.ShowConfirmMessage(
				this,
				CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingPayment, GetString(docKeys)))) {
				return;
			}

			try {
				ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);
				for (int i = 0; i < docKeys.Length; i++) {
					ARPaymentEntity ent = dataAccess.GetARPayment(docKeys[i]);
					new CYDETOR.Application.ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.View, ent, myDBSetting }).Show();
				}
				this.Close();
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void sbtnDelete_Click(object sender, EventArgs e) {
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_PMT_DELETE", true)) {    //PROMPT ACCESS RIGHT DENIED
				return;
			}

			long[] docKeys = ARPaymentGrid1.AllSelectedDocKey;
			if (docKeys == null) {
				AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_NoPaymentRecordSelected));
				return;
			}
			// When the POS plug-in is installed, each key is looked up in PosPostingDTL. Keys
			// found there are reported by DocNo and dropped from the list. Example: with keys 5, 6
			// and 7 where only 6 is posted, the message names 6's DocNo and deletion continues
			// with 5 and 7. If every key is posted, the method stops.
			if (POSHelper.IsPOSPlugInsInstalled()) {
				List<string> arrDocNo_Posted = new List<string>();
				List<long> arrDocKey_NotPosted = new List<long>();

				foreach (long DocKey in docKeys) {
					object objDocNo = myDBSetting.ExecuteScalar(
						@"
SELECT B.DocNo
FROM PosPostingDTL A
LEFT OUTER JOIN ARPayment B ON A.SourceKey = B.DocKey
WHERE A.SourceKey = ?
",
						DocKey);
					if (objDocNo != null) {
						arrDocNo_Posted.Add(objDocNo.ToString());
					}
					else {
						arrDocKey_NotPosted.Add(DocKey);
					}
				}

				if (arrDocNo_Posted.Count > 0) {
					AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting2, string.Join(",", arrDocNo_Posted.ToArray())));
					if (arrDocKey_NotPosted.Count == 0) {
						return;
					}
					else {
						docKeys = arrDocKey_NotPosted.ToArray();
					}
				}
			}
			if (AppMessage.ShowConfirmMessage(
				this,
				CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingPayment, GetString(docKeys)))) {
				try {
					ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(myDBSetting);
					// The handler is attached before DeleteARPayments so the data access layer can
					// ask the user about tax transaction changes during the delete.
					dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
					DBRegistry reg = DBRegistry.Create(myDBSetting);
					bool bAllowDelete = reg.GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource());
					// When the registry forbids deleting documents from another source, a single
					// such document aborts the whole batch before anything is deleted.
					if (!bAllowDelete) {
						for (int i = 0; i < docKeys.Length; i++) {
							ARPaymentEntity ent = dataAccess.GetARPayment(docKeys[i]);
							if (ent.SourceType.Length > 0) {
								AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
								return;
							}
						}
					}
					dataAccess.DeleteARPayments(docKeys, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
					// Tells ARPaymentGrid instances that these keys are gone, through a static
					// call, before this form closes.
					ARPaymentGrid.RecordDeleted(docKeys);

					this.Close();
				}
				catch (Exception ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			// The action buttons are enabled only while the focused row resolves to a document
			// key; SelectedDocKey returns -1 when none does.
			bool b = (ARPaymentGrid1.SelectedDocKey != -1);
			sbtnEdit.Enabled = b;
			sbtnView.Enabled = b;
			sbtnDelete.Enabled = b;
		}

		#region Public ShowFindARPaymentDialog method

		/// <summary>
		/// Show find ARPayment dialog
		/// </summary>
		/// <returns>doc key of selected ARPayment</returns>
		public static long ShowFindARPaymentDialog(DBSetting dbSetting) {
			long result = -1;
			FormARPaymentList form = new FormARPaymentList(dbSetting);
			form.ucSearchResult1.ShowButtons = false;
			form.sbtnEdit.Visible = false;
			form.sbtnView.Visible = false;
			form.sbtnDelete.Visible = false;
			form.sbtnClose.Visible = false;

			// This handler is attached after the designer's ARPayment_Load handler, so it runs
			// after that handler has switched MultiSelect on and turns it back off, limiting the
			// picker to one row.
			form.Load += new EventHandler(form_Load);

			DevExpress.XtraEditors.SimpleButton okButton = new DevExpress.XtraEditors.SimpleButton();
			form.panelControl1.Controls.Add(okButton);
			okButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			okButton.Location = new System.Drawing.Point(475, 395);
			okButton.Size = new System.Drawing.Size(80, 23);
			okButton.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_OKButton);
			okButton.Name = "OKButton";
			// The button also has DialogResult OK, and button1_Click additionally stores the
			// focused doc key in Tag.
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Click += new EventHandler(button1_Click);

			DevExpress.XtraEditors.SimpleButton cancelButton = new DevExpress.XtraEditors.SimpleButton();
			form.panelControl1.Controls.Add(cancelButton);
			cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			cancelButton.Location = new System.Drawing.Point(563, 395);
			cancelButton.Size = new System.Drawing.Size(80, 23);
			cancelButton.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_CancelButton);
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// Replaces sbtnClose, which is hidden in picker mode, as the form's CancelButton, so
			// Esc still cancels the dialog.
			form.CancelButton = cancelButton;

			try {
				if (form.ShowDialog() == DialogResult.OK) {
					// Tag holds the doc key written by button1_Click.
					result = (long)form.Tag;
				}
			}
			finally {
				// Dispose runs in finally so the form is released even if ShowDialog throws.
				form.Dispose();
			}

			return result;
		}

		static void button1_Click(object sender, EventArgs e) {
			// The form is found from the clicked button because this handler is static and shared
			// by every picker instance.
			FormARPaymentList form = (FormARPaymentList)((Control)sender).FindForm();
			form.Tag = form.ARPaymentGrid1.SelectedDocKey;
			// Closes with OK only when a row is actually selected.
			if ((long)form.Tag != -1) {
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
		}

		static void form_Load(object sender, EventArgs e) {
			((FormARPaymentList)sender).ARPaymentGrid1.MultiSelect = false;
		}

		private void ARPaymentGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e) {
			// Drawing of the group panel is handed to the shared CommonGridViewHelper together
			// with the DB settings.
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private ARPaymentGrid ARPaymentGrid1;
		private UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
		private DevExpress.XtraEditors.CheckEdit checkEditDebtorCode;
		private DevExpress.XtraEditors.CheckEdit checkEditDescription;
		private DevExpress.XtraEditors.CheckEdit checkEditDocNo;
		private DevExpress.XtraEditors.CheckEdit checkEditNote;
		private DevExpress.XtraEditors.CheckEdit checkEditUDF;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton advancedSearchButton;
		private DevExpress.XtraEditors.SimpleButton clearButton;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton searchButton;
		private DevExpress.XtraEditors.TextEdit textEditKeyword;
		private System.Windows.Forms.Label label1;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer values set here for ARPaymentGrid1, namely AutoReload true, MultiSelect
		/// false and ShowDetailField false, are overridden in ARPayment_Load. The settings file
		/// saved in ARPayment_Closed may also restore the split ratio and the check-box states.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARPaymentList));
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
			this.ucSearchResult1 = new UCSearchResult();
			this.ARPaymentGrid1 = new ARPaymentGrid();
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
			// ARPaymentGrid1
			// 
			resources.ApplyResources(this.ARPaymentGrid1, "ARPaymentGrid1");
			this.ARPaymentGrid1.AutoReload = true;
			this.ARPaymentGrid1.Criteria = null;
			this.ARPaymentGrid1.DataSource = null;
			this.ARPaymentGrid1.MultiSelect = false;
			this.ARPaymentGrid1.Name = "ARPaymentGrid1";
			this.ARPaymentGrid1.ShowDetailField = false;
			this.ARPaymentGrid1.SplitRatio = 0.3333333F;
			this.ARPaymentGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.ARPaymentGrid1_DrawGroupPanelEvent);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnView);
			this.panelControl1.Controls.Add(this.sbtnEdit);
			this.panelControl1.Controls.Add(this.sbtnClose);
			this.panelControl1.Controls.Add(this.sbtnDelete);
			this.panelControl1.Controls.Add(this.ARPaymentGrid1);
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
			// FormARPaymentList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelControl1);
			this.KeyPreview = true;
			this.Name = "FormARPaymentList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Closed += new System.EventHandler(this.ARPayment_Closed);
			this.Load += new System.EventHandler(this.ARPayment_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ARPayment_KeyDown);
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
