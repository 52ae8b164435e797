/*
 * Searches AR invoices, lists them in an ARInvoiceGrid, and opens the selected ones for viewing or
 * editing in ThreadForm windows, or deletes them. Keyword search and the advanced dialog both
 * build a SearchCriteria and pass it to SearchRecord, which refills or appends the grid. Load
 * wires grid events once, guarded by myInitialized. Closed saves the check boxes and layout to a
 * settings file named from the form text, the same name Load reads. ShowFindARInvoiceDialog reuses
 * the form as a single-select picker that returns a DocKey through Tag, or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	public class FormARInvoiceList : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private ARInvoiceGrid arInvoiceGrid1;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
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
		private Label label1;
		
		CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Set at the end of the first Load; later Loads only rebind the grid, so handlers are not
		/// attached twice.
		/// </summary>
		bool myInitialized = false;
		/// <summary>
		/// Lets GridView_DoubleClick ignore double clicks that were not made with the left button.
		/// </summary>
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
		/// <summary>
		/// Created on first use and kept for the form's lifetime, so the advanced dialog reopens
		/// with the previous criteria.
		/// </summary>
		private TelroNex.ARAP.ARInvoice.ARInvoiceAdvancedSearchCriteria myAdvancedSearchCriteria;
		/// <summary>
		/// Button positions and sizes for the picker's OK and Cancel buttons. They are static, so
		/// every constructor overwrites them and the static ShowFindARInvoiceDialog reads the
		/// values set by the form it just built.
		/// </summary>
		private static int myBtnLocationX1;
		private static int myBtnLocationY1;
		private static int myBtnLocationX2;
		private static int myBtnLocationY2;
		private static int myBtnSizeX;
		private static int myBtnSizeY;

		public FormARInvoiceList(CYDETOR.Data.DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// Scales a 96-DPI layout value by the form's AutoScaleDimensions, so these run after
			// InitializeComponent; see CalcNewX for a worked value.
			myBtnLocationX1 = CalcNewX(475);
			myBtnLocationY1 = CalcNewY(395);
			myBtnLocationX2 = CalcNewX(563);
			myBtnLocationY2 = CalcNewY(395);
			myBtnSizeX = CalcNewX(80);
			myBtnSizeY = CalcNewY(23);
		}

		/// <summary>
		/// Both search paths end here. The criteria are set on the grid before loading.
		/// KeepSearchResult appends new rows to the current ones, otherwise FillGrid(false)
		/// replaces them.
		/// </summary>
		public void SearchRecord(SearchCriteria criteria)
		{
			this.arInvoiceGrid1.Criteria = criteria;
			if (criteria.KeepSearchResult)
				this.arInvoiceGrid1.AppendGrid();
			else
				this.arInvoiceGrid1.FillGrid(false);

			// Focus moves to the grid only when rows were found, so a following Enter in
			// FormARInvoiceList_KeyDown opens a view instead of searching again.
			if (this.arInvoiceGrid1.GridView.RowCount>0)
				this.arInvoiceGrid1.Focus();
		}

		private void FormARInvoiceList_Load(object sender, System.EventArgs e)
		{
			// On a repeat Load, setting the DataSource to null and back to the same DataTable
			// makes the grid rebind its existing rows; nothing is re-initialised.
			if (myInitialized)
			{
				DataTable dt = arInvoiceGrid1.GridControl.DataSource as DataTable;
				arInvoiceGrid1.GridControl.DataSource = null;
				arInvoiceGrid1.GridControl.DataSource = dt;
				return;
			}
			ucSearchResult1.Initialize(arInvoiceGrid1.GridView, "Select");
			this.arInvoiceGrid1.AutoReload = false;
			this.arInvoiceGrid1.ShowDetailField = true;
			this.arInvoiceGrid1.Init(myDBSetting);

			myMouseDown = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDown.Init(arInvoiceGrid1.GridView);
			this.arInvoiceGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
			this.arInvoiceGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView_FocusedRowChanged);

			arInvoiceGrid1.MultiSelect = true;
			// Places the grid under the search-result panel and stretches it to end 5 scaled
			// pixels above the Close button.
			arInvoiceGrid1.Top = ucSearchResult1.Bottom;
			arInvoiceGrid1.Height = this.sbtnClose.Top - arInvoiceGrid1.Top - CalcNewY(5);

			this.Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;
			// The file name is the form text with "/" removed, the same rule
			// FormARInvoiceList_Closed uses, so a different Text reads and writes a different
			// file.
			FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);
			myInitialized = true;
		}

		private void FormARInvoiceList_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees keys first. Enter views when the grid has focus
			// and searches otherwise. Delete acts only from the grid, so it still edits text in
			// the keyword box.
			if (e.KeyCode == Keys.Return)
			{
				if (arInvoiceGrid1.GridControl.IsFocused)
					sbtnView.PerformClick();
				else
					searchButton.PerformClick();
			}
			else if (e.KeyCode == Keys.F2)
				sbtnEdit.PerformClick();
			else if(e.KeyCode == Keys.F12)
				sbtnView.PerformClick();
			else if(e.KeyCode == Keys.Delete && arInvoiceGrid1.GridControl.IsFocused)
				sbtnDelete.PerformClick();
		}

		private void FormARInvoiceList_Closed(object sender, System.EventArgs e)
		{
			// Persists the six field check boxes, the keep-result flag and the grid split ratio.
			FormSettings aFormSettings = new FormSettings(this);
			aFormSettings.Add(this.checkEditDocNo, "Checked");
			aFormSettings.Add(this.checkEditDebtorCode, "Checked");
			aFormSettings.Add(this.checkEditDescription, "Checked");
			aFormSettings.Add(this.checkEditNote, "Checked");
			aFormSettings.Add(this.checkEditCompanyName, "Checked");
			aFormSettings.Add(this.checkEditUDF, "Checked");
			aFormSettings.Add(this.ucSearchResult1, "KeepSearchResult");
			aFormSettings.Add(this.arInvoiceGrid1, "SplitRatio");
			string fileName = this.Text;
			fileName = fileName.Replace("/", "") + ".setting";
			aFormSettings.Save(fileName);
		}

		#region Button Event Handler
		private void GridView_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDown.IsLeftMouseDown)
				return;

			// Only a hit inside a data row opens the view, so double clicks on headers or empty
			// space do nothing.
			if (arInvoiceGrid1.GridView.GetGridHitInfo().InRow)
				sbtnView.PerformClick();
		}

		private void searchButton_Click(object sender, System.EventArgs e)
		{
			// At least one field must be ticked, otherwise there is nothing to search on.
			if (!checkEditDocNo.Checked
				&& !checkEditDebtorCode.Checked
				&& !checkEditDescription.Checked
				&& !checkEditNote.Checked
				&& !checkEditCompanyName.Checked
				&& !checkEditUDF.Checked)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
				return;
			}
			ARInvoiceSearchCriteria criteria = new ARInvoiceSearchCriteria(myDBSetting);
			// The same keyword goes to every ticked field. For example, "A1" with DocNo and Note
			// ticked sets both criteria.DocNo and criteria.Note to "A1".
			if (checkEditDocNo.Checked)
				criteria.DocNo = textEditKeyword.Text;
			if (checkEditDebtorCode.Checked)
				criteria.DebtorCode = textEditKeyword.Text;
			if (checkEditDescription.Checked)
				criteria.Description = textEditKeyword.Text;
			if (checkEditNote.Checked)
				criteria.Note = textEditKeyword.Text;
			if (checkEditCompanyName.Checked)
				criteria.CompanyName = textEditKeyword.Text;
			if (checkEditUDF.Checked)
				criteria.UDF = textEditKeyword.Text;
			criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			SearchRecord(criteria);
		}

		private void clearSearchButton_Click(object sender, EventArgs e)
		{
			textEditKeyword.Text = "";
			// Restores the default ticks (DocNo, DebtorCode, Description, CompanyName on; Note and
			// UDF off) and empties the grid.
			checkEditDocNo.Checked = true;
			checkEditDebtorCode.Checked = true;
			checkEditDescription.Checked = true;
			checkEditNote.Checked = false;
			checkEditCompanyName.Checked = true;
			checkEditUDF.Checked = false;
			this.arInvoiceGrid1.DataSource = null;
			textEditKeyword.Focus();
			arInvoiceGrid1.GridView.SelectRow(0);
			arInvoiceGrid1.GridView.FocusedRowHandle = 0;
		}

		private void advancedSearchButton_Click(object sender, EventArgs e)
		{
			if (myAdvancedSearchCriteria == null)
			{
				myAdvancedSearchCriteria = new TelroNex.ARAP.ARInvoice.ARInvoiceAdvancedSearchCriteria();
			}

			// The keep-result flag is copied into the criteria before the dialog and back out
			// after OK, so a change made in the dialog reaches the result panel.
			myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
			using (FormAdvancedSearch dialog = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
					SearchRecord(myAdvancedSearchCriteria);
				}
			}
		}

		/// <summary>
		/// Builds the quoted, comma-separated list shown in the confirmation messages. It uses each
		/// key's DocNo from the grid's table when a DocNo column exists and a row matches,
		/// otherwise the raw key. For keys {5, 9} where only 5 has a row with DocNo "IV1", the
		/// result is "'IV1', '9'". An empty array gives an empty string.
		/// </summary>
		private string GetString(long[] ary)
		{
			DataTable dTable = this.arInvoiceGrid1.DataSource;
			if (dTable.Columns["DocNo"] == null)
				dTable = null;

			System.Text.StringBuilder aBld = new StringBuilder();
			for (int i = 0; i < ary.Length; i++)
			{
				aBld.Append("'");
				if (dTable != null)
				{
					DataRow[] rows = dTable.Select("DocKey=" + ary[i]);
					if (rows != null && rows.Length > 0)
						aBld.Append(rows[0]["DocNo"]);
					else
						aBld.Append(ary[i]);
				}
				else
					aBld.Append(ary[i]);

				aBld.Append("'");
				if (i != ary.Length-1)
					aBld.Append(", ");
			}
			return aBld.ToString();
		}

		private void sbtnEdit_Click(object sender, EventArgs e)
		{
			// Requires the AR_IV_EDIT access right. A null selection means nothing is selected,
			// and several selected invoices need confirmation first.
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_IV_EDIT", true))
				return;

			long[] selectedDocKeys = this.arInvoiceGrid1.AllSelectedDocKey;
			if (selectedDocKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
				return;
			}
			if (selectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingInvoice, GetString(selectedDocKeys))))
					return;
			}
			try
			{
				ARInvoiceDataAccess myDA = ARInvoiceDataAccess.Create(myDBSetting);
				for (int i = 0; i < selectedDocKeys.Length; i++)
				{
					ARInvoiceEntity anInvoice = myDA.GetARInvoice(selectedDocKeys[i]);
					// Checks each invoice's date against the fiscal year before the edit form
					// opens. An exception here lands in the catch, so forms opened earlier in the
					// loop stay open and this list stays open.
					myDA.myFiscalYear.CheckTransactionDate(anInvoice.DocDate, "ARInvoice", myDBSetting);
					// A non-empty SourceType marks a document from another source. Unless the
					// registry allows it, the loop stops at that invoice; edit forms already
					// opened stay open and the list is not closed.
					if (anInvoice.SourceType.Length > 0 && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
					{
						AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
						return;
					}
					new ThreadForm(typeof(FormARInvoiceEdit).AssemblyQualifiedName, new object[] {ARInvoiceFormAction.Edit, anInvoice, myDBSetting}).Show();
				}
				// The list closes only after every selected invoice has its own edit window.
				this.Close();
			}
			catch (Exception error)
			{
				AppMessage.ShowErrorMessage(this, error.Message);
			}
		}

		private void sbtnView_Click(object sender, EventArgs e)
		{
			// Same flow as sbtnEdit_Click, but with no access right, fiscal date or source check.
			long[] selectedDocKeys = this.arInvoiceGrid1.AllSelectedDocKey;
			if (selectedDocKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
				return;
			}
		
			if (selectedDocKeys.Length > 1)
			{
				if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingInvoice, GetString(selectedDocKeys))))
					return;
			}
			try
			{
				ARInvoiceDataAccess myDA = ARInvoiceDataAccess.Create(myDBSetting);
				for (int i = 0; i < selectedDocKeys.Length; i++)
				{
					ARInvoiceEntity anInvoice = myDA.GetARInvoice(selectedDocKeys[i]);
					new ThreadForm(typeof(FormARInvoiceEdit).AssemblyQualifiedName, new object[] {ARInvoiceFormAction.View, anInvoice, myDBSetting}).Show();
				}
				this.Close();
			}
			catch (Exception error)
			{
				AppMessage.ShowErrorMessage(this, error.Message);
			}
		}

		private void sbtnDelete_Click(object sender, EventArgs e)
		{
			// Requires the AR_IV_DELETE access right.
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AR_IV_DELETE", true))
				return;
			long[] selectedDocKeys = arInvoiceGrid1.AllSelectedDocKey;
			if (selectedDocKeys == null)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
				return;
			}

            #region POS -> Check if posted from POS
            // When the POS plug-in is installed, each key that has a PosPostingDTL row is named in
            // a message and dropped from the batch. If no key remains, the delete stops.
            if (POSHelper.IsPOSPlugInsInstalled())
            {
                List<string> listPreventPosting = new List<string>();
                List<long> allowDocKey = new List<long>();
                foreach (long docKey in selectedDocKeys)
                {
                    object objPosPosting = myDBSetting.ExecuteScalar(@"SELECT B.DocNo FROM PosPostingDTL A LEFT OUTER JOIN ARInvoice B ON A.SourceKey = B.DocKey WHERE A.SourceKey = ?", docKey);
                    if (objPosPosting != null)
                        listPreventPosting.Add(objPosPosting.ToString());
                    else
                        allowDocKey.Add(docKey);
                }
                if (listPreventPosting.Count > 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting2, string.Join(",", listPreventPosting.ToArray())));
                    if (allowDocKey.Count == 0)
                        return;

                    selectedDocKeys = allowDocKey.ToArray();
                }
            }
            #endregion

			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingInvoice, GetString(selectedDocKeys))))
			{
				try
				{
					ARInvoiceDataAccess myDA = ARInvoiceDataAccess.Create(myDBSetting);
					// Subscribed before DeleteARInvoices so the data access can ask the user
					// through FormConfirmChangeTaxTrans during the delete.
					myDA.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
					// When documents from other sources may not be deleted, the whole batch is
					// checked first. One invoice with a SourceType cancels the delete for all of
					// them.
					if (!CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
					{
						for (int i = 0; i < selectedDocKeys.Length; i++)
						{
							ARInvoiceEntity anInvoice = myDA.GetARInvoice(selectedDocKeys[i]);
							if (anInvoice.SourceType.Length > 0)
							{
								AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
								return;
							}
						}
					}
					myDA.DeleteARInvoices(selectedDocKeys);
					// Passes the deleted keys to ARInvoiceGrid's static RecordDeleted after a
					// successful delete.
					ARInvoiceGrid.RecordDeleted(selectedDocKeys);
					this.Close();
				}
				catch (Exception error)
				{
					AppMessage.ShowErrorMessage(this, error.Message);
				}
			}
		}
		#endregion

		#region Helper Method
		private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// SelectedDocKey is -1 when no row is focused; the action buttons stay disabled until
			// a row gets focus.
			bool isEnabled = arInvoiceGrid1.SelectedDocKey != -1;
			this.sbtnEdit.Enabled = isEnabled;
			this.sbtnView.Enabled = isEnabled;
			this.sbtnDelete.Enabled = isEnabled;
		}

		/// <summary>
		/// Shows the form modally as a picker and returns the chosen DocKey, or -1 when cancelled.
		/// </summary>
		public static long ShowFindARInvoiceDialog(CYDETOR.Data.DBSetting dbSetting)
		{
			long docKey = -1;
			using (FormARInvoiceList aForm = new FormARInvoiceList(dbSetting))
			{

				aForm.ucSearchResult1.ShowButtons = false;
				aForm.sbtnEdit.Visible = false;
				aForm.sbtnView.Visible = false;
				aForm.sbtnDelete.Visible = false;
				aForm.sbtnClose.Visible = false;

				// Attached after the constructor, so it runs after FormARInvoiceList_Load and
				// overrides that handler's MultiSelect = true, leaving single selection.
				aForm.Load += new EventHandler(form_Load);

				DevExpress.XtraEditors.SimpleButton btn1 = new DevExpress.XtraEditors.SimpleButton();
				aForm.panelControl1.Controls.Add(btn1);
				btn1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				// Uses the static positions just computed by aForm's constructor, scaled to its
				// DPI.
				btn1.Location = new Point(myBtnLocationX1, myBtnLocationY1);
				btn1.Size = new Size(myBtnSizeX, myBtnSizeY);
				btn1.Text = Localizer.GetString(ARAPStringId.Code_OKButton);
				btn1.Name = "OKButton";
				btn1.DialogResult = DialogResult.OK;
				btn1.Click += new EventHandler(button1_Click);

				DevExpress.XtraEditors.SimpleButton btn2 = new DevExpress.XtraEditors.SimpleButton();
				aForm.panelControl1.Controls.Add(btn2);
				btn2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				btn2.Location = new Point(myBtnLocationX2, myBtnLocationY2);
				btn2.Size = new Size(myBtnSizeX, myBtnSizeY);
				btn2.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
				btn2.DialogResult = DialogResult.Cancel;
				// Replaces sbtnClose as the cancel button, which is hidden here, so Escape still
				// cancels the dialog.
				aForm.CancelButton = btn2;
				if (aForm.ShowDialog() == DialogResult.OK)
				{
					// Tag was overwritten with a long by button1_Click, replacing the value Load
					// stored there.
					docKey = (long)aForm.Tag;
				}

				return docKey;
			}
		}

		/// <summary>
		/// Static so it can be attached from the static dialog method; it reaches the form through
		/// the sender's FindForm.
		/// </summary>
		private static void button1_Click(object sender, EventArgs e)
		{
			Form f = ((Control)sender).FindForm();
			FormARInvoiceList aForm = (FormARInvoiceList)f;
			aForm.Tag = aForm.arInvoiceGrid1.SelectedDocKey;
			// The form is closed from here only when a row is focused.
			if ((long)aForm.Tag != -1)
			{
				aForm.DialogResult = DialogResult.OK;
				aForm.Close();
			}
		}

		private static void form_Load(object sender, EventArgs e)
		{
			((FormARInvoiceList)sender).arInvoiceGrid1.MultiSelect = false;
		}

		private void arInvoiceGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
		{
			// Group panel drawing is handed to the shared CommonGridViewHelper along with this
			// form's database setting.
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
		}
		#endregion

		#region Resize For Sizing
		/// <summary>
		/// Converts a 96-DPI design coordinate to the form's scale. With AutoScaleDimensions.Width
		/// of 120, 475 becomes 120 * 475 / 96 = 593.75, rounded to 594.
		/// </summary>
		private int CalcNewX(int x)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96));
		}

		private int CalcNewY(int y)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96));
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The grid is disposed and nulled explicitly before the designer components; the base
			// class finishes the disposal.
			if( disposing )
			{
				if (this.arInvoiceGrid1 != null)
				{
					this.arInvoiceGrid1.Dispose();
					this.arInvoiceGrid1 = null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion
        
		#region Windows Form Designer generated code
        /// <summary>
        /// Most layout and text come from the resource file through ApplyResources. The designer
        /// values for the grid (AutoReload true, MultiSelect false, ShowDetailField false) are
        /// overridden in FormARInvoiceList_Load, and KeyPreview lets FormARInvoiceList_KeyDown see
        /// keys first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARInvoiceList));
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
            this.arInvoiceGrid1 = new CYDETOR.TelroNex.ARAP.ARInvoice.ARInvoiceGrid();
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
            // arInvoiceGrid1
            // 
            resources.ApplyResources(this.arInvoiceGrid1, "arInvoiceGrid1");
            this.arInvoiceGrid1.AutoReload = true;
            this.arInvoiceGrid1.Criteria = null;
            this.arInvoiceGrid1.DataSource = null;
            this.arInvoiceGrid1.MultiSelect = false;
            this.arInvoiceGrid1.Name = "arInvoiceGrid1";
            this.arInvoiceGrid1.ShowDetailField = false;
            this.arInvoiceGrid1.SplitRatio = 0.3333333F;
            this.arInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.arInvoiceGrid1_DrawGroupPanelEvent);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.arInvoiceGrid1);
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
            // FormARInvoiceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormARInvoiceList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormARInvoiceList_Closed);
            this.Load += new System.EventHandler(this.FormARInvoiceList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARInvoiceList_KeyDown);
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
