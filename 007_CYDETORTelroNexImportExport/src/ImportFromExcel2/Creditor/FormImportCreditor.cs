/*
 * Loads creditor records from tab-delimited clipboard text into an editable grid, lets the user
 * correct them, and saves them through an ImportCreditor instance. The constructor builds the
 * lookup editors and creates the importer. The Copy button copies the current options into the
 * importer, parses the clipboard, and binds the grid and status memo to the resulting
 * ImportCreditorTable. Each cell edit goes back to the importer row by row, and OK saves
 * everything at once. Lookup lists are reloaded after each copy, after each save and whenever the
 * form is activated.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// InitForm reads this same attribute type from forms launched from the menu, taking their
    /// window state and menu-merge choice from it.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportCreditor : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoArea;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoCreditorCode;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoCreditorType;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoCurrencyCode;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoDisplayTerm;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoPriceCategory;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoPurchaseAgent;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoTaxType;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditControlAcc;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private IContainer components = null;
        /// <summary>
        /// Passed to every lookup builder, the importer, UDFUtil, FormControlUtil and the range-set
        /// helper. LaunchAppForm calls GetType on it, so it must not be null.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Appended to the titles of launched forms that don't merge into the main menu, and passed
        /// on to their constructors.
        /// </summary>
        private string myMainFormText;
        /// <summary>
        /// May be null; InitForm then gives launched forms their own window menu instead of merging
        /// them.
        /// </summary>
        private BarManager myMainBarManager;
        /// <summary>
        /// Created once in the constructor and reused by every import, so each copy replaces the
        /// data the grid is bound to. CustomDrawCell reads its lookup tables on every paint.
        /// </summary>
        private CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor.ImportCreditor myImportCreditor;
        /// <summary>
        /// Builds the control-account lookup once in the constructor. Unlike the grid builders,
        /// RefreshLookupEdit never refreshes it.
        /// </summary>
        private CreditorControlLookupEditBuilder myCreditorControlLookupEditBuilder;
        private PurchaseAgentLookupEditBuilder myPurchaseAgentLookupEditBuilder;
        private AreaLookupEditBuilder myAreaLookupEditBuilder;
        private CreditorTypeLookupEditBuilder myCreditorTypeLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private PriceCategoryLookupEditBuilder myPriceCategoryLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private PostingAccountGroupLookupEditBuilder myPostingAccountGroupLookupEditBuilder;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAgingOn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrency;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPostingAccountGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPriceCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStatementType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private GridColumn colAccountGroup;
        private GridColumn colAddress1;
        private GridColumn colAddress2;
        private GridColumn colAddress3;
        private GridColumn colAddress4;
        private GridColumn colAgingOn;
        private GridColumn colAreaCode;
        private GridColumn colAttention;
        private GridColumn colCompanyName;
        private GridColumn colContact;
        private GridColumn colCreditLimit;
        private GridColumn colCreditorCode;
        private GridColumn colCreditorType;
        private GridColumn colCurrencyCode;
        private GridColumn colDepartment;
        private GridColumn colDesc2;
        private GridColumn colDetailDiscount;
        private GridColumn colDirectFax;
        private GridColumn colDirectPhone;
        private GridColumn colDiscountPercent;
        private GridColumn colDisplayTerm;
        private GridColumn colEmailAddress;
        private GridColumn colEmailAddressContact;
        private GridColumn colExemptNo;
        private GridColumn colExpiryDate;
        private GridColumn colFax1;
        private GridColumn colFax2;
        private GridColumn colIMAddress;
        private GridColumn colIsActive;
        private GridColumn colIsGroupCompany;
        private GridColumn colMobilePhone;
        private GridColumn colNatureOfBusiness;
        private GridColumn colNote;
        private GridColumn colOverdueLimit;
        private GridColumn colPhone1;
        private GridColumn colPhone2;
        private GridColumn colPostCode;
        private GridColumn colPriceCategory;
        private GridColumn colPurchaseAgent;
        private GridColumn colRegisterNo;
        private GridColumn colRowNo;
        private GridColumn colStatementType;
        private GridColumn colStatus;
        private GridColumn colSuccessed;
        private GridColumn colTaxType;
        private GridColumn colTitle;
        private GridColumn colWebURL;
        private GridControl gridControl1;
        private GridView gridView1;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Supplies the clipboard text to ProcessClipboard.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private GridColumn colCreditorControlAcc;
        private GridColumn colGSTStatusVerifiedDate;
        private GridColumn colTaxRegisterNo;
        private GridColumn colInclusiveTax;
        private RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private GridColumn colSelfBilledApprovalNo;

        /// <summary>
        /// InitializeComponent must run first, because every later step uses the designer-created
        /// controls. The importer is created before InitLookupEdit and the grid setup so it exists
        /// before the grid can paint.
        /// </summary>
        public FormImportCreditor(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;
            this.myCreditorControlLookupEditBuilder = new CreditorControlLookupEditBuilder();
            this.myCreditorControlLookupEditBuilder.BuildLookupEdit(this.lookUpEditControlAcc.Properties, this.myDBSetting);
            // The selection default only applies when the builder supplied a DataView. Any other
            // data source leaves the control-account editor empty.
            DataView dataSource = this.lookUpEditControlAcc.Properties.DataSource as DataView;
            if (dataSource != null)
            {
                DataTable table = dataSource.Table;
                // Checks that rows exist and that ValueMember names a real column before indexing
                // into them. If the table is empty or the column is missing, no default is set and
                // the row indexer is never reached.
                if (((table != null) && (table.Rows.Count > 0)) && (table.Columns.IndexOf(this.lookUpEditControlAcc.Properties.ValueMember) >= 0))
                {
                    // Preselects the first row's value, so imports get a control-account type even
                    // if the user never opens the editor.
                    this.lookUpEditControlAcc.EditValue = table.Rows[0][this.lookUpEditControlAcc.Properties.ValueMember];
                }
            }
            this.myImportCreditor = ImportCreditor.Create(this.myDBSetting);
            this.InitLookupEdit();
            this.InitializeFormControl();
            new UDFUtil(this.myDBSetting).SetupGrid(this.gridView1, "Creditor");
        }

        /// <summary>
        /// Binds each grid column's lookup editor to its data and keeps each builder in a field so
        /// RefreshLookupEdit can reload it later. The tax-type builder is limited to
        /// TaxSupplyPurchase.Purchase. AgingOn and StatementType are filled by static Import
        /// helpers, so they have no builder and are never refreshed.
        /// </summary>
        private void InitLookupEdit()
        {
            this.myPurchaseAgentLookupEditBuilder = new PurchaseAgentLookupEditBuilder();
            this.myPurchaseAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPurchaseAgent, this.myDBSetting);
            this.myAreaLookupEditBuilder = new AreaLookupEditBuilder();
            this.myAreaLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditArea, this.myDBSetting);
            this.myCreditorTypeLookupEditBuilder = new CreditorTypeLookupEditBuilder();
            this.myCreditorTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCreditorType, this.myDBSetting);
            this.myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            this.myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, this.myDBSetting);
            this.myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            this.myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrency, this.myDBSetting);
            this.myPriceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
            this.myPriceCategoryLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPriceCategory, this.myDBSetting);
            this.myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Purchase);
            this.myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
            this.myPostingAccountGroupLookupEditBuilder = new PostingAccountGroupLookupEditBuilder();
            this.myPostingAccountGroupLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPostingAccountGroup, this.myDBSetting);
            Import.AgingOnLookupEditBuilder(this.repositoryItemLookUpEditAgingOn);
            Import.StatementTypeLookupEditBuilder(this.repositoryItemLookUpEditStatementType);
        }

        /// <summary>
        /// Registers five field names with a kind, either Currency or Date, and then InitControls
        /// applies these to this form's controls. A new currency or date column needs its field
        /// added here before InitControls runs.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting, false);
            util.AddField("OverdueLimit", "Currency");
            util.AddField("DiscountPercent", "Currency");
            util.AddField("CreditLimit", "Currency");
            util.AddField("ExpiryDate", "Date");
            util.AddField("GSTStatusVerifiedDate", "Date");
            util.InitControls(this);
        }

        /// <summary>
        /// The cursor is restored and the lookups are reloaded in finally, so both happen even when
        /// ProcessClipboard throws something other than ExternalException.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ProcessClipboard();
            }
            finally
            {
                Cursor.Current = current;
                this.RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Only ExternalException is caught here and shown as a clipboard error. Any other
        /// exception goes up to sbtnCopy_Click, where its finally block still runs.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string text = this.ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard only shows a message, and the grid keeps whatever it showed
                // before.
                if (text.Length > 0)
                {
                    // All options are copied from the controls on every import, so the current
                    // state of the check boxes governs each parse and no earlier state carries
                    // over.
                    this.myImportCreditor.AutoCreateCreditorCode = this.chkedtAutoCreditorCode.Checked;
                    this.myImportCreditor.AutoCreatePurchaseAgent = this.chkedtAutoPurchaseAgent.Checked;
                    this.myImportCreditor.AutoCreateArea = this.chkedtAutoArea.Checked;
                    this.myImportCreditor.AutoCreateCreditorType = this.chkedtAutoCreditorType.Checked;
                    this.myImportCreditor.AutoCreateDisplayTerm = this.chkedtAutoDisplayTerm.Checked;
                    this.myImportCreditor.AutoCreateCurrencyCode = this.chkedtAutoCurrencyCode.Checked;
                    this.myImportCreditor.AutoCreatePriceCategory = this.chkedtAutoPriceCategory.Checked;
                    this.myImportCreditor.AutoCreateTaxType = this.chkedtAutoTaxType.Checked;
                    // DateTimeOption is the position in cbDateTime's six resource-loaded items,
                    // not the item text, so reordering the items changes what each position means.
                    this.myImportCreditor.DateTimeOption = this.cbDateTime.SelectedIndex;
                    // The editor's display Text is passed here, not its EditValue.
                    this.myImportCreditor.CreditorControlType = this.lookUpEditControlAcc.Text;
                    // A false result shows the creditor-code-or-company-name error and leaves the
                    // grid and memos as they were.
                    if (this.myImportCreditor.ImportFromTabDelimitedText(text))
                    {
                        // Posts any edit still open in the current row before the data source is
                        // replaced.
                        this.gridControl1.MainView.UpdateCurrentRow();
                        this.gridControl1.DataSource = this.myImportCreditor.ImportCreditorTable;
                        // The old binding is cleared first. WinForms rejects a second binding on
                        // the same EditValue property, so a repeat import would otherwise fail
                        // here.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        // The memo follows the table's current row, so moving in the grid shows
                        // that row's StatusDesc.
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", this.myImportCreditor.ImportCreditorTable, "StatusDesc");
                        // The importer's Error text goes to the read-only memo on the second tab.
                        this.memoEditCriteria.EditValue = this.myImportCreditor.Error;
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CreditorCodeOrCompanyName, new object[0]));
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing, new object[0]));
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError, new object[0]));
            }
        }

        /// <summary>
        /// The cursor is restored and the lookups are reloaded in finally whatever the save result.
        /// Only DataAccessException is reported here; anything else propagates.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Posts pending editor values to the data source first, so SaveDataSet sees the
                // last edit.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
                if (this.myImportCreditor.SaveDataSet())
                {
                    // A successful save resets DialogResult to None, which keeps a modally shown
                    // form open. A false result shows nothing here.
                    base.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess, new object[0]));
                }
            }
            catch (DataAccessException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
            finally
            {
                Cursor.Current = current;
                this.RefreshLookupEdit();
            }
        }

        /// <summary>
        /// Colours only the Status column, matching its text against the localized Code_New,
        /// Code_Update and Code_Error strings. The importer's status values must therefore equal
        /// those localized strings exactly. For example, a status equal to Code_Update gets a
        /// yellow background. A null or unmatched status gets white. The foreground always comes
        /// from RgbHsl.GetOppositeColor of the chosen background.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView) sender;
                object status = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color backColor = Color.White;
                if (status != null)
                {
                    if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New, new object[0]))
                    {
                        backColor = Color.Green;
                    }
                    else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update, new object[0]))
                    {
                        backColor = Color.Yellow;
                    }
                    else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error, new object[0]))
                    {
                        backColor = Color.Red;
                    }
                }
                e.Appearance.BackColor = backColor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Passes the whole edited DataRow to UpdateDataSet after every single cell change.
        /// GetDataRow returns null for handles that aren't data rows, and those are skipped.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.myImportCreditor != null)
            {
                DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
                if (dataRow != null)
                {
                    this.myImportCreditor.UpdateDataSet(dataRow);
                }
            }
        }

        /// <summary>
        /// Hands the grid view to the range-set dialog, which works on it directly.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            FormImportCreditorRangeSet.RangeSet(this, this.gridView1, this.myDBSetting);
        }

        /// <summary>
        /// The Cancel button is also the form's CancelButton with DialogResult.Cancel, so Esc
        /// reaches the same close.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Reloads the eight builder-based grid editors. It runs after each copy, after each save
        /// and on Activated. The AgingOn and StatementType editors are left as built.
        /// </summary>
        private void RefreshLookupEdit()
        {
            this.myPurchaseAgentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPurchaseAgent);
            this.myAreaLookupEditBuilder.Refresh(this.repositoryItemLookUpEditArea);
            this.myCreditorTypeLookupEditBuilder.Refresh(this.repositoryItemLookUpEditCreditorType);
            this.myTaxTypeLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
            this.myPriceCategoryLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPriceCategory);
            this.myDisplayTermLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDisplayTerm);
            this.myCurrencyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditCurrency);
            this.myPostingAccountGroupLookupEditBuilder.Refresh(this.repositoryItemLookUpEditPostingAccountGroup);
        }

        /// <summary>
        /// Reloads the lookup lists each time the form regains focus, so their choices reflect the
        /// current data whenever the user returns to this form.
        /// </summary>
        private void FormImportCreditor_Activated(object sender, EventArgs e)
        {
            this.RefreshLookupEdit();
        }

        /// <summary>
        /// For each of the eight lookup columns, when the cell's value is not a key in the
        /// importer's matching table, the raw stored value is drawn instead of the editor's text.
        /// For example, AreaCode "X1" with no "X1" row in AreaTable is shown as "X1".
        /// DataRowCollection.Contains needs a primary key, so each of these tables must have one.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
            if ((e.Column.FieldName == "PurchaseAgent") && !this.myImportCreditor.PurchaseAgentTable.Rows.Contains(dataRow["PurchaseAgent"]))
            {
                e.DisplayText = dataRow["PurchaseAgent"].ToString();
            }
            if ((e.Column.FieldName == "AreaCode") && !this.myImportCreditor.AreaTable.Rows.Contains(dataRow["AreaCode"]))
            {
                e.DisplayText = dataRow["AreaCode"].ToString();
            }
            if ((e.Column.FieldName == "CreditorType") && !this.myImportCreditor.CreditorTypeTable.Rows.Contains(dataRow["CreditorType"]))
            {
                e.DisplayText = dataRow["CreditorType"].ToString();
            }
            if ((e.Column.FieldName == "DisplayTerm") && !this.myImportCreditor.DisplayTermTable.Rows.Contains(dataRow["DisplayTerm"]))
            {
                e.DisplayText = dataRow["DisplayTerm"].ToString();
            }
            if ((e.Column.FieldName == "CurrencyCode") && !this.myImportCreditor.CurrencyTable.Rows.Contains(dataRow["CurrencyCode"]))
            {
                e.DisplayText = dataRow["CurrencyCode"].ToString();
            }
            if ((e.Column.FieldName == "PriceCategory") && !this.myImportCreditor.PriceCategoryTable.Rows.Contains(dataRow["PriceCategory"]))
            {
                e.DisplayText = dataRow["PriceCategory"].ToString();
            }
            if ((e.Column.FieldName == "TaxType") && !this.myImportCreditor.TaxTypeTable.Rows.Contains(dataRow["TaxType"]))
            {
                e.DisplayText = dataRow["TaxType"].ToString();
            }
            if ((e.Column.FieldName == "AccountGroup") && !this.myImportCreditor.PostingAccountGroupTable.Rows.Contains(dataRow["AccountGroup"]))
            {
                e.DisplayText = dataRow["AccountGroup"].ToString();
            }
        }

        /// <summary>
        /// This is the callback that ThreadForm runs on each launched form. With no main bar
        /// manager, the form gets a window menu and its title becomes "Title - main text". With the
        /// attribute, the attribute supplies the window state and whether to merge. IAppForm alone
        /// means maximized and merged. Neither means window menu plus title suffix. Every case
        /// without the attribute ends maximized.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState maximized = FormWindowState.Maximized;
            if (this.myMainBarManager != null)
            {
                Type type = form.GetType();
                object[] customAttributes = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if ((customAttributes.Length != 0) || (type.GetInterface("IAppForm") != null))
                {
                    bool visible = true;
                    if (customAttributes.Length != 0)
                    {
                        SingleInstanceThreadFormAttribute attribute = (SingleInstanceThreadFormAttribute) customAttributes[0];
                        maximized = attribute.WindowState;
                        visible = attribute.MergeMainMenu;
                    }
                    if (visible)
                    {
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, this.myMainFormText);
                    }
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + this.myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + this.myMainFormText;
            }
            form.WindowState = maximized;
        }

        /// <summary>
        /// Opens the form named by className through a constructor taking (DBSetting, string,
        /// BarManager). The title and bar manager use their declared types, so either may be
        /// null.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            // The constructor is looked up by the runtime type of myDBSetting, plus string and
            // BarManager, so the target form needs a matching constructor.
            new ThreadForm(className, new Type[] { this.myDBSetting.GetType(), typeof(string), typeof(BarManager) }, new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager }, new ThreadForm.InitForm(this.InitForm)).Show();
        }

        /// <summary>
        /// Closes this form before launching the ImportFromExcel creditor form with the same
        /// setting, title and bar manager. The fields LaunchAppForm reads are still available after
        /// Close.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            base.Close();
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.Creditor.FormImportCreditor).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer container, which owns barManager1, before the base form cleans up
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts, sizes and positions come from the resource file, and event
        /// handlers are attached here. The check-box editors store "T" when checked and "F" when
        /// unchecked, and show null as unchecked. Status, RowNo and Successed are read-only
        /// columns. The grid columns bind by FieldName, so they must match ImportCreditorTable's
        /// column names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Creditor.FormImportCreditor));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucClipboardDataEncoding = new CYDETOR.TelroNex.ImportExport.UCClipboardDataEncoding();
            this.label6 = new System.Windows.Forms.Label();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.lookUpEditControlAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAutoTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoPriceCategory = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoCurrencyCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoDisplayTerm = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoCreditorType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoArea = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoPurchaseAgent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoCreditorCode = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditArea = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPurchaseAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreditorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCreditorType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAgingOn = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStatementType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrency = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPriceCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colGSTStatusVerifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddressContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPostingAccountGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorControlAcc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelfBilledApprovalNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.cbDateTime.Properties.BeginInit();
            this.lookUpEditControlAcc.Properties.BeginInit();
            this.chkedtAutoTaxType.Properties.BeginInit();
            this.chkedtAutoPriceCategory.Properties.BeginInit();
            this.chkedtAutoCurrencyCode.Properties.BeginInit();
            this.chkedtAutoDisplayTerm.Properties.BeginInit();
            this.chkedtAutoCreditorType.Properties.BeginInit();
            this.chkedtAutoArea.Properties.BeginInit();
            this.chkedtAutoPurchaseAgent.Properties.BeginInit();
            this.chkedtAutoCreditorCode.Properties.BeginInit();
            this.gridControl1.BeginInit();
            this.gridView1.BeginInit();
            this.repositoryItemLookUpEditArea.BeginInit();
            this.repositoryItemLookUpEditPurchaseAgent.BeginInit();
            this.repositoryItemLookUpEditCreditorType.BeginInit();
            this.repositoryItemLookUpEditDisplayTerm.BeginInit();
            this.repositoryItemLookUpEditAgingOn.BeginInit();
            this.repositoryItemLookUpEditStatementType.BeginInit();
            this.repositoryItemLookUpEditCurrency.BeginInit();
            this.repositoryItemLookUpEditPriceCategory.BeginInit();
            this.repositoryItemLookUpEditTaxType.BeginInit();
            this.repositoryItemCheckEdit4.BeginInit();
            this.repositoryItemCheckEdit2.BeginInit();
            this.repositoryItemCheckEdit1.BeginInit();
            this.repositoryItemLookUpEditPostingAccountGroup.BeginInit();
            this.repositoryItemCheckEdit3.BeginInit();
            this.panelControl2.BeginInit();
            this.panelControl2.SuspendLayout();
            this.memoedtStatusDesc.Properties.BeginInit();
            this.panelControl3.BeginInit();
            this.panelControl3.SuspendLayout();
            this.panelControl5.BeginInit();
            this.panelControl5.SuspendLayout();
            this.panelControl7.BeginInit();
            this.panelControl7.SuspendLayout();
            this.xtraTabControl1.BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.memoEditCriteria.Properties.BeginInit();
            this.panelControl6.BeginInit();
            this.panelControl6.SuspendLayout();
            this.panelControl4.BeginInit();
            this.panelControl4.SuspendLayout();
            this.barManager1.BeginInit();
            base.SuspendLayout();
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lookUpEditControlAcc);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.chkedtAutoTaxType);
            this.panelControl1.Controls.Add(this.chkedtAutoPriceCategory);
            this.panelControl1.Controls.Add(this.chkedtAutoCurrencyCode);
            this.panelControl1.Controls.Add(this.chkedtAutoDisplayTerm);
            this.panelControl1.Controls.Add(this.chkedtAutoCreditorType);
            this.panelControl1.Controls.Add(this.chkedtAutoArea);
            this.panelControl1.Controls.Add(this.chkedtAutoPurchaseAgent);
            this.panelControl1.Controls.Add(this.chkedtAutoCreditorCode);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.Green;
            this.label6.Name = "label6";
            resources.ApplyResources(this.cbDateTime, "cbDateTime");
            this.cbDateTime.Name = "cbDateTime";
            this.cbDateTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("cbDateTime.Properties.Buttons"))) });
            this.cbDateTime.Properties.Items.AddRange(new object[] { resources.GetString("cbDateTime.Properties.Items"), resources.GetString("cbDateTime.Properties.Items1"), resources.GetString("cbDateTime.Properties.Items2"), resources.GetString("cbDateTime.Properties.Items3"), resources.GetString("cbDateTime.Properties.Items4"), resources.GetString("cbDateTime.Properties.Items5") });
            this.cbDateTime.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = Color.Green;
            this.label5.Name = "label5";
            resources.ApplyResources(this.lookUpEditControlAcc, "lookUpEditControlAcc");
            this.lookUpEditControlAcc.Name = "lookUpEditControlAcc";
            this.lookUpEditControlAcc.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("lookUpEditControlAcc.Properties.Buttons"))) });
            this.lookUpEditControlAcc.Properties.NullText = resources.GetString("lookUpEditControlAcc.Properties.NullText");
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new EventHandler(this.sbtnCopy_Click);
            resources.ApplyResources(this.chkedtAutoTaxType, "chkedtAutoTaxType");
            this.chkedtAutoTaxType.Name = "chkedtAutoTaxType";
            this.chkedtAutoTaxType.Properties.Caption = resources.GetString("chkedtAutoTaxType.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoPriceCategory, "chkedtAutoPriceCategory");
            this.chkedtAutoPriceCategory.Name = "chkedtAutoPriceCategory";
            this.chkedtAutoPriceCategory.Properties.Caption = resources.GetString("chkedtAutoPriceCategory.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoCurrencyCode, "chkedtAutoCurrencyCode");
            this.chkedtAutoCurrencyCode.Name = "chkedtAutoCurrencyCode";
            this.chkedtAutoCurrencyCode.Properties.Caption = resources.GetString("chkedtAutoCurrencyCode.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoDisplayTerm, "chkedtAutoDisplayTerm");
            this.chkedtAutoDisplayTerm.Name = "chkedtAutoDisplayTerm";
            this.chkedtAutoDisplayTerm.Properties.Caption = resources.GetString("chkedtAutoDisplayTerm.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoCreditorType, "chkedtAutoCreditorType");
            this.chkedtAutoCreditorType.Name = "chkedtAutoCreditorType";
            this.chkedtAutoCreditorType.Properties.Caption = resources.GetString("chkedtAutoCreditorType.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoArea, "chkedtAutoArea");
            this.chkedtAutoArea.Name = "chkedtAutoArea";
            this.chkedtAutoArea.Properties.Caption = resources.GetString("chkedtAutoArea.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoPurchaseAgent, "chkedtAutoPurchaseAgent");
            this.chkedtAutoPurchaseAgent.Name = "chkedtAutoPurchaseAgent";
            this.chkedtAutoPurchaseAgent.Properties.Caption = resources.GetString("chkedtAutoPurchaseAgent.Properties.Caption");
            resources.ApplyResources(this.chkedtAutoCreditorCode, "chkedtAutoCreditorCode");
            this.chkedtAutoCreditorCode.Name = "chkedtAutoCreditorCode";
            this.chkedtAutoCreditorCode.Properties.Caption = resources.GetString("chkedtAutoCreditorCode.Properties.Caption");
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.Green;
            this.label4.Name = "label4";
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.Green;
            this.label2.Name = "label2";
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.Green;
            this.label1.Name = "label1";
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1, this.repositoryItemLookUpEditPurchaseAgent, this.repositoryItemLookUpEditArea, this.repositoryItemLookUpEditCreditorType, this.repositoryItemLookUpEditDisplayTerm, this.repositoryItemLookUpEditCurrency, this.repositoryItemLookUpEditPriceCategory, this.repositoryItemLookUpEditTaxType, this.repositoryItemCheckEdit2, this.repositoryItemCheckEdit3, this.repositoryItemLookUpEditAgingOn, this.repositoryItemLookUpEditStatementType, this.repositoryItemLookUpEditPostingAccountGroup, this.repositoryItemCheckEdit4 });
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colStatus, this.colCreditorCode, this.colCompanyName, this.colDesc2, this.colRegisterNo, this.colAddress1, this.colAddress2, this.colAddress3, this.colAddress4, this.colPostCode, this.colAttention, this.colPhone1, this.colPhone2, this.colFax1, this.colFax2, this.colAreaCode, this.colPurchaseAgent, this.colCreditorType, this.colNatureOfBusiness, this.colWebURL, this.colEmailAddress, this.colDisplayTerm, this.colCreditLimit, this.colAgingOn, this.colStatementType, this.colCurrencyCode, this.colNote, this.colExemptNo, this.colExpiryDate, this.colPriceCategory, this.colTaxType, this.colGSTStatusVerifiedDate, this.colInclusiveTax, this.colDiscountPercent, this.colDetailDiscount, this.colOverdueLimit, this.colIsGroupCompany, this.colIsActive, this.colRowNo, this.colSuccessed, this.colContact, this.colDepartment, this.colTitle, this.colMobilePhone, this.colDirectPhone, this.colDirectFax, this.colEmailAddressContact, this.colIMAddress, this.colAccountGroup, this.colTaxRegisterNo, this.colCreditorControlAcc, this.colSelfBilledApprovalNo });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.ColumnEdit = this.repositoryItemLookUpEditArea;
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            resources.ApplyResources(this.repositoryItemLookUpEditArea, "repositoryItemLookUpEditArea");
            this.repositoryItemLookUpEditArea.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditArea.Buttons"))) });
            this.repositoryItemLookUpEditArea.Name = "repositoryItemLookUpEditArea";
            resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
            this.colPurchaseAgent.ColumnEdit = this.repositoryItemLookUpEditPurchaseAgent;
            this.colPurchaseAgent.FieldName = "PurchaseAgent";
            this.colPurchaseAgent.Name = "colPurchaseAgent";
            resources.ApplyResources(this.repositoryItemLookUpEditPurchaseAgent, "repositoryItemLookUpEditPurchaseAgent");
            this.repositoryItemLookUpEditPurchaseAgent.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditPurchaseAgent.Buttons"))) });
            this.repositoryItemLookUpEditPurchaseAgent.Name = "repositoryItemLookUpEditPurchaseAgent";
            resources.ApplyResources(this.colCreditorType, "colCreditorType");
            this.colCreditorType.ColumnEdit = this.repositoryItemLookUpEditCreditorType;
            this.colCreditorType.FieldName = "CreditorType";
            this.colCreditorType.Name = "colCreditorType";
            resources.ApplyResources(this.repositoryItemLookUpEditCreditorType, "repositoryItemLookUpEditCreditorType");
            this.repositoryItemLookUpEditCreditorType.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditCreditorType.Buttons"))) });
            this.repositoryItemLookUpEditCreditorType.Name = "repositoryItemLookUpEditCreditorType";
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.ColumnEdit = this.repositoryItemLookUpEditDisplayTerm;
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            resources.ApplyResources(this.repositoryItemLookUpEditDisplayTerm, "repositoryItemLookUpEditDisplayTerm");
            this.repositoryItemLookUpEditDisplayTerm.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditDisplayTerm.Buttons"))) });
            this.repositoryItemLookUpEditDisplayTerm.Name = "repositoryItemLookUpEditDisplayTerm";
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.ColumnEdit = this.repositoryItemLookUpEditAgingOn;
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            resources.ApplyResources(this.repositoryItemLookUpEditAgingOn, "repositoryItemLookUpEditAgingOn");
            this.repositoryItemLookUpEditAgingOn.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditAgingOn.Buttons"))) });
            this.repositoryItemLookUpEditAgingOn.Name = "repositoryItemLookUpEditAgingOn";
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.ColumnEdit = this.repositoryItemLookUpEditStatementType;
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            resources.ApplyResources(this.repositoryItemLookUpEditStatementType, "repositoryItemLookUpEditStatementType");
            this.repositoryItemLookUpEditStatementType.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditStatementType.Buttons"))) });
            this.repositoryItemLookUpEditStatementType.Name = "repositoryItemLookUpEditStatementType";
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrency;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            resources.ApplyResources(this.repositoryItemLookUpEditCurrency, "repositoryItemLookUpEditCurrency");
            this.repositoryItemLookUpEditCurrency.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditCurrency.Buttons"))) });
            this.repositoryItemLookUpEditCurrency.Name = "repositoryItemLookUpEditCurrency";
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.ColumnEdit = this.repositoryItemLookUpEditPriceCategory;
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            resources.ApplyResources(this.repositoryItemLookUpEditPriceCategory, "repositoryItemLookUpEditPriceCategory");
            this.repositoryItemLookUpEditPriceCategory.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditPriceCategory.Buttons"))) });
            this.repositoryItemLookUpEditPriceCategory.Name = "repositoryItemLookUpEditPriceCategory";
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))) });
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            resources.ApplyResources(this.colGSTStatusVerifiedDate, "colGSTStatusVerifiedDate");
            this.colGSTStatusVerifiedDate.FieldName = "GSTStatusVerifiedDate";
            this.colGSTStatusVerifiedDate.Name = "colGSTStatusVerifiedDate";
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.NullStyle = StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit4.ValueChecked = "T";
            this.repositoryItemCheckEdit4.ValueUnchecked = "F";
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            resources.ApplyResources(this.colDetailDiscount, "colDetailDiscount");
            this.colDetailDiscount.FieldName = "DetailDiscount";
            this.colDetailDiscount.Name = "colDetailDiscount";
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colContact, "colContact");
            this.colContact.FieldName = "Contact";
            this.colContact.Name = "colContact";
            resources.ApplyResources(this.colDepartment, "colDepartment");
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            resources.ApplyResources(this.colMobilePhone, "colMobilePhone");
            this.colMobilePhone.FieldName = "MobilePhone";
            this.colMobilePhone.Name = "colMobilePhone";
            resources.ApplyResources(this.colDirectPhone, "colDirectPhone");
            this.colDirectPhone.FieldName = "DirectPhone";
            this.colDirectPhone.Name = "colDirectPhone";
            resources.ApplyResources(this.colDirectFax, "colDirectFax");
            this.colDirectFax.FieldName = "DirectFax";
            this.colDirectFax.Name = "colDirectFax";
            resources.ApplyResources(this.colEmailAddressContact, "colEmailAddressContact");
            this.colEmailAddressContact.FieldName = "EmailAddressContact";
            this.colEmailAddressContact.Name = "colEmailAddressContact";
            resources.ApplyResources(this.colIMAddress, "colIMAddress");
            this.colIMAddress.FieldName = "IMAddress";
            this.colIMAddress.Name = "colIMAddress";
            resources.ApplyResources(this.colAccountGroup, "colAccountGroup");
            this.colAccountGroup.ColumnEdit = this.repositoryItemLookUpEditPostingAccountGroup;
            this.colAccountGroup.FieldName = "AccountGroup";
            this.colAccountGroup.Name = "colAccountGroup";
            resources.ApplyResources(this.repositoryItemLookUpEditPostingAccountGroup, "repositoryItemLookUpEditPostingAccountGroup");
            this.repositoryItemLookUpEditPostingAccountGroup.Buttons.AddRange(new EditorButton[] { new EditorButton(((ButtonPredefines) resources.GetObject("repositoryItemLookUpEditPostingAccountGroup.Buttons"))) });
            this.repositoryItemLookUpEditPostingAccountGroup.Name = "repositoryItemLookUpEditPostingAccountGroup";
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            resources.ApplyResources(this.colCreditorControlAcc, "colCreditorControlAcc");
            this.colCreditorControlAcc.FieldName = "CreditorControlAcc";
            this.colCreditorControlAcc.Name = "colCreditorControlAcc";
            resources.ApplyResources(this.colSelfBilledApprovalNo, "colSelfBilledApprovalNo");
            this.colSelfBilledApprovalNo.FieldName = "SelfBilledApprovalNo";
            this.colSelfBilledApprovalNo.Name = "colSelfBilledApprovalNo";
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.memoedtStatusDesc);
            this.panelControl2.Controls.Add(this.label3);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.splitterControl1);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.panelControl6);
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Controls.Add(this.panelControl1);
            this.panelControl3.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.xtraTabControl1);
            this.panelControl7.Name = "panelControl7";
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.sbtnRangeSet);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.Click += new EventHandler(this.sbtnRangeSet_Click);
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label8);
            this.panelControl4.Controls.Add(this.sbtnOK);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = Color.Transparent;
            this.label8.ForeColor = Color.Green;
            this.label8.Name = "label8";
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.barButtonItem1 });
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 9;
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barButtonItem1, true) });
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnCancel;
            base.Controls.Add(this.panelControl3);
            base.Controls.Add(this.panelHeader1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.Name = "FormImportCreditor";
            this.Activated += new EventHandler(this.FormImportCreditor_Activated);
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.cbDateTime.Properties.EndInit();
            this.lookUpEditControlAcc.Properties.EndInit();
            this.chkedtAutoTaxType.Properties.EndInit();
            this.chkedtAutoPriceCategory.Properties.EndInit();
            this.chkedtAutoCurrencyCode.Properties.EndInit();
            this.chkedtAutoDisplayTerm.Properties.EndInit();
            this.chkedtAutoCreditorType.Properties.EndInit();
            this.chkedtAutoArea.Properties.EndInit();
            this.chkedtAutoPurchaseAgent.Properties.EndInit();
            this.chkedtAutoCreditorCode.Properties.EndInit();
            this.gridControl1.EndInit();
            this.gridView1.EndInit();
            this.repositoryItemLookUpEditArea.EndInit();
            this.repositoryItemLookUpEditPurchaseAgent.EndInit();
            this.repositoryItemLookUpEditCreditorType.EndInit();
            this.repositoryItemLookUpEditDisplayTerm.EndInit();
            this.repositoryItemLookUpEditAgingOn.EndInit();
            this.repositoryItemLookUpEditStatementType.EndInit();
            this.repositoryItemLookUpEditCurrency.EndInit();
            this.repositoryItemLookUpEditPriceCategory.EndInit();
            this.repositoryItemLookUpEditTaxType.EndInit();
            this.repositoryItemCheckEdit4.EndInit();
            this.repositoryItemCheckEdit2.EndInit();
            this.repositoryItemCheckEdit1.EndInit();
            this.repositoryItemLookUpEditPostingAccountGroup.EndInit();
            this.repositoryItemCheckEdit3.EndInit();
            this.panelControl2.EndInit();
            this.panelControl2.ResumeLayout(false);
            this.memoedtStatusDesc.Properties.EndInit();
            this.panelControl3.EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl5.EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl7.EndInit();
            this.panelControl7.ResumeLayout(false);
            this.xtraTabControl1.EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.memoEditCriteria.Properties.EndInit();
            this.panelControl6.EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl4.EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.barManager1.EndInit();
            base.ResumeLayout(false);
        }
    }
}
