/*
 * Lets the user paste tab-delimited rows from the clipboard, hands them to ImportARCN to parse
 * into master, detail and knock-off tables, and shows those tables in one master-detail grid for
 * review, editing and saving. The constructor loads user and registry settings, adds UDF detail
 * columns and binds the lookup editors before any data exists. The copy button binds the grid to
 * the importer's master table. After that, each cell edit in any of the three views reruns the
 * importer's knock-off and detail recalculation for the focused master row and refreshes the
 * per-status totals. The OK button commits pending grid edits and calls SaveDataSet, and a bar
 * button closes this form and opens the FormImportARCN type from the ImportFromExcel.ARCN
 * namespace.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN {
    
    /// <summary>
    /// InitForm looks for this attribute on any form it sets up and, when it is present, takes its
    /// WindowState and MergeMainMenu from it.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
	public class FormImportARCN : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Choices for cbRichTextFont, added in this order, so the font index saved in
        /// ImportARCNSetting refers to a position in this array.
        /// </summary>
        private string[] myFont = { "Arial",
                                 "Times New Roman",
                                 "Tahoma",
                                 "Verdana"};

        /// <summary>
        /// Connection settings passed to the importer, the lookup builders, the layout and UDF
        /// helpers, and to any form launched from here.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Importer that owns every table the grid shows: master, detail, knock-off and the lookup
        /// tables that CustomDrawCell checks codes against.
        /// </summary>
        private ImportARCN myImportARCN;
        /// <summary>
        /// Lookup builders fill the repository editors in InitLookupEdit, and the fields keep a
        /// reference to each builder once it has done so.
        /// </summary>
        private DebtorLookupEditBuilder myDebtorLookupEditBuilder = null;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder = null;
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        /// <summary>
        /// Kept apart from myJournalTypeLookupEditBuilder because the ARCN journal types and the
        /// journal-entry-only types feed two different editors, and CustomRowCellEdit picks between
        /// them per row.
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeARCNLookupEditBuilder;
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder = null;
        private CNTypeLookupEditBuilder myCNTypeLookupEditBuilder = null;

        /// <summary>
        /// Main window caption, appended to launched forms' titles and passed on as their second
        /// constructor argument.
        /// </summary>
        private string myMainFormText = "";
        /// <summary>
        /// May be null; InitForm then skips menu merging and only adds a window menu.
        /// </summary>
        private DevExpress.XtraBars.BarManager myMainBarManager;

        private System.ComponentModel.IContainer components;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditIsJournal;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCNType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalTypeARCN;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colCNType;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKnockOff;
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
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colOurInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn colReason;
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        #region UserControl Override

        

        /// <summary>
        /// Order matters here. InitializeComponent must run first so the controls exist, and the
        /// importer must exist before the bypass checkbox reads its flag. UDF columns are added
        /// before the lookups are bound.
        /// </summary>
        public FormImportARCN(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            this.myImportARCN = ImportARCN.Create(myDBSetting);

            // One layout customizer is created for each of the three views, and each is given the
            // form's Name together with that view.
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvKnockOff);

            // Each font name is added separately, so the list order matches myFont and the saved
            // index.
            foreach (string fonts in myFont) {
                cbRichTextFont.Properties.Items.AddRange(new object[] { fonts });
            }

            // Default selection, replaced just below when a saved setting exists.
            cbRichTextFont.SelectedIndex = 0;

            #region Load Setting
            ImportARCNSetting s;

            // A null result means no saved setting, so the code falls back to the first font and
            // size 8, which is inside the spin editor's 6 to 100 range.
            s = (ImportARCNSetting)PersistenceUtil.LoadUserSetting("ImportARCN.setting");
            if (s != null) {
                cbRichTextFont.SelectedIndex = s.RichTextFont;
                spinedtRichTextSize.Value = s.RichTextSize;
            }
            else {
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }
            #endregion
            
            var registry = DBRegistry.Create(myDBSetting);
            bool regUseTaxType;
            GeneralSetting setting;
            string taxBaseCurrencyCode;

            // The bypass checkbox is shown only when the database uses tax types. Its initial
            // state comes from the importer, and sbtnOK writes it back before saving.
            regUseTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = regUseTaxType;
            chkedtAllowByPassTaxTransSeverity.Checked = this.myImportARCN.AllowByPassTaxTransSeverity;

            setting = GeneralSetting.GetOrCreate(myDBSetting);
            // An empty registry value falls back to the local currency code. The TaxDate column
            // stays visible only when the resulting code is "MYR".
            taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = setting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode != "MYR") {
                colTaxDate.Visible = false;
            }

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Master UDF columns are set up by UDFUtil itself, while detail UDF columns are built
            // by hand in the loop below.
            udfUtil.SetupGrid(this.gvMaster, "ARCN");
            var list = udfUtil.GetUDF("ARCNDTL");
            foreach (UDFColumn GLUDF in list) {
                // Drops the first four characters of the UDF field name and prefixes "UDF_". For a
                // FieldName of "ABCDColour" this gives "UDF_Colour" and a column named
                // "colUDF_Colour", so each FieldName must be at least four characters long.
                var fieldName = "UDF_" + GLUDF.FieldName.Substring(4, GLUDF.FieldName.Length - 4);
                GridColumn col = new GridColumn();
                col.Caption = GLUDF.Caption;
                col.Name = "col" + fieldName;
                col.FieldName = fieldName;
                // A high VisibleIndex places UDF columns after the designer's detail columns.
                col.VisibleIndex = 70;
                // Boolean UDFs use repositoryItemCheckEdit1, which stores "T" or "F" like the
                // other check editors.
                if (GLUDF.Type == UDFType.Boolean) {
                    col.ColumnEdit = repositoryItemCheckEdit1;
                }
                // A column is added only when the view has none with that field name yet, so a
                // duplicate UDF field never produces a second column.
                if (this.gvDetail.Columns.ColumnByFieldName(col.FieldName) == null) {
                    this.gvDetail.Columns.Add(col);
                }
            }

            InitLookupEdit();
            InitializeFormControl();
        }

        /// <summary>
        /// Each builder fills one repository editor's data source from the database. The
        /// journal-type builders are split by entry type, and tax types are limited to the Supply
        /// side.
        /// </summary>
        private void InitLookupEdit() {
            myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebtorCode, myDBSetting);

            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrencyCode, myDBSetting);

            myJournalTypeARCNLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.ARCN);
            myJournalTypeARCNLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalTypeARCN, myDBSetting);

            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);


            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

            myCNTypeLookupEditBuilder = new CNTypeLookupEditBuilder();
            myCNTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCNType, myDBSetting);
        }

        /// <summary>
        /// Registers field names with a format kind (date, currency rate or currency). InitControls
        /// then applies these formats across the form's controls, grid columns included.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("ToAccountRate", "CurrencyRate");
            util.AddField("Amount", "Currency");
            util.AddField("KnockOffAmt", "Currency");
            util.AddField("TotalAmount", "Currency");
            util.AddField("TaxableAmt", "Currency");
            util.AddField("TaxAdjustment", "Currency");
            util.InitControls(this);
        }
        #endregion

        #region Event
        /// <summary>
        /// The wait cursor is restored in finally, so a failed parse still returns the cursor to
        /// normal.
        /// </summary>
        private void sbtnCopy_Click(object sender, System.EventArgs e) {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                ProcessClipboard();
            }
            finally {
                Cursor.Current = saveCursor;
            }
        }

        /// <summary>
        /// The form's option controls are copied onto the importer just before parsing, because
        /// ImportFromTabDelimitedText reads them from the importer and not from the form. An empty
        /// clipboard shows an error and parses nothing.
        /// </summary>
        private void ProcessClipboard() {
            #region ProcessClipboard
            try {
                string aClipboardText = ucClipboardDataEncoding.GetClipboardText();
                if (aClipboardText.Length > 0) {
                    myImportARCN.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportARCN.DuplicateAction = cbDuplicateDocNoAction.Text;
                    myImportARCN.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportARCN.RichTextSize = (int)spinedtRichTextSize.Value;
                    // A false result is reported as an invalid document number, and the grid keeps
                    // whatever it showed before.
                    if (myImportARCN.ImportFromTabDelimitedText(aClipboardText)) {
                        gctrReport.MainView.UpdateCurrentRow();
                        // The nodes added here use the dataset relation names, so the grid can
                        // show the detail and knock-off rows under each master row.
                        gctrReport.DataSource = myImportARCN.ImportARCNMasterTable;
                        gctrReport.ForceInitialize();
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        gctrReport.LevelTree.Nodes.Add("MasterKnockOffRelation", gvKnockOff);

                        // Clearing first matters because Windows Forms raises an exception when a
                        // second binding targets the same EditValue property. The status memo then
                        // follows the focused master row's StatusDesc.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportARCN.ImportARCNMasterTable, "StatusDesc");

                        // The importer's Error text goes to the read-only memo on the second tab.
                        memoEditCriteria.EditValue = myImportARCN.Error;
                        SummaryTotal();
                    }
                    else {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                    }

                }
                else {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (System.Runtime.InteropServices.ExternalException) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
            #endregion
        }

        /// <summary>
        /// All three views are committed first so that edits still open in a cell reach the tables
        /// before SaveDataSet runs. Only DataAccessException is shown as a message, and the cursor
        /// is restored in finally either way.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e) {
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvKnockOff);

                myImportARCN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

                //save to database
                if (myImportARCN.SaveDataSet()) {
                    // Setting None keeps the form open after a successful save, so the refreshed
                    // status totals stay visible.
                    DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    SummaryTotal();
                }
            }
            catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally {
                Cursor.Current = saveCursor;
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e) {
            Close();
        }

        /// <summary>
        /// Works on the focused master row, not on the edited cell's row, and does nothing when no
        /// row is focused. The text returned by each knock-off row's update is joined in order and
        /// passed to UpdateDataSet for every detail row with the same DocKey, so knock-off rows are
        /// always handled before detail rows.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (myImportARCN != null) {
                DataRow dataRow;
                dataRow = this.gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (dataRow == null)
                    return;

                string docAmt = "";
                foreach (DataRow drKO in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    docAmt += myImportARCN.UpdateDataSetOnKnockOff(drKO, dataRow);
                }

                foreach (DataRow drDetail in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    myImportARCN.UpdateDataSet(dataRow, drDetail, docAmt);
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// Runs the same knock-off and detail pass as the master handler, keyed by the focused
        /// master row. An edit to Amount then also recomputes the master TotalAmount for the edited
        /// detail row's own DocKey.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView detailView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (detailView == null) return;

            if (myImportARCN != null) {
                DataRow dataRow;
                dataRow = this.gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (dataRow == null)
                    return;

                string docAmt = "";
                foreach (DataRow drKO in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    docAmt += myImportARCN.UpdateDataSetOnKnockOff(drKO, dataRow);
                }

                foreach (DataRow drDetail in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    myImportARCN.UpdateDataSet(dataRow, drDetail, docAmt);
                }

                if (e.Column.FieldName == "Amount") {
                    //To assigned Total Amount GridColumn back to referenced Master GridView
                    DataRow newDataRow;
                    newDataRow = detailView.GetDataRow(e.RowHandle);
                    UpdateAmount(newDataRow["DocKey"].ToString());
                }
                SummaryTotal();
            }
        }
        /// <summary>
        /// Any GridView sender is accepted. The pass then runs for the focused master row, just as
        /// it does after master and detail edits.
        /// </summary>
        private void gvKnockOff_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView))
                return;

            if (myImportARCN != null) {
                DataRow dataRow;
                dataRow = this.gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (dataRow == null)
                    return;

                string docAmt = "";
                foreach (DataRow drKO in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    docAmt += myImportARCN.UpdateDataSetOnKnockOff(drKO, dataRow);
                }

                foreach (DataRow drDetail in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'")) {
                    myImportARCN.UpdateDataSet(dataRow, drDetail, docAmt);
                }

                SummaryTotal();
            }
        }

        /// <summary>
        /// When a code is missing from its lookup table, the lookup editor would show no text, so
        /// the raw code is drawn in its place and can still be seen and fixed. Rows.Contains
        /// searches by primary key, so each of these tables must have one.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            DataRow row = this.gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "DebtorCode") {
                if (!myImportARCN.DebtorTable.Rows.Contains(row["DebtorCode"])) {
                    e.DisplayText = row["DebtorCode"].ToString();
                }
            }

            if (e.Column.FieldName == "JournalType") {
                DataRow dataRow;
                dataRow = this.gvMaster.GetDataRow(e.RowHandle);
                if (dataRow == null)
                    return;

                // IsJournal holds "T" or "F" through repositoryItemCheckEditIsJournal. "T" rows
                // are checked against journal-entry types and all others against ARCN types, which
                // is the same split CustomRowCellEdit uses.
                if (dataRow["IsJournal"].ToString() == "T") {
                    if (!myImportARCN.JournalTypeJournalEntryTable.Rows.Contains(row["JournalType"])){
                        e.DisplayText = row["JournalType"].ToString();
                    }
                }
                else {
                    if (!myImportARCN.JournalTypeARCNTable.Rows.Contains(row["JournalType"])){
                        e.DisplayText = row["JournalType"].ToString();
                    }
                }
            }

            if (e.Column.FieldName == "CNType") {
                if (!myImportARCN.CNTypeTable.Rows.Contains(row["CNType"])) {
                    e.DisplayText = row["CNType"].ToString();
                }
            }
        }

        /// <summary>
        /// Reads the row from the sender, because each expanded detail is its own clone view of
        /// gvDetail. The same raw-code fallback is applied to account, project, department and tax
        /// type.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            DataRow row = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "AccNo") {
                if (!myImportARCN.AccountTable.Rows.Contains(row["AccNo"])) {
                    e.DisplayText = row["AccNo"].ToString();
                }
            }
            if (e.Column.FieldName == "ProjNo") {
                if (!myImportARCN.ProjectTable.Rows.Contains(row["ProjNo"])) {
                    e.DisplayText = row["ProjNo"].ToString();
                }
            }
            if (e.Column.FieldName == "DeptNo") {
                if (!myImportARCN.DepartmentTable.Rows.Contains(row["DeptNo"])) {
                    e.DisplayText = row["DeptNo"].ToString();
                }
            }
            if (e.Column.FieldName == "TaxType") {
                if (!myImportARCN.TaxTypeTable.Rows.Contains(row["TaxType"])) {
                    e.DisplayText = row["TaxType"].ToString();
                }
            }
        }

        /// <summary>
        /// Keeps the importer's duplicate action in step with the combo box. ProcessClipboard also
        /// copies it again just before each parse.
        /// </summary>
        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, System.EventArgs e) {
            myImportARCN.DuplicateAction = cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Status is compared with the localized codes, so a translated status still gets its
        /// colour: New is green, Update yellow, Error red, and anything else white. The text colour
        /// is set opposite to the background so it stays readable.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            if (e.Column.FieldName == "Status") {
                DevExpress.XtraGrid.Views.Grid.GridView view;

                view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                string status;

                status = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]).ToString();

                Color color = Color.White;
                if (status == Localizer.GetString(ImportExportStringId.Code_New))
                    color = Color.Green;
                else if (status == Localizer.GetString(ImportExportStringId.Code_Update))
                    color = Color.Yellow;
                else if (status == Localizer.GetString(ImportExportStringId.Code_Error))
                    color = Color.Red;

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Chooses the editor per row so the dropdown lists the same journal-type set that
        /// CustomDrawCell validates against: journal-entry types when IsJournal is "T", ARCN types
        /// otherwise.
        /// </summary>
        private void gvMaster_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
            if (e.Column.FieldName == "JournalType") {
                DataRow dataRow;
                dataRow = this.gvMaster.GetDataRow(e.RowHandle);
                if (dataRow == null)
                    return;

                if (dataRow["IsJournal"].ToString() == "T") {
                    e.RepositoryItem = repositoryItemLookUpEditJournalType;
                }
                else {
                    e.RepositoryItem = repositoryItemLookUpEditJournalTypeARCN;
                }
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Totals TotalAmount per status for the labels. Rows count only when Status is exactly the
        /// localized New, Update or Error code. Rows with any other status go into none of the three
        /// totals.
        /// </summary>
        private void SummaryTotal() {
            decimal totalNew;
            decimal totalUpdate;
            decimal totalError;

            totalNew = 0;
            totalUpdate = 0;
            totalError = 0;

            DataTable dtSummary = (DataTable)gctrReport.DataSource;
            // Single quotes in the localized code are doubled so the Select filter stays valid.
            foreach (DataRow drNew in dtSummary.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'")) {
                totalNew = totalNew + CYDETOR.Data.Convert.ToDecimal(drNew["TotalAmount"]);
            }

            foreach (DataRow drUpdate in dtSummary.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'")) {
                totalUpdate = totalUpdate + CYDETOR.Data.Convert.ToDecimal(drUpdate["TotalAmount"]);
            }

            foreach (DataRow drError in dtSummary.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'")) {
                totalError = totalError + CYDETOR.Data.Convert.ToDecimal(drError["TotalAmount"]);
            }

            // Invariant "0.00" formatting, so a total of 1234.5 shows as "1234.50" whatever the
            // user's culture.
            lblNew.Text = totalNew.ToString("0.00", CultureInfo.InvariantCulture);
            lblUpdate.Text = totalUpdate.ToString("0.00", CultureInfo.InvariantCulture);
            lblError.Text = totalError.ToString("0.00", CultureInfo.InvariantCulture);

        }

        /// <summary>
        /// Sums Amount over every detail row with the given DocKey and writes the sum into each
        /// master row with that key. For example, detail amounts 100 and 25.5 give a TotalAmount of
        /// 125.5, and a key with no detail rows gives 0.
        /// </summary>
        private void UpdateAmount(string docKey) {
            //Trigger to update Master amount
            DataRow[] dr = this.myImportARCN.ImportARCNMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] drDetail = this.myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow header in dr) {
                decimal totalAmount;
                totalAmount = 0m;

                foreach (DataRow row in drDetail) {
                    totalAmount += CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                }
                header["TotalAmount"] = totalAmount;
            }
        }
        #endregion

        #region AppForm

        /// <summary>
        /// Callback that ThreadForm runs on the launched form. The window starts maximized by
        /// default. When there is a main bar manager and the form has the attribute, its
        /// WindowState and MergeMainMenu are used instead. A form that implements IAppForm but
        /// lacks the attribute merges menus and stays maximized. Any other form, or any form when
        /// there is no bar manager, gets a window menu and has " - " plus the main caption appended
        /// to its title.
        /// </summary>
        private void InitForm(Form form) {
            FormWindowState formWindowState = FormWindowState.Maximized;
            if (myMainBarManager != null) {
                Type formType;

                formType = form.GetType();
                object[] arr = formType.GetCustomAttributes(typeof(CYDETOR.Application.SingleInstanceThreadFormAttribute), false);
                if (arr.Length > 0 || formType.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu;

                    mergeMainMenu = true;
                    if (arr.Length > 0) {
                        CYDETOR.Application.SingleInstanceThreadFormAttribute attr;

                        attr = (CYDETOR.Application.SingleInstanceThreadFormAttribute)arr[0];
                        formWindowState = attr.WindowState;
                        mergeMainMenu = attr.MergeMainMenu;
                    }

                    if (mergeMainMenu) {
                        XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else {
                    XtraUtils.XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else {
                XtraUtils.XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            form.WindowState = formWindowState;
        }

        /// <summary>
        /// The three types must match a constructor on the target form with parameters (DBSetting,
        /// string, BarManager), and the arguments are passed in that order. myMainBarManager may
        /// be null, since the declared BarManager type is used.
        /// </summary>
        private void LaunchAppForm(string className) {
            Type[] types = new Type[3];
            types[0] = myDBSetting.GetType();
            types[1] = myMainFormText.GetType();
            types[2] = typeof(DevExpress.XtraBars.BarManager);
            // InitForm is passed as the delegate ThreadForm calls on the new form; the arguments
            // must match the types array one for one.
            ThreadForm appForm = new ThreadForm(className, types, new Object[] { myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm));
            appForm.Show();
        }
        #endregion

        /// <summary>
        /// This form is closed before the other FormImportARCN type, from the ImportFromExcel.ARCN
        /// namespace, is opened with the same database setting, caption and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARCN.FormImportARCN).AssemblyQualifiedName);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, which holds the bar manager, before the base form
        /// releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control. The grid's level tree starts with the nodes "Level1" and "Level2",
        /// for detail and knock-off. The check editors map checked and unchecked to "T" and "F".
        /// The rich-text size spinner is limited to whole numbers from 6 to 100. Status, Successed,
        /// RowNo and TotalAmount are read-only in the master view.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportARCN));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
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
            this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCNType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditIsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOurInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditJournalTypeARCN = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gvKnockOff = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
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
            this.label6 = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCNType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARCN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).BeginInit();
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
            gridLevelNode2.LevelTemplate = this.gvKnockOff;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditDebtorCode,
            this.repositoryItemLookUpEditCurrencyCode,
            this.repositoryItemLookUpEditJournalType,
            this.repositoryItemLookUpEditCNType,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditIsJournal,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditJournalTypeARCN,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemCheckEdit1});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvKnockOff,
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
            this.colCNType,
            this.colDescription,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colIsJournal,
            this.colOurInvoiceNo,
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
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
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
            this.colJournalType.ColumnEdit = this.repositoryItemLookUpEditJournalType;
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            // 
            // repositoryItemLookUpEditJournalType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditJournalType, "repositoryItemLookUpEditJournalType");
            this.repositoryItemLookUpEditJournalType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalType.Buttons"))))});
            this.repositoryItemLookUpEditJournalType.Name = "repositoryItemLookUpEditJournalType";
            // 
            // colCNType
            // 
            resources.ApplyResources(this.colCNType, "colCNType");
            this.colCNType.ColumnEdit = this.repositoryItemLookUpEditCNType;
            this.colCNType.FieldName = "CNType";
            this.colCNType.Name = "colCNType";
            // 
            // repositoryItemLookUpEditCNType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCNType, "repositoryItemLookUpEditCNType");
            this.repositoryItemLookUpEditCNType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCNType.Buttons"))))});
            this.repositoryItemLookUpEditCNType.Name = "repositoryItemLookUpEditCNType";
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
            // colOurInvoiceNo
            // 
            resources.ApplyResources(this.colOurInvoiceNo, "colOurInvoiceNo");
            this.colOurInvoiceNo.FieldName = "OurInvoiceNo";
            this.colOurInvoiceNo.Name = "colOurInvoiceNo";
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
            this.colRowNo.OptionsColumn.AllowEdit = false;
            // 
            // colTotalAmount
            // 
            resources.ApplyResources(this.colTotalAmount, "colTotalAmount");
            this.colTotalAmount.FieldName = "TotalAmount";
            this.colTotalAmount.Name = "colTotalAmount";
            this.colTotalAmount.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemLookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
            this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons"))))});
            this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
            // 
            // repositoryItemLookUpEditJournalTypeARCN
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditJournalTypeARCN, "repositoryItemLookUpEditJournalTypeARCN");
            this.repositoryItemLookUpEditJournalTypeARCN.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditJournalTypeARCN.Buttons"))))});
            this.repositoryItemLookUpEditJournalTypeARCN.Name = "repositoryItemLookUpEditJournalTypeARCN";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // gvKnockOff
            // 
            this.gvKnockOff.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colKnockOffDocType,
            this.colKnockOffDocNo,
            this.colKnockOffAmt});
            this.gvKnockOff.GridControl = this.gctrReport;
            this.gvKnockOff.Name = "gvKnockOff";
            this.gvKnockOff.OptionsView.ShowGroupPanel = false;
            this.gvKnockOff.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvKnockOff_CellValueChanged);
            // 
            // colKnockOffDocType
            // 
            resources.ApplyResources(this.colKnockOffDocType, "colKnockOffDocType");
            this.colKnockOffDocType.FieldName = "KnockOffDocType";
            this.colKnockOffDocType.Name = "colKnockOffDocType";
            // 
            // colKnockOffDocNo
            // 
            resources.ApplyResources(this.colKnockOffDocNo, "colKnockOffDocNo");
            this.colKnockOffDocNo.FieldName = "KnockOffDocNo";
            this.colKnockOffDocNo.Name = "colKnockOffDocNo";
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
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
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
            this.panelControl1.Controls.Add(this.cbDateTime);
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
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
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
            this.cbDuplicateDocNoAction.SelectedIndexChanged += new System.EventHandler(this.cbDuplicateDocNoAction_SelectedIndexChanged);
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
            this.panelControl4.Controls.Add(this.label6);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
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
            // FormImportARCN
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportARCN";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditIsJournal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalTypeARCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOff)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
	}
}
