/*
 * Lists APDN documents in a grid and lets the user search them, then view, edit or delete the
 * selected ones. A keyword search over ticked fields, or a criteria dialog for advanced search,
 * builds a criteria object and hands it to SearchRecord. SearchRecord either appends to the grid
 * or refills it. View, Edit and Delete read the selected DocKeys from the grid and ask for
 * confirmation when more than one is selected. View and Edit open each document in its own
 * ThreadForm, and all three close this list when they succeed. Checkbox, keep-result and
 * split-ratio settings are saved to a file named after the caption on close and reloaded on the
 * first load, and a static helper reuses the form as a single-select picker that returns a DocKey
 * or -1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    /// <summary>
    /// Setup of the grid happens once in Load, guarded by myInitialized, rather than in the
    /// constructor, so the grid is initialised only when the form is first shown.
    /// </summary>
    public class FormAPDNList : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        /// <summary>
        /// Passed to every data access, registry, authentication, helper and grid call made from
        /// this form.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Set at the end of the first Load; later Load events only rebind the grid's data source
        /// and skip all setup.
        /// </summary>
        bool myInitialized = false;
        /// <summary>
        /// Tracks the mouse state on the grid view so that double-clicks are acted on only when
        /// made with the left button.
        /// </summary>
        CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
        /// <summary>
        /// Created on the first advanced search and kept for the form's lifetime, so the advanced
        /// dialog reopens with the last criteria used.
        /// </summary>
        APDNAdvancedSearchCriteria myAdvancedSearchCriteria;

        private System.ComponentModel.IContainer components = null;
        private APDNGrid APDNGrid1;
        private UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditCompanyName;
        private DevExpress.XtraEditors.CheckEdit checkEditCreditorCode;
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
        #endregion


        #region Constructor
        public FormAPDNList(DBSetting dbSetting)
        {
            // Stored for the handlers; the grid itself receives it only later, through Init in
            // Load.
            myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Called by both search buttons. The criteria is set on the grid before AppendGrid or
        /// FillGrid reads it. With KeepSearchResult the new rows are added to those already shown;
        /// otherwise the grid is refilled. Focus moves to the grid only when rows came back, so an
        /// empty result leaves focus in the keyword box.
        /// </summary>
        public void SearchRecord(SearchCriteria criteria)
        {
            APDNGrid1.Criteria = criteria;
            if (criteria.KeepSearchResult)
            {
                APDNGrid1.AppendGrid();
            }
            else
            {
                APDNGrid1.FillGrid(false);
            }

            if (APDNGrid1.GridView.RowCount > 0)
            {
                APDNGrid1.Focus();
            }
        }
        #endregion

        #region Private Method

        private void FormAPDNList_Load(object sender, EventArgs e)
        {
            // Running the setup below again would attach the DoubleClick and FocusedRowChanged
            // handlers a second time, so each click would act twice.
            if (myInitialized)
            {
                // Patch the problem of the grid when the position it is located on the TabControl will cause UI problem when switch tab back to this.
                DataTable table = (DataTable)APDNGrid1.GridControl.DataSource;
                // Clearing the source first forces the grid to rebind, even though the same table
                // is assigned back.
                APDNGrid1.GridControl.DataSource = null;
                APDNGrid1.GridControl.DataSource = table;
                return;
            }

            ucSearchResult1.Initialize(APDNGrid1.GridView, "Select");
            // These override the designer values (AutoReload true, ShowDetailField false) and must
            // be set before Init.
            APDNGrid1.AutoReload = false;
            APDNGrid1.ShowDetailField = true;
            APDNGrid1.Init(myDBSetting);

            myMouseDown = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDown.Init(APDNGrid1.GridView);
            APDNGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            APDNGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView_FocusedRowChanged);
            // In picker mode form_Load runs after this handler and turns multi-select back off.
            APDNGrid1.MultiSelect = true;

            // Stretches the grid from the search result bar down to 5 pixels above the Close
            // button. For example, a bar bottom of 120 and a Close top of 395 give a height of
            // 270.
            APDNGrid1.Top = ucSearchResult1.Bottom;
            APDNGrid1.Height = sbtnClose.Top - APDNGrid1.Top - 5;
            // In picker mode this Tag is replaced by the chosen DocKey when OK is clicked.
            Tag = CYDETOR.Application.EnterKeyMessageFilter.NoFilter;

            // The file name is the caption with slashes removed plus ".setting", the same name
            // Closed builds. For example, the caption "A/P DN" gives "AP DN.setting".
            CYDETOR.TelroNex.FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);
            myInitialized = true;
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control. Return views the
        /// selection when the grid has focus and otherwise runs the keyword search. Delete acts
        /// only while the grid has focus, so pressing it in the keyword box still edits text.
        /// </summary>
        private void FormAPDNList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (APDNGrid1.GridControl.IsFocused)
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
            else if (e.KeyCode == Keys.Delete && APDNGrid1.GridControl.IsFocused)
            {
                sbtnDelete.PerformClick();
            }
        }

        /// <summary>
        /// Runs on every close, including after View, Edit or Delete close the form and in picker
        /// mode. It saves the six field ticks, the keep-result flag and the grid split ratio under
        /// the name that Load reads.
        /// </summary>
        private void FormAPDNList_Closed(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.FormUtils.FormSettings mySetting = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            mySetting.Add(checkEditDocNo, "Checked");
            mySetting.Add(checkEditCreditorCode, "Checked");
            mySetting.Add(checkEditDescription, "Checked");
            mySetting.Add(checkEditNote, "Checked");
            mySetting.Add(checkEditCompanyName, "Checked");
            mySetting.Add(checkEditUDF, "Checked");
            mySetting.Add(ucSearchResult1, "KeepSearchResult");
            mySetting.Add(APDNGrid1, "SplitRatio");
            string config = this.Text;
            config = config.Replace("/", "");
            config += ".setting";
            mySetting.Save(config);
        }

        /// <summary>
        /// Ignores double-clicks not made with the left button and those outside a data row, such
        /// as on a column header, then acts like the View button.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDown.IsLeftMouseDown)
            {
                return;
            }

            GridHitInfo hit = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(APDNGrid1.GridView);
            if (hit.InRow)
            {
                sbtnView.PerformClick();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // At least one field must be ticked, or the search is refused with a message.
            if (!checkEditDocNo.Checked && !checkEditCreditorCode.Checked && !checkEditDescription.Checked && !checkEditNote.Checked && !checkEditCompanyName.Checked && !checkEditUDF.Checked)
            {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum) ARAPStringId.ShowMsg_TickSearchCriteria));
                return;
            }

            // A new criteria object is built on each search, and the same keyword is copied into
            // every ticked field.
            APDNSearchCriteria criteria = new APDNSearchCriteria(myDBSetting);
            if (checkEditDocNo.Checked)
            {
                // The document-number tick fills both DocNo and SupplierDNNo with the keyword.
                criteria.DocNo = criteria.SupplierDNNo = textEditKeyword.Text;
            }
            if (checkEditCreditorCode.Checked)
            {
                criteria.CreditorCode = textEditKeyword.Text;
            }

            if (checkEditDescription.Checked)
            {
                criteria.Description = textEditKeyword.Text;
            }
            if (checkEditNote.Checked)
            {
                criteria.Note = textEditKeyword.Text;
            }
            if (checkEditCompanyName.Checked)
            {
                criteria.CompanyName = textEditKeyword.Text;
            }
            if (checkEditUDF.Checked)
            {
                criteria.UDF = textEditKeyword.Text;
            }

            // Carries the keep-result choice through to SearchRecord, which uses it to choose
            // between append and refill.
            criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            SearchRecord(criteria);
        }

        /// <summary>
        /// Restores the default ticks (Note and UDF off, all others on), empties the keyword and
        /// the grid, and puts focus back in the keyword box.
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
            APDNGrid1.DataSource = null;
            textEditKeyword.Focus();
            APDNGrid1.GridView.SelectRow(0);
            APDNGrid1.GridView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// The keep-result flag is copied into the shared criteria before the dialog and copied
        /// back after OK, so a change made in the dialog also shows on the search result control.
        /// On Cancel the grid is left unchanged.
        /// </summary>
        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (myAdvancedSearchCriteria == null)
            {
                myAdvancedSearchCriteria = new APDNAdvancedSearchCriteria();
            }
            myAdvancedSearchCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch form = new FormAdvancedSearch(myAdvancedSearchCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    ucSearchResult1.KeepSearchResult = myAdvancedSearchCriteria.KeepSearchResult;
                    SearchRecord(myAdvancedSearchCriteria);
                }
            }
        }

        /// <summary>
        /// Builds the quoted, comma-separated list used in confirmation messages. Each DocKey is
        /// shown by its DocNo from the grid's table, or as the number itself when that column or
        /// row is missing. For example, keys 5 and 9, where only 5 is present as DN-001, give
        /// 'DN-001', '9'.
        /// </summary>
        private string GetString(long[] ary)
        {
            DataTable dt = APDNGrid1.DataSource;
            if (dt.Columns["DocNo"] == null)
            {
                dt = null;
            }

            StringBuilder stb = new StringBuilder();
            for (int i = 0; i < ary.Length; i++)
            {
                stb.Append("'");
                if (dt != null)
                {
                    DataRow[] rows = dt.Select("DocKey=" + ary[i]);
                    if (rows != null && rows.Length > 0)
                    {
                        stb.Append(rows[0]["DocNo"]);
                    }
                    else
                    {
                        stb.Append(ary[i]);
                    }
                }
                else
                {
                    stb.Append(ary[i]);
                }

                stb.Append("'");
                if (i != ary.Length - 1)
                {
                    stb.Append(", ");
                }
            }
            return stb.ToString();
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // Stops quietly when the user lacks the AP_DN_EDIT access right.
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_DN_EDIT", true))
                return;

            // A null array means no row is selected.
            long[] keys = APDNGrid1.AllSelectedDocKey;
            if (keys == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString((Enum) ARAPStringId.ShowMsg_NoDebitNoteRecordSelected));
                return;
            }

            if (keys.Length > 1)
            {
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString((Enum) ARAPStringId.ConfirmMsg_EditFollowingDebitNote, GetString(keys))))
                {
                    return;
                }
            }

            // Each document is loaded, checked and opened one by one. A failed check or an
            // exception stops the loop, but forms already opened for earlier keys stay open and
            // this list stays open. Only when every key passes does the list close.
            try
            {
                APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);
                for (int i = 0; i < keys.Length; i++)
                {
                    APDNEntity cn = dataAccess.GetAPDN(keys[i]);

                    // Any exception from the date check or from loading ends up in the catch below
                    // with its message.
                    dataAccess.myFiscalYear.CheckTransactionDate(cn.DocDate, "APDN", myDBSetting);

                    // A non-empty SourceType marks a document from another source; editing it is
                    // refused unless the registry setting allows it.
                    if (cn.SourceType.Length > 0 && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                        return;
                    }

                    CYDETOR.Application.ThreadForm form = new ThreadForm(
                        typeof(FormAPDNEdit).AssemblyQualifiedName,
                            APDNFormAction.Edit, cn, myDBSetting
                    );
                    form.Show();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Follows the same selection and confirmation flow as Edit, but makes no access-right,
        /// fiscal-year or source checks, and opens each document in View mode.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            long[] keys = APDNGrid1.AllSelectedDocKey;
            if (keys == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString((Enum) ARAPStringId.ShowMsg_NoDebitNoteRecordSelected));
                return;
            }

            if (keys.Length > 1)
            {
                if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString((Enum) ARAPStringId.ConfirmMsg_ViewFollowingDebitNote, GetString(keys))))
                {
                    return;
                }
            }

            try
            {
                APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);
                for (int i = 0; i < keys.Length; i++)
                {
                    APDNEntity cn = dataAccess.GetAPDN(keys[i]);

                    CYDETOR.Application.ThreadForm form = new ThreadForm(
                        typeof(FormAPDNEdit).AssemblyQualifiedName,
                            APDNFormAction.View, cn, myDBSetting
                    );
                    form.Show();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Unlike Edit and View, this always asks for confirmation, even for a single document.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("AP_DN_DELETE", true))
                return;

            long[] keys = APDNGrid1.AllSelectedDocKey;
            if (keys == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString((Enum) ARAPStringId.ShowMsg_NoDebitNoteRecordSelected));
                return;
            }

            if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this, Localizer.GetString((Enum) ARAPStringId.ConfirmMsg_DeleteFollowingDebitNote, GetString(keys))))
            {
                try
                {
                    APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);

                    // Hooks the tax-transaction confirmation event to the shared confirmation form
                    // before any delete call is made.
                    dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                    // When documents from other sources may not be deleted, every key is checked
                    // before anything is removed. One such document cancels the whole batch.
                    if (!CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        for (int i = 0; i < keys.Length; i++)
                        {
                            if (dataAccess.GetAPDN(keys[i]).SourceType.Length > 0)
                            {
                                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString((Enum)ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                                return;
                            }
                        }
                    }

                    dataAccess.DeleteAPDNs(keys);
                    // Called on the APDNGrid type, not on this form's APDNGrid1 instance, with the
                    // keys just deleted.
                    APDNGrid.RecordDeleted(keys);
                    this.Close();
                }
                catch (Exception ex)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// A SelectedDocKey of -1 means no document row is focused, so View, Edit and Delete are
        /// disabled together.
        /// </summary>
        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool useFocusedRow = (APDNGrid1.SelectedDocKey != -1);
            sbtnEdit.Enabled = useFocusedRow;
            sbtnView.Enabled = useFocusedRow;
            sbtnDelete.Enabled = useFocusedRow;
        }

        /// <summary>
        /// Hides the document buttons and Close, then adds OK and Cancel at fixed positions inside
        /// the panel. Returns the DocKey stored in Tag when the dialog ends with OK, and -1
        /// otherwise. The form is disposed in finally, even if ShowDialog throws.
        /// </summary>
        public static long ShowFindAPDNDialog(DBSetting dbSetting)
        {
            long result = -1;

            FormAPDNList form = new FormAPDNList(dbSetting);
            form.ucSearchResult1.ShowButtons = false;
            form.sbtnEdit.Visible = false;
            form.sbtnView.Visible = false;
            form.sbtnDelete.Visible = false;
            form.sbtnClose.Visible = false;
            // Subscribed after the constructor, so this runs after FormAPDNList_Load.
            form.Load += new EventHandler(form_Load);

            DevExpress.XtraEditors.SimpleButton btn = new DevExpress.XtraEditors.SimpleButton();
            form.panelControl1.Controls.Add(btn);
            btn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btn.Location = new System.Drawing.Point(475, 395);
            btn.Size = new System.Drawing.Size(80, 23);
            btn.Text = Localizer.GetString((Enum)ARAPStringId.Code_OKButton);
            btn.Name = "OKButton";
            btn.DialogResult = DialogResult.OK;
            btn.Click += new EventHandler(button1_Click);

            DevExpress.XtraEditors.SimpleButton cancelButton = new DevExpress.XtraEditors.SimpleButton();
            form.panelControl1.Controls.Add(cancelButton);
            cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            cancelButton.Location = new System.Drawing.Point(563, 395);
            cancelButton.Size = new System.Drawing.Size(80, 23);
            cancelButton.Text = Localizer.GetString((Enum)ARAPStringId.Code_CancelButton);
            cancelButton.DialogResult = DialogResult.Cancel;
            // Lets Escape close the picker as Cancel.
            form.CancelButton = cancelButton;

            try
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // On this path Tag holds the boxed long set by button1_Click, replacing the
                    // value Load put there.
                    result = (long)form.Tag;
                }
            }
            finally
            {
                form.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Static because it is attached by the static picker method; it finds its form through the
        /// clicked button. The focused DocKey goes into Tag, and the form closes with OK only when
        /// that key is not -1.
        /// </summary>
        private static void button1_Click(object sender, EventArgs e)
        {
            FormAPDNList frm = (FormAPDNList)((DevExpress.XtraEditors.SimpleButton)sender).FindForm();
            frm.Tag = frm.APDNGrid1.SelectedDocKey;
            if (((long)frm.Tag) != -1)
            {
                frm.DialogResult = DialogResult.OK;
                frm.Close();
            }
        }

        /// <summary>
        /// Keeps the picker to a single selection, so only one DocKey can be returned.
        /// </summary>
        private static void form_Load(object sender, EventArgs e)
        {
            FormAPDNList form = (FormAPDNList)sender;
            form.APDNGrid1.MultiSelect = false;
        }
        #endregion

        /// <summary>
        /// Forwards the grid's group-panel painting to the shared helper, together with this form's
        /// DBSetting.
        /// </summary>
        private void APDNGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// Disposes the designer's component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resources supply the positions and captions. The keyword is capped at 80 characters,
        /// KeyPreview routes keys to FormAPDNList_KeyDown, and sbtnClose is the cancel button, so
        /// Escape closes the list.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPDNList));
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.APDNGrid1 = new APDNGrid();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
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
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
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
            this.groupBox1.Controls.Add(this.checkEditCreditorCode);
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
            // APDNGrid1
            // 
            resources.ApplyResources(this.APDNGrid1, "APDNGrid1");
            this.APDNGrid1.AutoReload = true;
            this.APDNGrid1.Criteria = null;
            this.APDNGrid1.DataSource = null;
            this.APDNGrid1.MultiSelect = false;
            this.APDNGrid1.Name = "APDNGrid1";
            this.APDNGrid1.ShowDetailField = false;
            this.APDNGrid1.SplitRatio = 0.3333333F;
            this.APDNGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.APDNGrid1_DrawGroupPanelEvent);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.APDNGrid1);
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
            // FormAPDNList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormAPDNList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormAPDNList_Closed);
            this.Load += new System.EventHandler(this.FormAPDNList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPDNList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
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
    }
}
