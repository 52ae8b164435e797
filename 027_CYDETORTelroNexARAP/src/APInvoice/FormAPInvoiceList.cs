/*
 * Lists accounts-payable invoices so the user can search them by keyword or advanced criteria,
 * then open, edit or delete the selected ones; the same form also works as a modal picker that
 * returns one document key. Keyword and advanced searches both build a criteria object and pass it
 * to SearchRecord, which either appends to or refills the grid. Edit, View and Delete read the
 * grid's selected DocKeys, load each invoice through APInvoiceDataAccess and close the list once
 * they are done. Checkbox states, the keep-result option and the grid split ratio are saved to a
 * settings file when the form closes and restored when it loads.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.FilterUI;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using CYDETOR.Application;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.XtraUtils;

    public class FormAPInvoiceList : XtraForm
    {
        /// <summary>
        /// Created on the first advanced search and kept afterwards, so the advanced dialog reopens
        /// with the criteria entered last time.
        /// </summary>
        private APInvoiceAdvancedSearchCriteria myAdvancedSearchCriteria;
        /// <summary>
        /// The button metrics are static, so every constructor call overwrites them for all
        /// instances; ShowFindAPInvoiceDialog reads them right after constructing its own form.
        /// </summary>
        private static int myBtnLocationX1;
        private static int myBtnLocationY1;
        private static int myBtnLocationX2;
        private static int myBtnLocationY2;
        private static int myBtnSizeX;
        private static int myBtnSizeY;
        private IContainer components = null;
        private DBSetting myDBSetting;
        private APInvoiceGrid apInvoiceGrid1;
        private UCSearchResult ucSearchResult1;
        private CheckEdit checkEditCompanyName;
        private CheckEdit checkEditCreditorCode;
        private CheckEdit checkEditDescription;
        private CheckEdit checkEditDocNo;
        private CheckEdit checkEditNote;
        private CheckEdit checkEditUDF;
        private GroupControl groupBox1;
        /// <summary>
        /// Guards the one-time grid setup in the Load handler, so a later Load only rebinds the
        /// data.
        /// </summary>
        private bool myInitialized;
        /// <summary>
        /// Tracks which mouse button was pressed, so GridView_DoubleClick can react to the left
        /// button only.
        /// </summary>
        private MouseDownHelper myMouseDown;
        private PanelControl panelControl1;
        private SimpleButton advancedSearchButton;
        private SimpleButton clearButton;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnView;
        private SimpleButton searchButton;
        private TextEdit textEditKeyword;
        private Label label1;

        public FormAPInvoiceList(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.InitializeComponent();
            this.AfterInitializeComponent();
            // Computed after InitializeComponent so they use the form's AutoScaleDimensions as it
            // leaves them; these are the OK and Cancel button positions and sizes used by the
            // picker mode.
            myBtnLocationX1 = CalcNewX(475);
            myBtnLocationY1 = CalcNewY(395);
            myBtnLocationX2 = CalcNewX(563);
            myBtnLocationY2 = CalcNewY(395);
            myBtnSizeX = CalcNewX(80);
            myBtnSizeY = CalcNewY(23);
        }

        public void SearchRecord(SearchCriteria criteria)
        {
            this.apInvoiceGrid1.Criteria = criteria;
            // With KeepSearchResult, new matches are added to the rows already shown; otherwise
            // the grid is reloaded from this criteria alone.
            if (criteria.KeepSearchResult)
            {
                this.apInvoiceGrid1.AppendGrid();
            }
            else
            {
                this.apInvoiceGrid1.FillGrid(false);
            }
            // Moving focus to a non-empty grid means a following Enter opens the focused invoice
            // instead of searching again.
            if (this.apInvoiceGrid1.GridView.RowCount > 0)
            {
                this.apInvoiceGrid1.Focus();
            }
        }

        private void FormAPInvoiceList_Load(object sender, EventArgs e)
        {
            // On a repeated Load, the same DataTable is detached and reattached so the grid binds
            // to it again without querying.
            if (this.myInitialized)
            {
                DataTable dataSource = (DataTable)this.apInvoiceGrid1.GridControl.DataSource;
                this.apInvoiceGrid1.GridControl.DataSource = null;
                this.apInvoiceGrid1.GridControl.DataSource = dataSource;
            }
            else
            {
                // The grid is set up here, not in the constructor, and MultiSelect is turned on;
                // in picker mode, form_Load runs after this handler and turns it off again.
                this.ucSearchResult1.Initialize(this.apInvoiceGrid1.GridView, "Select");
                this.apInvoiceGrid1.AutoReload = false;
                this.apInvoiceGrid1.ShowDetailField = true;
                this.apInvoiceGrid1.Init(this.myDBSetting);
                this.myMouseDown = new MouseDownHelper();
                this.myMouseDown.Init(this.apInvoiceGrid1.GridView);
                this.apInvoiceGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
                this.apInvoiceGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.GridView_FocusedRowChanged);
                this.apInvoiceGrid1.MultiSelect = true;
                this.apInvoiceGrid1.Top = this.ucSearchResult1.Bottom;
                // The grid stretches from the bottom of the search-result strip to 5 scaled pixels
                // above the Close button.
                this.apInvoiceGrid1.Height = (this.sbtnClose.Top - this.apInvoiceGrid1.Top) - CalcNewY(5);
                // The Tag holds this value until picker mode replaces it with the chosen DocKey.
                base.Tag = EnterKeyMessageFilter.NoFilter;
                // The settings file name is the window title with every "/" removed plus
                // ".setting", which is the same name FormAPInvoiceList_Closed saves to.
                CYDETOR.TelroNex.FormUtils.FormSettings.Load(this.Text.Replace("/", "") + ".setting", this, false);
                this.myInitialized = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so keys reach this handler before the focused control. Enter opens the
        /// viewer when the grid has focus and searches otherwise; F2 edits, F12 views, and Delete
        /// deletes only while the grid is focused, so Delete still edits text in the keyword box.
        /// </summary>
        private void FormAPInvoiceList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                if (e.KeyCode == Keys.F2)
                {
                    this.sbtnEdit.PerformClick();
                }
                else if (e.KeyCode == Keys.F12)
                {
                    this.sbtnView.PerformClick();
                }
                else if (e.KeyCode == Keys.Delete && this.apInvoiceGrid1.GridControl.IsFocused)
                {
                    this.sbtnDelete.PerformClick();
                }
            }
            else if (this.apInvoiceGrid1.GridControl.IsFocused)
            {
                this.sbtnView.PerformClick();
            }
            else
            {
                this.searchButton.PerformClick();
            }
        }

        /// <summary>
        /// Saves the six field checkboxes, the keep-result flag and the grid split ratio so the
        /// next Load restores them.
        /// </summary>
        private void FormAPInvoiceList_Closed(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            settings.Add(this.checkEditDocNo, "Checked");
            settings.Add(this.checkEditCreditorCode, "Checked");
            settings.Add(this.checkEditDescription, "Checked");
            settings.Add(this.checkEditNote, "Checked");
            settings.Add(this.checkEditCompanyName, "Checked");
            settings.Add(this.checkEditUDF, "Checked");
            settings.Add(this.ucSearchResult1, "KeepSearchResult");
            settings.Add(this.apInvoiceGrid1, "SplitRatio");
            string fileName = this.Text;
            fileName = fileName.Replace("/", "") + ".setting";
            settings.Save(fileName);
        }

        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click that lands on a data row opens the viewer;
            // double-clicks on headers or empty space do nothing.
            if (this.myMouseDown.IsLeftMouseDown)
            {
                GridHitInfo gridHitInfo = GridViewUtils.GetGridHitInfo(this.apInvoiceGrid1.GridView);
                if (gridHitInfo.InRow)
                {
                    this.sbtnView.PerformClick();
                }
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // At least one field must be ticked, or the search would have no column to match the
            // keyword against.
            if (!(this.checkEditDocNo.Checked || (this.checkEditCreditorCode.Checked || (this.checkEditDescription.Checked || (this.checkEditNote.Checked || (this.checkEditCompanyName.Checked || this.checkEditUDF.Checked))))))
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TickSearchCriteria));
            }
            else
            {
                APInvoiceSearchCriteria criteria = new APInvoiceSearchCriteria(this.myDBSetting);
                if (this.checkEditDocNo.Checked)
                {
                    // Ticking the document-number box matches the keyword against both the
                    // document number and the supplier's invoice number.
                    criteria.DocNo = criteria.SupplierInvoiceNo = this.textEditKeyword.Text;
                }
                if (this.checkEditCreditorCode.Checked)
                {
                    criteria.CreditorCode = this.textEditKeyword.Text;
                }
                if (this.checkEditDescription.Checked)
                {
                    criteria.Description = this.textEditKeyword.Text;
                }
                if (this.checkEditNote.Checked)
                {
                    criteria.Note = this.textEditKeyword.Text;
                }
                if (this.checkEditCompanyName.Checked)
                {
                    criteria.CompanyName = this.textEditKeyword.Text;
                }
                if (this.checkEditUDF.Checked)
                {
                    criteria.UDF = this.textEditKeyword.Text;
                }
                // The keep-result choice travels with the criteria, so SearchRecord knows whether
                // to append or replace.
                criteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                this.SearchRecord(criteria);
            }
        }

        /// <summary>
        /// Restores the default ticks (document number, creditor code, description and company name
        /// on; note and UDF off), clears the keyword and empties the grid.
        /// </summary>
        private void clearSearchButton_Click(object sender, EventArgs e)
        {
            this.textEditKeyword.Text = "";
            this.checkEditDocNo.Checked = true;
            this.checkEditCreditorCode.Checked = true;
            this.checkEditDescription.Checked = true;
            this.checkEditNote.Checked = false;
            this.checkEditCompanyName.Checked = true;
            this.checkEditUDF.Checked = false;
            this.apInvoiceGrid1.DataSource = null;
            this.textEditKeyword.Focus();
            this.apInvoiceGrid1.GridView.SelectRow(0);
            this.apInvoiceGrid1.GridView.FocusedRowHandle = 0;
        }

        private void advancedSearchButton_Click(object sender, EventArgs e)
        {
            if (this.myAdvancedSearchCriteria == null)
            {
                this.myAdvancedSearchCriteria = new APInvoiceAdvancedSearchCriteria();
            }
            // KeepSearchResult is copied into the dialog and back again after OK, so the strip's
            // checkbox and the advanced criteria stay in step.
            this.myAdvancedSearchCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (FormAdvancedSearch search = new FormAdvancedSearch(this.myAdvancedSearchCriteria, this.myDBSetting))
            {
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    this.ucSearchResult1.KeepSearchResult = this.myAdvancedSearchCriteria.KeepSearchResult;
                    this.SearchRecord(this.myAdvancedSearchCriteria);
                }
            }
        }

        /// <summary>
        /// Builds the quoted, comma-separated list shown in the confirmation prompts, using each
        /// key's DocNo from the grid's table and falling back to the raw key when the table has no
        /// DocNo column or no matching row. For example, keys [5, 9], where row 5 has DocNo
        /// "PI-001" and 9 has no row, give "'PI-001', '9'".
        /// </summary>
        private string GetString(long[] ary)
        {
            DataTable dt = this.apInvoiceGrid1.DataSource;
            if (dt.Columns["DocNo"] == null)
            {
                dt = null;
            }
            StringBuilder buf = new StringBuilder();
            for (int i = 0; i < ary.Length; i++)
            {
                buf.Append("'");
                if (dt != null)
                {
                    DataRow[] rows = dt.Select("DocKey=" + ary[i]);
                    if ((rows != null) && (rows.Length > 0))
                    {
                        buf.Append(rows[0]["DocNo"]);
                    }
                    else
                    {
                        buf.Append(ary[i]);
                    }
                }
                else
                {
                    buf.Append(ary[i]);
                }
                buf.Append("'");
                if (i != (ary.Length - 1))
                {
                    buf.Append(", ");
                }
            }
            return buf.ToString();
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            // The second argument to IsAccessible is true; a false result skips the whole edit.
            if (UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible("AP_IV_EDIT", true))
            {
                long[] allDocKeys = this.apInvoiceGrid1.AllSelectedDocKey;
                if (allDocKeys == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
                }
                else if ((allDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_EditFollowingInvoice, new object[] { this.GetString(allDocKeys) })))
                {
                    try
                    {
                        APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                        for (int i = 0; i < allDocKeys.Length; i++)
                        {
                            APInvoiceEntity entity = dataAccess.GetAPInvoice(allDocKeys[i]);
                            // This runs inside the try block, so an exception raised by the
                            // fiscal-year check is shown as an error message and the list stays
                            // open.
                            dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "APInvoice", this.myDBSetting);
                            // A non-empty SourceType marks an invoice that came from another
                            // source. Such invoices can be edited only when the registry setting
                            // allows it; the method returns at the first one, so editors already
                            // opened for earlier keys stay open and the list is not closed.
                            if ((entity.SourceType.Length > 0) && !DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                            {
                                AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                                return;
                            }
                            // Each invoice opens in its own ThreadForm editor, and the list closes
                            // only after all of them have opened.
                            new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.Edit, entity, this.myDBSetting }).Show();
                        }
                        base.Close();
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike edit and delete, viewing has no access-right or source-type check.
        /// </summary>
        private void sbtnView_Click(object sender, EventArgs e)
        {
            long[] allDocKeys = this.apInvoiceGrid1.AllSelectedDocKey;
            if (allDocKeys == null)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
            }
            else if ((allDocKeys.Length <= 1) || AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_ViewFollowingInvoice, new object[] { this.GetString(allDocKeys) })))
            {
                try
                {
                    APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                    for (int i = 0; i < allDocKeys.Length; i++)
                    {
                        APInvoiceEntity entity = dataAccess.GetAPInvoice(allDocKeys[i]);
                        new ThreadForm(typeof(FormAPInvoiceEdit).AssemblyQualifiedName, new object[] { APInvoiceFormAction.View, entity, this.myDBSetting }).Show();
                    }
                    base.Close();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            if (UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.IsAccessible("AP_IV_DELETE", true))
            {
                long[] allDocKeys = this.apInvoiceGrid1.AllSelectedDocKey;
                if (allDocKeys == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvoiceRecordNotSelected));
                }
                else if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteFollowingInvoice, new object[] { this.GetString(allDocKeys) })))
                {
                    try
                    {
                        APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(this.myDBSetting);
                        // Hooks the tax-transaction confirmation dialog into the data access
                        // before deleting, so the delete can ask the user through
                        // FormConfirmChangeTaxTrans.
                        dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                        // Every selected invoice is checked before any is deleted, so one invoice
                        // from another source blocks the whole batch and nothing is removed.
                        if (!DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                        {
                            for (int j = 0; j < allDocKeys.Length; j++)
                            {
                                if (dataAccess.GetAPInvoice(allDocKeys[j]).SourceType.Length > 0)
                                {
                                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                                    return;
                                }
                            }
                        }
                        dataAccess.DeleteAPInvoices(allDocKeys);
                        // Informs APInvoiceGrid of the removed keys through its static
                        // RecordDeleted, then closes the list.
                        APInvoiceGrid.RecordDeleted(allDocKeys);
                        base.Close();
                    }
                    catch (Exception ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }
        }

        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // A SelectedDocKey of -1 means no invoice is focused, which disables all three action
            // buttons.
            bool enable = this.apInvoiceGrid1.SelectedDocKey != -1;
            this.sbtnEdit.Enabled = enable;
            this.sbtnView.Enabled = enable;
            this.sbtnDelete.Enabled = enable;
        }

        /// <summary>
        /// Runs the list as a modal picker. The action and Close buttons are hidden, OK and Cancel
        /// buttons are added at the scaled static positions, and the selected DocKey is returned;
        /// -1 is returned when the dialog is not closed with OK.
        /// </summary>
        public static long ShowFindAPInvoiceDialog(DBSetting dbSetting)
        {
            long docKey = -1L;
            FormAPInvoiceList form = new FormAPInvoiceList(dbSetting);
            form.ucSearchResult1.ShowButtons = false;
            form.sbtnEdit.Visible = false;
            form.sbtnView.Visible = false;
            form.sbtnDelete.Visible = false;
            form.sbtnClose.Visible = false;
            // Added after the designer's Load handler, so it runs second and its MultiSelect =
            // false overrides the true set there.
            form.Load += new EventHandler(FormAPInvoiceList.form_Load);
            SimpleButton button = new SimpleButton();
            form.panelControl1.Controls.Add(button);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Location = new Point(myBtnLocationX1, myBtnLocationY1);
            button.Size = new Size(myBtnSizeX, myBtnSizeY);
            button.Text = Localizer.GetString(ARAPStringId.Code_OKButton);
            button.Name = "OKButton";
            button.DialogResult = DialogResult.OK;
            button.Click += new EventHandler(FormAPInvoiceList.button1_Click);
            SimpleButton button2 = new SimpleButton();
            form.panelControl1.Controls.Add(button2);
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.Location = new Point(myBtnLocationX2, myBtnLocationY2);
            button2.Size = new Size(myBtnSizeX, myBtnSizeY);
            button2.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
            button2.DialogResult = DialogResult.Cancel;
            // Making this button the CancelButton lets Esc dismiss the picker.
            form.CancelButton = button2;
            try
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // button1_Click stored the chosen DocKey in Tag before closing with OK.
                    docKey = (long)form.Tag;
                }
            }
            finally
            {
                form.Dispose();
            }
            return docKey;
        }

        /// <summary>
        /// The handler is static, so it finds its form through the clicked button. The form closes
        /// with OK only when a row is focused; otherwise Tag keeps -1 and the click has no visible
        /// effect.
        /// </summary>
        private static void button1_Click(object sender, EventArgs e)
        {
            FormAPInvoiceList findForm = (FormAPInvoiceList)((Control)sender).FindForm();
            findForm.Tag = findForm.apInvoiceGrid1.SelectedDocKey;
            if ((long)findForm.Tag != -1L)
            {
                findForm.DialogResult = DialogResult.OK;
                findForm.Close();
            }
        }

        private static void form_Load(object sender, EventArgs e)
        {
            ((FormAPInvoiceList)sender).apInvoiceGrid1.MultiSelect = false;
        }

        /// <summary>
        /// Group-panel drawing is delegated to CommonGridViewHelper together with this form's
        /// DBSetting.
        /// </summary>
        private void apInvoiceGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting, true);
        }

        /// <summary>
        /// Scales a 96-DPI design value by AutoScaleDimensions.Width/96 and rounds it; with a width
        /// of 120, 475 becomes 120*475/96 = 593.75, which rounds to 594.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width * x) / 96f)));
        }

        /// <summary>
        /// Same as CalcNewX but with the height; with a height of 120, 23 becomes 28.75, which
        /// rounds to 29.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Height * y) / 96f)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, with most positions and texts coming from the form's resources. The
        /// grid defaults set here (AutoReload on, MultiSelect and ShowDetailField off) are
        /// overridden by the first Load, and KeyPreview is enabled so FormAPInvoiceList_KeyDown
        /// sees keys first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPInvoiceList));
            this.apInvoiceGrid1 = new APInvoiceGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.searchButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyword = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditNote = new DevExpress.XtraEditors.CheckEdit();
            this.advancedSearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // apInvoiceGrid1
            // 
            resources.ApplyResources(this.apInvoiceGrid1, "apInvoiceGrid1");
            this.apInvoiceGrid1.AutoReload = true;
            this.apInvoiceGrid1.Criteria = null;
            this.apInvoiceGrid1.DataSource = null;
            this.apInvoiceGrid1.MultiSelect = false;
            this.apInvoiceGrid1.Name = "apInvoiceGrid1";
            this.apInvoiceGrid1.ShowDetailField = false;
            this.apInvoiceGrid1.SplitRatio = 0.3333333f;
            this.apInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.apInvoiceGrid1_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.Click += new System.EventHandler(this.clearSearchButton_Click);
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // textEditKeyword
            // 
            resources.ApplyResources(this.textEditKeyword, "textEditKeyword");
            this.textEditKeyword.Name = "textEditKeyword";
            this.textEditKeyword.Properties.MaxLength = 80;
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
            // checkEditDocNo
            // 
            resources.ApplyResources(this.checkEditDocNo, "checkEditDocNo");
            this.checkEditDocNo.Name = "checkEditDocNo";
            this.checkEditDocNo.Properties.Caption = resources.GetString("checkEditDocNo.Properties.Caption");
            // 
            // checkEditDescription
            // 
            resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
            // 
            // checkEditCreditorCode
            // 
            resources.ApplyResources(this.checkEditCreditorCode, "checkEditCreditorCode");
            this.checkEditCreditorCode.Name = "checkEditCreditorCode";
            this.checkEditCreditorCode.Properties.Caption = resources.GetString("checkEditCreditorCode.Properties.Caption");
            // 
            // checkEditNote
            // 
            resources.ApplyResources(this.checkEditNote, "checkEditNote");
            this.checkEditNote.Name = "checkEditNote";
            this.checkEditNote.Properties.Caption = resources.GetString("checkEditNote.Properties.Caption");
            // 
            // advancedSearchButton
            // 
            resources.ApplyResources(this.advancedSearchButton, "advancedSearchButton");
            this.advancedSearchButton.Name = "advancedSearchButton";
            this.advancedSearchButton.Click += new System.EventHandler(this.advancedSearchButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnView);
            this.panelControl1.Controls.Add(this.sbtnEdit);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnDelete);
            this.panelControl1.Controls.Add(this.apInvoiceGrid1);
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
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.sbtnDelete_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.sbtnEdit_Click);
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler(this.sbtnView_Click);
            // 
            // FormAPInvoiceList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "FormAPInvoiceList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.FormAPInvoiceList_Closed);
            this.Load += new System.EventHandler(this.FormAPInvoiceList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPInvoiceList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
