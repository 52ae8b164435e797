/*
 * Lets the user paste tab-delimited debtor rows from the clipboard, check them in a grid, and save
 * them through an ImportDebtor object. The constructor fills the control-account lookup and
 * selects its first row, then builds the grid's lookup editors and field formats. The copy button
 * first copies the auto-create check boxes, the date option and the control account into
 * ImportDebtor, then parses the clipboard text. A successful parse binds the grid and the status
 * memo to ImportDebtor.ImportDebtorTable, and each cell edit is sent back through UpdateDataSet.
 * OK commits any pending grid edit before calling SaveDataSet. The lookup lists are re-read after
 * a copy, after OK and whenever the form is activated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using System.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor
{
    [SingleInstanceThreadForm()]
	public partial class FormImportDebtor : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Passed to every lookup builder, to ImportDebtor.Create, UDFUtil and FormControlUtil, and
		/// on to the form launched from the bar button.
		/// </summary>
		private DBSetting myDBSetting;
        /// <summary>
        /// Holds the parsed rows, the lookup tables and the import options; every grid handler and
        /// button reads it, so it must exist before the grid has data.
        /// </summary>
        private ImportDebtor myImportDebtor;
        /// <summary>
        /// Used once in the constructor for lookUpEditControlAcc; RefreshLookupEdit does not reload
        /// it.
        /// </summary>
        private DebtorControlLookupEditBuilder myDebtorControlLookupEditBuilder;
        /// <summary>
        /// The remaining builders are kept as fields so RefreshLookupEdit can reload the repository
        /// item each one filled.
        /// </summary>
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private AreaLookupEditBuilder myAreaLookupEditBuilder;
        private DebtorTypeLookupEditBuilder myDebtorTypeLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private PriceCategoryLookupEditBuilder myPriceCategoryLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private PostingAccountGroupLookupEditBuilder myPostingAccountGroupLookupEditBuilder;
        /// <summary>
        /// These two are only stored so that InitForm and LaunchAppForm can merge menus or suffix
        /// the window title of the form opened from barButtonItem1.
        /// </summary>
        private string myMainFormText;
        private BarManager myMainBarManager;

		public FormImportDebtor(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
		{
            // Must run first, because every later step fills or configures controls that this call
            // creates.
            InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;

            this.myDBSetting = aDBSetting;

            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            myDebtorControlLookupEditBuilder = new DebtorControlLookupEditBuilder();
            // BuildLookupEdit sets the editor's DataSource, which the block below reads to pick a
            // default.
            myDebtorControlLookupEditBuilder.BuildLookupEdit(this.lookUpEditControlAcc.Properties, myDBSetting);

            // set default value as 1st row
            DataView dataView = this.lookUpEditControlAcc.Properties.DataSource as DataView;
            // Each check can leave EditValue unset: a source that is not a DataView, an empty
            // table, or a table without the ValueMember column. In those cases the editor shows
            // its resource-defined null text.
            if (dataView != null)
            {
                DataTable currSource = dataView.Table;
                if (currSource != null)
                {
                    if (currSource.Rows.Count > 0)
                    {
                        if (currSource.Columns.IndexOf(this.lookUpEditControlAcc.Properties.ValueMember) >= 0)
                        {
                            this.lookUpEditControlAcc.EditValue = currSource.Rows[0][this.lookUpEditControlAcc.Properties.ValueMember];
                        }
                    }
                }
            }

            myImportDebtor = ImportDebtor.Create(myDBSetting);
            InitLookupEdit();
            InitializeFormControl();
            // Runs last, so it works on a grid whose fixed columns, editors and formats are
            // already in place.
            new UDFUtil(this.myDBSetting).SetupGrid(this.gridView1, "Debtor");
        }

        /// <summary>
        /// Eight repository editors get their lists from the database. AgingOn and StatementType
        /// are filled by Import helpers that take no DBSetting.
        /// </summary>
        private void InitLookupEdit()
        {
            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);

            myAreaLookupEditBuilder = new AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditArea, myDBSetting);

            myDebtorTypeLookupEditBuilder = new DebtorTypeLookupEditBuilder();
            myDebtorTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebtorType, myDBSetting);

            myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrency, myDBSetting);

            myPriceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
            myPriceCategoryLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPriceCategory, myDBSetting);

            // TaxSupplyPurchase.All is passed so the tax-type list is not narrowed to one side.
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TelroNex.Tax.TaxSupplyPurchase.All);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

            myPostingAccountGroupLookupEditBuilder = new PostingAccountGroupLookupEditBuilder();
            myPostingAccountGroupLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPostingAccountGroup, myDBSetting);

            Import.AgingOnLookupEditBuilder(this.repositoryItemLookUpEditAgingOn);
            Import.StatementTypeLookupEditBuilder(this.repositoryItemLookUpEditStatementType);
        }

        private void InitializeFormControl()
        {  
            // Registers the numeric and date grid fields by name with a format kind. The names
            // match gridView1's FieldName values, and InitControls then applies the formats to
            // this form's controls.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("OverdueLimit", "Currency");
            formControlUtil.AddField("DiscountPercent", "Currency");
            formControlUtil.AddField("CreditLimit", "Currency");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("GSTStatusVerifiedDate", "Date");
            formControlUtil.InitControls(this);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            // The original cursor is restored in finally, and the lookups are reloaded even if
            // ProcessClipboard throws something it does not catch.
            Cursor orgCur = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = orgCur;
                this.RefreshLookupEdit();
            }
        }

        private void ProcessClipboard()
        {
            try
            {
                string clipboardText = ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard only shows an error, and the grid keeps whatever it showed
                // before.
                if (clipboardText.Length > 0)
                {
                    // These options are set before ImportFromTabDelimitedText because they are the
                    // settings that parse will use.
                    myImportDebtor.AutoCreateDebtorCode = this.chkedtAutoDebtorCode.Checked;
                    myImportDebtor.AutoCreateSalesAgent = this.chkedtAutoSalesAgent.Checked;
                    myImportDebtor.AutoCreateArea = this.chkedtAutoArea.Checked;
                    myImportDebtor.AutoCreateDebtorType = this.chkedtAutoDebtorType.Checked;
                    myImportDebtor.AutoCreateDisplayTerm = this.chkedtAutoDisplayTerm.Checked;
                    myImportDebtor.AutoCreateCurrencyCode = this.chkedtAutoCurrencyCode.Checked;
                    myImportDebtor.AutoCreatePriceCategory = this.chkedtAutoPriceCategory.Checked;
                    myImportDebtor.AutoCreateTaxType = this.chkedtAutoTaxType.Checked;
                    // Sends the position in cbDateTime's six resource items, not its text. The
                    // position is -1 if nothing is selected.
                    myImportDebtor.DateTimeOption = this.cbDateTime.SelectedIndex;
                    // Sends the displayed text of the control-account lookup, not its EditValue.
                    myImportDebtor.DebtorControlType = this.lookUpEditControlAcc.Text;

                    if (myImportDebtor.ImportFromTabDelimitedText(clipboardText))
                    {
                        // Posts any in-progress edit to the current source before the DataSource
                        // is replaced.
                        this.gridControl1.MainView.UpdateCurrentRow();
                        this.gridControl1.DataSource = myImportDebtor.ImportDebtorTable;
                        // Clearing first is required because WinForms throws when a second binding
                        // is added to the same EditValue property.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", myImportDebtor.ImportDebtorTable, "StatusDesc");
                        // Fills the read-only memo on the second tab page.
                        this.memoEditCriteria.EditValue = myImportDebtor.Error;
                    }
                    else
                    {
                        // A false result leaves the grid bound to the previous table.
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeOrCompanyName));
                        return;
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor orgCur = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits the cell being edited so that its value reaches the data set before
                // saving.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

                if (myImportDebtor.SaveDataSet())
                {
                    // Resetting DialogResult keeps the form open after a successful save, so the
                    // user can import another batch.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = orgCur;
                this.RefreshLookupEdit();
            }
        }

        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only the Status column is styled. Its text is compared with the localized New,
            // Update and Error codes.
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView)sender;
                object recID = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);

                // White is the default for a null status or one that matches no code. For example,
                // a row whose status equals Code_New gets a green background, and RgbHsl picks the
                // opposite color for the text.
                Color color = Color.White;
                if (recID != null)
                {
                    if (recID.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        color = Color.Green;
                    }
                    else if (recID.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    {
                        color = Color.Yellow;
                    }
                    else if (recID.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        color = Color.Red;
                    }
                }

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myImportDebtor != null)
            {
                // A row handle with no DataRow behind it is ignored. Otherwise the whole edited
                // row is passed to ImportDebtor so it can update its state.
                DataRow row = this.gridView1.GetDataRow(e.RowHandle);
                if (row == null)
                {
                    return;
                }
                myImportDebtor.UpdateDataSet(row);
            }
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            // The range-set dialog gets the grid view and the DB setting to work on the grid's
            // rows.
            FormImportDebtorRangeSet.RangeSet(this, gridView1, myDBSetting);
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // sbtnCancel is also the form's CancelButton with DialogResult.Cancel, so Esc reaches
            // this same button.
            this.Close();
        }

        /// <summary>
        /// Reloads the grid editor lists so that they reflect the database after each import step.
        /// </summary>
        private void RefreshLookupEdit()
        {
            mySalesAgentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSalesAgent);
            myAreaLookupEditBuilder.Refresh(this.repositoryItemLookUpEditArea);
            myDebtorTypeLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDebtorType);
            myTaxTypeLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
            myPriceCategoryLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPriceCategory);
            myDisplayTermLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDisplayTerm);
            myCurrencyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditCurrency);
            myPostingAccountGroupLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPostingAccountGroup);
        }

        private void FormImportDebtor_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus, so the lists are re-read on every
            // switch back to it.
            this.RefreshLookupEdit();
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = this.gridView1.GetDataRow(e.RowHandle);
            // Contains searches by primary key, so each table named here needs one. If a value has
            // no match, the raw stored text is drawn instead of the lookup's blank display. For
            // example, SalesAgent "S99" missing from SalesAgentTable shows as "S99".
            if (e.Column.FieldName == "SalesAgent" && !this.myImportDebtor.SalesAgentTable.Rows.Contains(row["SalesAgent"]))
            {
                e.DisplayText = row["SalesAgent"].ToString();
            }
            if (e.Column.FieldName == "AreaCode" && !this.myImportDebtor.AreaTable.Rows.Contains(row["AreaCode"]))
            {
                e.DisplayText = row["AreaCode"].ToString();
            }
            if (e.Column.FieldName == "DebtorType" && !this.myImportDebtor.DebtorTypeTable.Rows.Contains(row["DebtorType"]))
            {
                e.DisplayText = row["DebtorType"].ToString();
            }
            if (e.Column.FieldName == "DisplayTerm" && !this.myImportDebtor.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
            {
                e.DisplayText = row["DisplayTerm"].ToString();
            }
            if (e.Column.FieldName == "CurrencyCode" && !this.myImportDebtor.CurrencyTable.Rows.Contains(row["CurrencyCode"]))
            {
                e.DisplayText = row["CurrencyCode"].ToString();
            }
            if (e.Column.FieldName == "PriceCategory" && !this.myImportDebtor.PriceCategoryTable.Rows.Contains(row["PriceCategory"]))
            {
                e.DisplayText = row["PriceCategory"].ToString();
            }
            if (e.Column.FieldName == "TaxType" && !this.myImportDebtor.TaxTypeTable.Rows.Contains(row["TaxType"]))
            {
                e.DisplayText = row["TaxType"].ToString();
            }
            if (e.Column.FieldName == "AccountGroup" && !this.myImportDebtor.PostingAccountGroupTable.Rows.Contains(row["AccountGroup"]))
            {
                e.DisplayText = row["AccountGroup"].ToString();
            }
        }

        /// <summary>
        /// ThreadForm calls this on the newly launched form. The window starts maximized unless a
        /// SingleInstanceThreadForm attribute supplies a state.
        /// </summary>
        void InitForm(Form form)
        {
            FormWindowState state = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                System.Type formType = form.GetType();
                object[] attrs = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                // Forms with the attribute or the IAppForm interface merge into the main menu. An
                // IAppForm without the attribute always merges and stays maximized.
                if (attrs.Length > 0 || (formType.GetInterface("IAppForm") != null))
                {
                    bool mergeMainMenu = true;
                    if (attrs.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attr = (SingleInstanceThreadFormAttribute)attrs[0];
                        state = attr.WindowState;
                        mergeMainMenu = attr.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    // Other forms, and every form when there is no main bar manager, get a window
                    // menu and the title suffix " - " plus the main form text.
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            form.WindowState = state;
        }

        void LaunchAppForm(string className)
        {
            // The launched form needs a constructor taking DBSetting, string and BarManager in
            // that order; the title and bar manager use their declared types, so either may be null.
            new ThreadForm(className, new Type[] { myDBSetting.GetType(), typeof(string), typeof(BarManager) },
                new object[] { this.myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm)).Show();
        }

        /// <summary>
        /// Closes this form, then opens the FormImportDebtor class in the ImportFromExcel
        /// namespace, not this ImportFromExcel2 one, with the same settings.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor.FormImportDebtor).AssemblyQualifiedName);
        }
    }
}
