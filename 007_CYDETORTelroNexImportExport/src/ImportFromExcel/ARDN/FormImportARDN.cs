/*
 * Pastes tab-delimited debit note data from the clipboard into a master/detail grid, lets the user
 * correct it, and saves it through an ImportARDN object. ImportARDN parses the text into a master
 * table and a detail table linked by DocKey, holds the import options and lookup tables, and does
 * the save. Grid edits call back into it to recompute each document's detail rows, and the form
 * keeps the master TotalAmount and the three status totals up to date. The grid is bound only
 * after a successful paste, so SummaryTotal and the edit handlers expect a paste to come before
 * anything else.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using CustomizeGridLayout = CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout;

using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARDN
{
    /// <summary>
    /// Import form for ARDN data. Its own InitForm callback reads this same attribute's WindowState
    /// and MergeMainMenu when it prepares a form launched from here.
    /// </summary>
    [SingleInstanceThreadForm()]
    public class FormImportARDN : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDNType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        /// <summary>
        /// Check editors store "T" for checked and "F" for unchecked, so the grid writes those
        /// strings into IsJournal and InclusiveTax rather than booleans.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIsJournal;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDNType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
        /// <summary>
        /// JournalType has no fixed editor. gvMaster_CustomRowCellEdit picks this one or
        /// repositoryItemLookUpEditJournalType for each row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeARDN;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;

        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn colReason;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        /// <summary>
        /// Shown only when the UseTaxType registry flag is on. Its value is copied into the import
        /// object on OK.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        /// <summary>
        /// Database settings passed to the import object, the layout savers, the lookup builders,
        /// the UDF setup and any form launched from here.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Shared state for every handler: the parsed master and detail tables, the import options,
        /// the lookup tables used for display, and the save.
        /// </summary>
        ImportARDN myImportARDN;

        /// <summary>
        /// Builds the journal-entry-only list used for rows whose IsJournal is "T".
        /// </summary>
        JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        /// <summary>
        /// Builds the ARInvoiceDN journal-type list used for every other row.
        /// </summary>
        JournalTypeLookupEditBuilder myJournalTypeARDNLookupEditBuilder;
        DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
        DebtorLookupEditBuilder myDebtorLookupEditBuilder;
        DNTypeLookupEditBuilder myDNTypeLookupEditBuilder;

        /// <summary>
        /// Font names offered in cbRichTextFont. The saved RichTextFont setting is an index into
        /// this list.
        /// </summary>
        private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };

        /// <summary>
        /// Title of the main window. InitForm appends it to launched forms that do not merge into
        /// the main menu.
        /// </summary>
        string myMainFormText;
        /// <summary>
        /// May be null. InitForm then treats every launched form as stand-alone.
        /// </summary>
        DevExpress.XtraBars.BarManager myMainBarManager;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        private DevExpress.XtraEditors.ComboBoxEdit cbDuplicateDocNoAction;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        /// <summary>
        /// Bound to ImportARDNMasterTable only after a successful paste. Before that its DataSource
        /// is not a DataTable.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        /// <summary>
        /// Child level showing the detail rows of one master row. Edits here recompute that
        /// master's document.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Supplies the clipboard text decoded with the encoding the user chose in this control.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// lblNew, lblUpdate and lblError show the TotalAmount sums that SummaryTotal writes for
        /// each status.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItem1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;
        private GridColumn colTaxPermitNo;
        /// <summary>
        /// Hidden in the constructor unless the tax base currency is MYR.
        /// </summary>
        private GridColumn colTaxDate;

        public FormImportARDN(CYDETOR.Data.DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            // InitializeComponent must run first, because every line below uses controls it
            // creates.
            InitializeComponent(); 	System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;
            // The import object exists before the grids are bound, so option handlers can use it
            // at any time.
            this.myImportARDN = ImportARDN.Create(this.myDBSetting);

            // One layout saver per view, keyed by the form name. The instances are not kept.
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMaster);
            new CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDetail);

            foreach (string s in myFont)
            {
                cbRichTextFont.Properties.Items.AddRange(new object[] {s});
            }

            // Index 0 is the first font in myFont. The loaded setting below can overwrite it.
            cbRichTextFont.SelectedIndex = 0;

            // If no saved setting exists, the form falls back to the first font and size 8. The
            // spin editor limits the size to 6–100.
            ImportARDNSetting setting = (ImportARDNSetting)PersistenceUtil.LoadUserSetting("ImportARDN.setting");

            if (setting != null)
            {
                this.cbRichTextFont.SelectedIndex = setting.RichTextFont;
                this.spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                this.cbRichTextFont.SelectedIndex = 0;
                this.spinedtRichTextSize.Value = 8;
            }

            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);

            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
            // The checkbox starts from the import object's own value, not from a saved user
            // setting.
            chkedtAllowByPassTaxTransSeverity.Checked = this.myImportARDN.AllowByPassTaxTransSeverity;

            // Hide TaxDate unless the tax base currency is MYR
            CYDETOR.TelroNex.Settings.GeneralSetting setting2 = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            // An empty registry value means none is configured, so the local currency code from
            // the general settings is used instead.
            string taxBaseCurrenyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrenyCode.Length == 0)
            {
                taxBaseCurrenyCode = setting2.LocalCurrencyCode;
            }
            if (taxBaseCurrenyCode != "MYR")
            {
                colTaxDate.Visible = false;
            }

            UDF.UDFUtil udfUtil = new UDF.UDFUtil(this.myDBSetting);

            // Adds the user-defined ARDN columns to the master view. Detail UDF columns are added
            // by hand below.
            udfUtil.SetupGrid(this.gvMaster, "ARDN");

            IList udfList = udfUtil.GetUDF("ARDNDTL");
            foreach (UDF.UDFColumn c in udfList)
            {
                // Replaces the first four characters with "UDF_". For example, "UDF_Remark" stays
                // "UDF_Remark", since Substring(4) gives "Remark". A FieldName shorter than four
                // characters makes Substring throw ArgumentOutOfRangeException.
                String fieldName = "UDF_" + c.FieldName.Substring(4, c.FieldName.Length - 4);
                DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                col.Caption = c.Caption;
                col.Name = "col" + fieldName;
                col.FieldName = fieldName;
                // VisibleIndex 70 puts the UDF columns after the twelve columns set up in
                // InitializeComponent.
                col.VisibleIndex = 70;

                // Skips a field name that is already a column, so a UDF can never appear twice in
                // the detail view.
                if (this.gvDetail.Columns.ColumnByFieldName(col.FieldName) == null)
                {
                    this.gvDetail.Columns.Add(col);
                }
            }

            // The repository editors are filled before InitializeFormControl applies field formats
            // to the form.
            this.InitLookupEdit();
            this.InitializeFormControl();
        }

        /// <summary>
        /// Fills each lookup repository item from the database. The grid columns already point at
        /// these items from InitializeComponent.
        /// </summary>
        private void InitLookupEdit()
        {
            // Two journal-type lists are needed because the right one depends on each row's
            // IsJournal value.
            myJournalTypeARDNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.ARInvoiceDN);
            myJournalTypeARDNLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalTypeARDN, myDBSetting);

            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, myDBSetting);

            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);

            myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);

            // Tax types are built for the sales side, matching debtor documents.
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Sales);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

            myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebtorCode, myDBSetting);

            myDNTypeLookupEditBuilder = new DNTypeLookupEditBuilder();
            myDNTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDNType, myDBSetting);
        }

        /// <summary>
        /// Registers the numeric and date fields with a format category, then hands the form to
        /// InitControls. For example, Amount uses the Currency format and CurrencyRate uses the
        /// CurrencyRate format.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil ctlUtil = new FormControlUtil(myDBSetting, false);
            ctlUtil.AddField("Amount", "Currency");
            ctlUtil.AddField("DocDate", "Date");
            ctlUtil.AddField("TaxDate", "Date");
            ctlUtil.AddField("CurrencyRate", "CurrencyRate");
            ctlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            ctlUtil.AddField("ToAccountRate", "CurrencyRate");
            ctlUtil.AddField("TotalAmount", "Currency");
            ctlUtil.AddField("TaxableAmt", "Currency");
            ctlUtil.AddField("TaxAdjustment", "Currency");

            ctlUtil.InitControls(this);
        }

        /// <summary>
        /// Shows the wait cursor while pasting. The finally block restores the old cursor even if
        /// processing throws.
        /// </summary>
        private void sbtnCopy_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Reads the clipboard and, when parsing succeeds, rebinds the grid, the status memo and
        /// the error memo, then refreshes the totals. Empty text or a failed parse shows an error
        /// and leaves the grid unchanged.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string s = ucClipboardDataEncoding.GetClipboardText();

                if (s.Length > 0)
                {
                    // The current date format, duplicate action and rich-text options are copied
                    // into the import object just before the parse, so it works with what the
                    // controls show now.
                    myImportARDN.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportARDN.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;

                    // EditValue is not null here, because the constructor always selects a font
                    // index.
                    myImportARDN.RichTextFont = this.cbRichTextFont.EditValue.ToString();
                    myImportARDN.RichTextSize = (int)this.spinedtRichTextSize.Value;

                    if (myImportARDN.ImportFromTabDelimitedText(s))
                    {
                        // Commits any edit still open in the current view before the data source
                        // is replaced.
                        gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportARDN.ImportARDNMasterTable;
                        gctrReport.ForceInitialize();
                        // Links gvDetail to the relation name "MasterDetailRelation".
                        // InitializeComponent only registered a level named "Level1".
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);

                        // Clears the old binding first. WinForms does not allow two bindings on
                        // the same EditValue property.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportARDN.ImportARDNMasterTable, "StatusDesc");
                        // The Criteria tab shows the parser's Error text for the whole paste, not
                        // for one row.
                        memoEditCriteria.EditValue = myImportARDN.Error;

                        this.SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                    }
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Colours only the Status cell: green for New, yellow for Update, red for Error, and white
        /// for any other value. The text colour is set to the opposite of the background so it
        /// stays readable.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView gvMaster = (GridView)sender;
                object statusRowObj = gvMaster.GetRowCellValue(e.RowHandle, gvMaster.Columns["Status"]);

                Color color1 = Color.White;

                // Status is matched against the localized codes, as SummaryTotal does.
                if (statusRowObj.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    color1 = Color.Green;
                }
                else if (statusRowObj.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    color1 = Color.Yellow;
                }
                else if (statusRowObj.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    color1 = Color.Red;
                }

                e.Appearance.BackColor = color1;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Pushes the choice to the import object right away, not only at the next paste.
        /// </summary>
        private void cbDuplicateDocNoAction_EditValueChanged(object sender, System.EventArgs e)
        {
            myImportARDN.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Commits pending edits, copies the bypass flag, saves, and on success tells the user and
        /// refreshes the totals. Only DataAccessException is caught and shown. A false result from
        /// SaveDataSet shows nothing here.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Both views must commit their open cell edits first. Otherwise a value still in
                // an editor would not reach the tables before SaveDataSet.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);

                myImportARDN.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;

                if (myImportARDN.SaveDataSet())
                {
                    // Setting DialogResult to None keeps the form open after a successful save.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));

                    // SummaryTotal casts the grid's data source, so this relies on a paste having
                    // bound the grid.
                    this.SummaryTotal();
                }
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Chooses the JournalType editor per row. "T" (a checked IsJournal) uses the journal-entry
        /// list, and any other value, including "F" or empty, uses the ARInvoiceDN list.
        /// </summary>
        private void gvMaster_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "JournalType")
            {
                DataRow dr = this.gvMaster.GetDataRow(e.RowHandle);

                // A null row means the handle is not a data row, so the column keeps its default
                // editor.
                if (dr == null)
                {
                    return;
                }

                if (dr["IsJournal"].ToString() == "T")
                {
                    e.RepositoryItem = this.repositoryItemLookUpEditJournalType;
                }
                else
                {
                    e.RepositoryItem = this.repositoryItemLookUpEditJournalTypeARDN;
                }
            }
        }

        /// <summary>
        /// After any master cell edit, recomputes every detail row of that document, then refreshes
        /// the totals. A DebtorCode change goes to DebtorChanged first, so the recomputation uses
        /// the new debtor.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (myImportARDN != null)
            {
                DataRow drMaster = this.gvMaster.GetDataRow(e.RowHandle);

                if (e.Column.FieldName == "DebtorCode")
                {
                    myImportARDN.DebtorChanged(drMaster);
                }

                // Detail rows are matched to the master by DocKey.
                DataRow[] drsDetail = myImportARDN.ImportARDNDetailTable.Select(
                    "DocKey = '" + drMaster["DocKey"].ToString() + "'");

                if (drsDetail.Length > 0)
                {
                    foreach (DataRow drDetail in drsDetail)
                    {
                        myImportARDN.UpdateDataSet(drMaster, drDetail, false);
                    }
                }
                else
                {
                    // A document with no detail rows is still recomputed, with null passed in
                    // place of a detail row.
                    myImportARDN.UpdateDataSet(drMaster, null, false);
                }

                this.SummaryTotal();
            }
        }

        /// <summary>
        /// The master row is taken from gvMaster's focused row. Its details are recomputed, and
        /// when the edited cell is Amount, the document's TotalAmount is summed again. The sum runs
        /// before SummaryTotal so the status totals use the new value.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView gv = sender as GridView;
            if (gv == null)
            {
                return;
            }

            if (myImportARDN != null)
            {
                DataRow row = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);

                if (row == null)
                {
                    return;
                }

                foreach (DataRow drDetail in myImportARDN.ImportARDNDetailTable.Select(
                    "DocKey = '" + row["DocKey"].ToString() + "'"))
                {
                    myImportARDN.UpdateDataSet(row, drDetail, false);
                }

                if (e.Column.FieldName == "Amount")
                {
                    DataRow drDetail = gv.GetDataRow(e.RowHandle);
                    // The DocKey comes from the edited detail row, not from the focused master
                    // row.
                    this.UpdateAmount(drDetail["DocKey"].ToString());
                }

                this.SummaryTotal();
            }
        }

        /// <summary>
        /// For lookup columns whose stored code is not a key in the matching import lookup table,
        /// shows the raw code instead of the lookup's display. This keeps unknown pasted codes
        /// visible. Rows.Contains needs a primary key on each lookup table.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dr = this.gvMaster.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "SalesAgent")
            {
                if (!myImportARDN.SalesAgentTable.Rows.Contains(dr["SalesAgent"]))
                {
                    e.DisplayText = dr["SalesAgent"].ToString();
                }
            }

            if (e.Column.FieldName == "DisplayTerm")
            {
                if (!myImportARDN.DisplayTermTable.Rows.Contains(dr["DisplayTerm"]))
                {
                    e.DisplayText = dr["DisplayTerm"].ToString();
                }
            }

            if (e.Column.FieldName == "JournalType")
            {
                DataRow row = this.gvMaster.GetDataRow(e.RowHandle);

                if (row == null)
                {
                    return;
                }

                // Uses the same IsJournal test as gvMaster_CustomRowCellEdit, so the check is made
                // against the list the editor offers.
                if (row["IsJournal"].ToString() == "T")
                {
                    if (!myImportARDN.JournalTypeJournalEntryTable.Rows.Contains(dr["JournalType"]))
                    {
                        e.DisplayText = dr["JournalType"].ToString();
                    }
                }
                else
                {
                    if (!myImportARDN.JournalTypeARDNTable.Rows.Contains(dr["JournalType"]))
                    {
                        e.DisplayText = dr["JournalType"].ToString();
                    }
                }
            }

            if (e.Column.FieldName == "DNType")
            {
                if (!myImportARDN.DNTypeTable.Rows.Contains(dr["DNType"]))
                {
                    e.DisplayText = dr["DNType"].ToString();
                }
            }

            if (e.Column.FieldName == "DebtorCode")
            {
                if (!myImportARDN.DebtorTable.Rows.Contains(dr["DebtorCode"]))
                {
                    e.DisplayText = dr["DebtorCode"].ToString();
                }
            }
        }

        /// <summary>
        /// Does the same raw-code display for the detail lookup columns: AccNo, ProjNo, DeptNo and
        /// TaxType.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dr = (sender as GridView).GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "AccNo")
            {
                if (!myImportARDN.AccountTable.Rows.Contains(dr["AccNo"]))
                {
                    e.DisplayText = dr["AccNo"].ToString();
                }
            }

            if (e.Column.FieldName == "ProjNo")
            {
                if (!myImportARDN.ProjectTable.Rows.Contains(dr["ProjNo"]))
                {
                    e.DisplayText = dr["ProjNo"].ToString();
                }
            }

            if (e.Column.FieldName == "DeptNo")
            {
                if (!myImportARDN.DepartmentTable.Rows.Contains(dr["DeptNo"]))
                {
                    e.DisplayText = dr["DeptNo"].ToString();
                }
            }

            if (e.Column.FieldName == "TaxType")
            {
                if (!myImportARDN.TaxTypeTable.Rows.Contains(dr["TaxType"]))
                {
                    e.DisplayText = dr["TaxType"].ToString();
                }
            }
        }

        /// <summary>
        /// Sums master TotalAmount by status and writes each sum with two decimals in the invariant
        /// culture. For example, two New rows of 100 and 50.5 show "150.50". Rows with any other
        /// status are not counted.
        /// </summary>
        private void SummaryTotal()
        {
            decimal totalNew;totalNew = 0;
            decimal totalUpdate;totalUpdate = 0;
            decimal totalError;totalError = 0;

            DataTable dt = (DataTable)this.gctrReport.DataSource;

            // Single quotes in the localized status codes are doubled, because the DataTable
            // filter uses quoted string literals.
            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                totalNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                totalUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                totalError += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            lblNew.Text = totalNew.ToString("0.00", CultureInfo.InvariantCulture);
            lblUpdate.Text = totalUpdate.ToString("0.00", CultureInfo.InvariantCulture);
            lblError.Text = totalError.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets TotalAmount on each master row with this DocKey to the sum of its detail Amounts.
        /// For example, details of 30 and 20.25 give 50.25, and no details give 0. The grid column
        /// is read-only, so this is the only way the form changes TotalAmount.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] masters = myImportARDN.ImportARDNMasterTable.Select(
                "DocKey = '" + docKey + "'");

            DataRow[] details = myImportARDN.ImportARDNDetailTable.Select(
                "DocKey = '" + docKey + "'");

            foreach (DataRow masterDr in masters)
            {
                decimal totalAmount;totalAmount = 0;

                foreach (DataRow detailDr in details)
                {
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(detailDr["Amount"]);
                }

                masterDr["TotalAmount"] = totalAmount;
            }
        }

        /// <summary>
        /// Prepares a form launched by LaunchAppForm. Without a main bar manager, or for a form
        /// with neither the attribute nor IAppForm, it adds a window menu and appends the main
        /// title. Otherwise it merges into the main menu unless the attribute turns that off.
        /// </summary>
        private void InitForm(Form form)
        {
            // Maximized is used unless the form's SingleInstanceThreadForm attribute gives another
            // WindowState.
            FormWindowState formWindowState = FormWindowState.Maximized;

            if (this.myMainBarManager != null)
            {
                Type type = form.GetType();
                Object[] attr = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                // A form that implements IAppForm but has no attribute keeps Maximized and always
                // merges into the main menu.
                if (attr.Length > 0 || type.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;
                    if (attr.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute saf = (SingleInstanceThreadFormAttribute)attr[0];
                        formWindowState = saf.WindowState;
                        mergeMainMenu = saf.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text += " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text += " - " + myMainFormText;
            }
            form.WindowState = formWindowState;
        }

        /// <summary>
        /// Creates the form named by className through ThreadForm, passing this form's settings,
        /// and applies InitForm before showing it.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            // The type array must match a constructor of the target form taking (DBSetting,
            // string, BarManager). The BarManager type is named, so myMainBarManager may be null.
            new ThreadForm(className,
                new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
                new object[] { myDBSetting, myMainFormText, myMainBarManager },
                new ThreadForm.InitForm(InitForm)).Show();
        }

        /// <summary>
        /// Closes this form, then opens the FormImportARDN in the ImportFromExcel2.ARDN namespace,
        /// located by its assembly-qualified name. The fields LaunchAppForm reads are still set
        /// after Close.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
            this.LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN.FormImportARDN).AssemblyQualifiedName);
        }

        /// <summary>
        /// components holds barManager1, so it is disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. gvMaster is the main view and gvDetail the child
        /// level. It also sets the "T"/"F" check values, the 6–100 size range and the read-only
        /// TotalAmount column, and wires every grid, button and bar event handler above. Captions
        /// and positions come from the localized resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportARDN));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDebtorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDNType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditIsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditJournalTypeARDN = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError = new DevExpress.XtraEditors.TextEdit();
            this.lblError2 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate2 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNew2 = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label6 = new System.Windows.Forms.Label();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARDN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colToAccountRate,
            this.colDetailDescription,
            this.colProjNo,
            this.colDeptNo,
            this.colTaxType,
            this.colTaxExportCountry,
            this.colTaxPermitNo,
            this.colTaxableAmt,
            this.colTax,
            this.colTaxAdjustment,
            this.colAmount});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditAccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // repositoryItemLookUpEditAccNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAccNo, "repositoryItemLookUpEditAccNo");
            this.repositoryItemLookUpEditAccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAccNo.Buttons"))))});
            this.repositoryItemLookUpEditAccNo.Name = "repositoryItemLookUpEditAccNo";
            // 
            // colToAccountRate
            // 
            resources.ApplyResources(this.colToAccountRate, "colToAccountRate");
            this.colToAccountRate.FieldName = "ToAccountRate";
            this.colToAccountRate.Name = "colToAccountRate";
            // 
            // colDetailDescription
            // 
            resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
            this.colDetailDescription.FieldName = "DetailDescription";
            this.colDetailDescription.Name = "colDetailDescription";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // repositoryItemLookUpEditProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEditDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
            this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // repositoryItemLookUpEditTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            // 
            // colTaxExportCountry
            // 
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTaxableAmt
            // 
            resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
            this.colTaxableAmt.FieldName = "TaxableAmt";
            this.colTaxableAmt.Name = "colTaxableAmt";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colTaxAdjustment
            // 
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditDebtorCode,
            this.repositoryItemLookUpEditJournalType,
            this.repositoryItemLookUpEditDisplayTerm,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditDNType,
            this.repositoryItemCheckEditIsJournal,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditJournalTypeARDN,
            this.repositoryItemCheckEditInclusiveTax});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvDetail});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colSuccessed,
            this.colDocNo,
            this.colDocDate,
            this.colTaxDate,
            this.colDebtorCode,
            this.colJournalType,
            this.colDisplayTerm,
            this.colSalesAgent,
            this.colDNType,
            this.colDescription,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colIsJournal,
            this.colSupplierInvoiceNo,
            this.colRef,
            this.colRefNo2,
            this.colInclusiveTax,
            this.colNote,
            this.colReason,
            this.colRowNo,
            this.colTotalAmount});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
            this.gvMaster.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvMaster_CustomRowCellEdit);
            this.gvMaster.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvMaster_CellValueChanged);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.ColumnEdit = this.repositoryItemLookUpEditDebtorCode;
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // repositoryItemLookUpEditDebtorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtorCode, "repositoryItemLookUpEditDebtorCode");
            this.repositoryItemLookUpEditDebtorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtorCode.Buttons"))))});
            this.repositoryItemLookUpEditDebtorCode.Name = "repositoryItemLookUpEditDebtorCode";
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.ColumnEdit = this.repositoryItemLookUpEditDisplayTerm;
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // repositoryItemLookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDisplayTerm, "repositoryItemLookUpEditDisplayTerm");
            this.repositoryItemLookUpEditDisplayTerm.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDisplayTerm.Buttons"))))});
            this.repositoryItemLookUpEditDisplayTerm.Name = "repositoryItemLookUpEditDisplayTerm";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // repositoryItemLookUpEditSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
            this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";
            // 
            // colDNType
            // 
            resources.ApplyResources(this.colDNType, "colDNType");
            this.colDNType.ColumnEdit = this.repositoryItemLookUpEditDNType;
            this.colDNType.FieldName = "DNType";
            this.colDNType.Name = "colDNType";
            // 
            // repositoryItemLookUpEditDNType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDNType, "repositoryItemLookUpEditDNType");
            this.repositoryItemLookUpEditDNType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDNType.Buttons"))))});
            this.repositoryItemLookUpEditDNType.Name = "repositoryItemLookUpEditDNType";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colToTaxCurrencyRate
            // 
            resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
            this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
            this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
            // 
            // colIsJournal
            // 
            resources.ApplyResources(this.colIsJournal, "colIsJournal");
            this.colIsJournal.ColumnEdit = this.repositoryItemCheckEditIsJournal;
            this.colIsJournal.FieldName = "IsJournal";
            this.colIsJournal.Name = "colIsJournal";
            // 
            // repositoryItemCheckEditIsJournal
            // 
            resources.ApplyResources(this.repositoryItemCheckEditIsJournal, "repositoryItemCheckEditIsJournal");
            this.repositoryItemCheckEditIsJournal.Name = "repositoryItemCheckEditIsJournal";
            this.repositoryItemCheckEditIsJournal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditIsJournal.ValueChecked = "T";
            this.repositoryItemCheckEditIsJournal.ValueUnchecked = "F";
            // 
            // colSupplierInvoiceNo
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
            this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            // 
            // colRefNo2
            // 
            resources.ApplyResources(this.colRefNo2, "colRefNo2");
            this.colRefNo2.FieldName = "RefNo2";
            this.colRefNo2.Name = "colRefNo2";
            // 
            // colInclusiveTax
            // 
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEditInclusiveTax;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            // 
            // repositoryItemCheckEditInclusiveTax
            // 
            resources.ApplyResources(this.repositoryItemCheckEditInclusiveTax, "repositoryItemCheckEditInclusiveTax");
            this.repositoryItemCheckEditInclusiveTax.Name = "repositoryItemCheckEditInclusiveTax";
            this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colReason
            // 
            resources.ApplyResources(this.colReason, "colReason");
            this.colReason.FieldName = "Reason";
            this.colReason.Name = "colReason";
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            // 
            // colTotalAmount
            // 
            resources.ApplyResources(this.colTotalAmount, "colTotalAmount");
            this.colTotalAmount.FieldName = "TotalAmount";
            this.colTotalAmount.Name = "colTotalAmount";
            this.colTotalAmount.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEditJournalType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
            this.repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalType.Buttons"))))});
            this.repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";
            // 
            // repositoryItemLookUpEditJournalTypeARDN
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditJournalTypeARDN, "repositoryItemLookUpEditJournalTypeARDN");
            this.repositoryItemLookUpEditJournalTypeARDN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalTypeARDN.Buttons"))))});
            this.repositoryItemLookUpEditJournalTypeARDN.Name = "repositoryItemLookUpEditJournalTypeARDN";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
            this.panelControl1.Controls.Add(this.label8);
            this.panelControl1.Controls.Add(this.spinedtRichTextSize);
            this.panelControl1.Controls.Add(this.cbRichTextFont);
            this.panelControl1.Controls.Add(this.label9);
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkedtAllowByPassTaxTransSeverity
            // 
            resources.ApplyResources(this.chkedtAllowByPassTaxTransSeverity, "chkedtAllowByPassTaxTransSeverity");
            this.chkedtAllowByPassTaxTransSeverity.Name = "chkedtAllowByPassTaxTransSeverity";
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Font")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("chkedtAllowByPassTaxTransSeverity.Properties.Appearance.ForeColor")));
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseFont = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Appearance.Options.UseForeColor = true;
            this.chkedtAllowByPassTaxTransSeverity.Properties.Caption = resources.GetString("chkedtAllowByPassTaxTransSeverity.Properties.Caption");
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Green;
            this.label8.Name = "label8";
            // 
            // spinedtRichTextSize
            // 
            resources.ApplyResources(this.spinedtRichTextSize, "spinedtRichTextSize");
            this.spinedtRichTextSize.Name = "spinedtRichTextSize";
            this.spinedtRichTextSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinedtRichTextSize.Properties.IsFloatValue = false;
            this.spinedtRichTextSize.Properties.Mask.EditMask = resources.GetString("spinedtRichTextSize.Properties.Mask.EditMask");
            this.spinedtRichTextSize.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinedtRichTextSize.Properties.MinValue = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // cbRichTextFont
            // 
            resources.ApplyResources(this.cbRichTextFont, "cbRichTextFont");
            this.cbRichTextFont.Name = "cbRichTextFont";
            this.cbRichTextFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRichTextFont.Properties.Buttons"))))});
            this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Green;
            this.label9.Name = "label9";
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // cbDuplicateDocNoAction
            // 
            resources.ApplyResources(this.cbDuplicateDocNoAction, "cbDuplicateDocNoAction");
            this.cbDuplicateDocNoAction.Name = "cbDuplicateDocNoAction";
            this.cbDuplicateDocNoAction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDuplicateDocNoAction.Properties.Buttons"))))});
            this.cbDuplicateDocNoAction.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDuplicateDocNoAction.Properties.Items"),
            resources.GetString("cbDuplicateDocNoAction.Properties.Items1")});
            this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDuplicateDocNoAction.EditValueChanged += new System.EventHandler(this.cbDuplicateDocNoAction_EditValueChanged);
            // 
            // cbDateTime
            // 
            resources.ApplyResources(this.cbDateTime, "cbDateTime");
            this.cbDateTime.Name = "cbDateTime";
            this.cbDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDateTime.Properties.Buttons"))))});
            this.cbDateTime.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDateTime.Properties.Items"),
            resources.GetString("cbDateTime.Properties.Items1"),
            resources.GetString("cbDateTime.Properties.Items2"),
            resources.GetString("cbDateTime.Properties.Items3"),
            resources.GetString("cbDateTime.Properties.Items4"),
            resources.GetString("cbDateTime.Properties.Items5")});
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Green;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panel1);
            this.panelControl2.Controls.Add(this.panelControl5);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.lblError2);
            this.panel1.Controls.Add(this.lblUpdate);
            this.panel1.Controls.Add(this.lblUpdate2);
            this.panel1.Controls.Add(this.lblNew);
            this.panel1.Controls.Add(this.lblNew2);
            this.panel1.Controls.Add(this.label7);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            this.lblError.Properties.AllowFocused = false;
            this.lblError.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.BorderColor")));
            this.lblError.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError.Properties.AppearanceDisabled.ForeColor")));
            this.lblError.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblError2
            // 
            resources.ApplyResources(this.lblError2, "lblError2");
            this.lblError2.Name = "lblError2";
            this.lblError2.Properties.AllowFocused = false;
            this.lblError2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.Appearance.BackColor")));
            this.lblError2.Properties.Appearance.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.BackColor")));
            this.lblError2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblError2.Properties.AppearanceDisabled.ForeColor")));
            this.lblError2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblError2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblError2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblError2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblUpdate
            // 
            resources.ApplyResources(this.lblUpdate, "lblUpdate");
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Properties.AllowFocused = false;
            this.lblUpdate.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.BorderColor")));
            this.lblUpdate.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblUpdate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblUpdate2
            // 
            resources.ApplyResources(this.lblUpdate2, "lblUpdate2");
            this.lblUpdate2.Name = "lblUpdate2";
            this.lblUpdate2.Properties.AllowFocused = false;
            this.lblUpdate2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.Appearance.BackColor")));
            this.lblUpdate2.Properties.Appearance.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.BackColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblUpdate2.Properties.AppearanceDisabled.ForeColor")));
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblUpdate2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblUpdate2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUpdate2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AllowFocused = false;
            this.lblNew.Properties.AppearanceDisabled.BorderColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.BorderColor")));
            this.lblNew.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew.Properties.AppearanceDisabled.Options.UseBorderColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // lblNew2
            // 
            resources.ApplyResources(this.lblNew2, "lblNew2");
            this.lblNew2.Name = "lblNew2";
            this.lblNew2.Properties.AllowFocused = false;
            this.lblNew2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.Appearance.BackColor")));
            this.lblNew2.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.BackColor")));
            this.lblNew2.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblNew2.Properties.AppearanceDisabled.ForeColor")));
            this.lblNew2.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.lblNew2.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.lblNew2.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblNew2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.xtraTabControl1);
            this.panelControl5.Name = "panelControl5";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // memoedtStatusDesc
            // 
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            this.panelControl4.Controls.Add(this.label6);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // FormImportARDN
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportARDN";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
