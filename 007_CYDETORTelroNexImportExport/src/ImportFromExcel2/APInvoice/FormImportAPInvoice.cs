/*
 * Lets a user paste tab-delimited AP invoice data from the clipboard, review and edit it in a
 * master-detail grid, and save it through an ImportAPInvoice instance. The constructor prepares
 * the grid's lookups, any user-defined detail columns, the tax date column and the saved rich-text
 * settings. ProcessClipboard passes the form's options to the importer, parses the text and binds
 * the importer's master table to the grid. Cell edits in either view are pushed back through
 * UpdateDataSet, and the per-status totals are then recomputed. The OK button commits pending grid
 * edits before saving. All of these steps share the one importer and its tables, so the grid holds
 * data only after a successful paste.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Mask;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice
{
    /// <summary>
    /// InitForm reads this same attribute from any form it launches, taking that form's window
    /// state and menu-merge choice from it.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormImportAPInvoice : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Owns the master and detail DataTables that the grid and both CellValueChanged handlers
        /// work on; it is created once per form in the constructor.
        /// </summary>
        private ImportAPInvoice myImportAPInvoice;
        private TelroNex.XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.PurchaseAgentLookupEditBuilder myPurchaseAgentLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
        private TelroNex.XtraUtils.LookupEditBuilder.CreditorLookupEditBuilder myCreditorLookupEditBuilder;

        /// <summary>
        /// The font combo is filled in this order, so a saved RichTextFont index and
        /// cbRichTextFont.SelectedIndex both refer to positions in this array.
        /// </summary>
        private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };

        /// <summary>
        /// Kept together with myMainBarManager so that LaunchAppForm can hand both to the next form
        /// and InitForm can add the text to that form's title.
        /// </summary>
        private string myMainFormText;
        private BarManager myMainBarManager;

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
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditJournalType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPurchaseAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierInvoiceNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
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
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// The order matters here: designer controls must exist before the layouts, settings and
        /// lookups below refer to them, and the importer must exist before the bypass checkbox
        /// copies its flag.
        /// </summary>
        public FormImportAPInvoice(CYDETOR.Data.DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = aDBSetting;

            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;

            // A single importer serves the whole form; each paste refills its tables, and the edit
            // and save handlers work on those same tables.
            myImportAPInvoice = ImportAPInvoice.Create(myDBSetting);

            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);

            // Each font name is added as its own item, which gives indices 0 to 3 in the order of
            // myFont.
            foreach (string fontFamilyName in myFont)
            {
                this.cbRichTextFont.Properties.Items.AddRange(new object[] { fontFamilyName });
            }

            cbRichTextFont.SelectedIndex = 0;

            // Without a saved setting the form falls back to the first font (index 0) and size 8.
            // The saved font value is an index into myFont, not a font name.
            ImportAPInvoiceSetting setting = (ImportAPInvoiceSetting)PersistenceUtil.LoadUserSetting("ImportAPInvoice.setting");

            if (setting != null)
            {
                cbRichTextFont.SelectedIndex = setting.RichTextFont;
                this.spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                cbRichTextFont.SelectedIndex = 0;
                this.spinedtRichTextSize.Value = 8;
            }

            CYDETOR.Data.DBRegistry dbReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            // The bypass checkbox is shown only when the UseTaxType registry flag is set. Its
            // initial state still comes from the importer's flag.
            bool allowUseTaxType = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            this.chkedtAllowByPassTaxTransSeverity.Visible = allowUseTaxType;
            this.chkedtAllowByPassTaxTransSeverity.Checked = myImportAPInvoice.AllowByPassTaxTransSeverity;
            
            //check TaxTransaction ---------------------------------------------------------------------------------------
            CYDETOR.TelroNex.Settings.GeneralSetting generalSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            string taxBaseCurrencyCode = dbReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty registry value means no tax base currency was configured, so the local
            // currency is used in its place. For example, with "" in the registry and local
            // currency "MYR", the TaxDate column stays visible.
            if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode != "MYR")
            {
                this.colTaxDate.Visible = false;
            }
            //----------------------------------------------------------------------------------------- End Of check TaxTransaction

            //build UDF grid ---------------------------------------------------------------------------------------
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myDBSetting);

            // The master view's UDF columns are set up by UDFUtil itself. Detail UDF columns are
            // built by hand below under their own field names.
            udfUtil.SetupGrid(this.gvMaster, "APInvoice");

            foreach (CYDETOR.TelroNex.UDF.UDFColumn c in udfUtil.GetUDF("APInvoiceDTL"))
            {
                // The first four characters of the stored field name are replaced with "UDF_", so
                // a name such as "ABC_Remark" becomes "UDF_Remark". This assumes every name is at
                // least four characters long, because a shorter one makes Substring throw.
                string fieldName = "UDF_" + c.FieldName.Substring(4, c.FieldName.Length - 4);
                GridColumn gridColumn = new GridColumn();
                gridColumn.Caption = c.Caption;
                gridColumn.Name = "col" + fieldName;
                gridColumn.FieldName = fieldName;
                // The high visible index places each UDF column after the designed detail columns.
                gridColumn.VisibleIndex = 70;

                if (c.Type == CYDETOR.TelroNex.UDF.UDFType.CheckBox)
                {
                    // Checkbox UDFs share repositoryItemCheckEdit1, which stores "T" and "F"
                    // rather than booleans.
                    gridColumn.ColumnEdit = this.repositoryItemCheckEdit1;
                }

                // A column is added only when no detail column already has that field name, so a
                // UDF whose name matches an existing field is skipped.
                if (gvDetail.Columns.ColumnByFieldName(gridColumn.FieldName) == null)
                    gvDetail.Columns.Add(gridColumn);
            }
            //-------------------------------------------------------------------------------------- End Of build UDF grid

            InitLookupEdit();
            // Runs after the lookup builders so that the currency, date and rate formats are
            // applied to the fully built form.
            InitializeFormControl();
        }

        /// <summary>
        /// Each builder fills one grid repository lookup from the database. Journal types are
        /// limited to the APBillDN entry type, and tax types are limited to the purchase side.
        /// </summary>
        void InitLookupEdit()
        {
            myJournalTypeLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.JournalTypeLookupEditBuilder(TelroNex.XtraUtils.LookupEditBuilder.JournalEntryType.APBillDN);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);

            myPurchaseAgentLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.PurchaseAgentLookupEditBuilder();
            myPurchaseAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPurchaseAgent, myDBSetting);

            myDisplayTermLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myProjNoLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);

            myTaxTypeLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myNormalAccountLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

            myCreditorLookupEditBuilder = new TelroNex.XtraUtils.LookupEditBuilder.CreditorLookupEditBuilder();
            myCreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditorCode, myDBSetting);
        }

        void InitializeFormControl()
        {
            // Registers field names under format categories (currency amounts, dates, exchange
            // rates). InitControls then applies these formats across the form's controls.
            TelroNex.XtraUtils.FormControlUtil formControlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("TotalAmount", "Currency");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("TaxAdjustment", "Currency");

            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxDate", "Date");

            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToAccountRate", "CurrencyRate");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Only clipboard ExternalExceptions are caught and shown. Any other exception from parsing
        /// or binding passes to the caller.
        /// </summary>
        void ProcessClipboard()
        {
            try
            {
                string text = ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard shows the ClipboardIsNothing message and leaves the grid
                // unchanged.
                if (text.Length > 0)
                {
                    // These values are copied onto the importer before the parse call. The date
                    // option is the combo's index, so the order of the cbDateTime items carries
                    // meaning, while the duplicate action is passed as the combo's displayed text.
                    myImportAPInvoice.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportAPInvoice.DuplicateAction = this.cbDuplicateDocNoAction.Text;
                    myImportAPInvoice.RichTextFont = this.cbRichTextFont.EditValue.ToString();
                    myImportAPInvoice.RichTextSize = (int)this.spinedtRichTextSize.Value;

                    if (myImportAPInvoice.ImportFromTabDelimitedText(text))
                    {
                        // Commits any pending cell edit on the current view before its data source
                        // is replaced.
                        this.gctrReport.MainView.UpdateCurrentRow();
                        this.gctrReport.DataSource = myImportAPInvoice.ImportAPInvoiceMasterTable;
                        this.gctrReport.ForceInitialize();

                        // The detail view is attached under the relation name
                        // "MasterDetailRelation", so the importer's dataset must expose a relation
                        // with that name for detail rows to appear.
                        this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
                        
                        // Existing bindings are cleared first because WinForms throws if a second
                        // binding is added to the same EditValue property, which would otherwise
                        // happen on a repeat paste.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPInvoice.ImportAPInvoiceMasterTable, "StatusDesc");

                        // The importer's Error text is shown in the read-only memo on the second
                        // tab.
                        this.memoEditCriteria.EditValue = myImportAPInvoice.Error;

                        SummaryTotal();
                    }
                    else
                    {
                        // A false result from the parse shows the InvalidDocNo message, and the
                        // previously bound grid data is left as it was.
                        CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                        return;
                    }
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        /// <summary>
        /// Sums header TotalAmount by status into the three total boxes. Rows whose status is not
        /// exactly the localized New, Update or Error code are counted nowhere. The DataSource must already be
        /// the DataTable set by ProcessClipboard.
        /// </summary>
        void SummaryTotal()
        {
            decimal decNew = 0, decUpdate = 0, decErr = 0;

            DataTable dtSS = (DataTable)this.gctrReport.DataSource;

            // Single quotes in the localized status code are doubled so that the DataTable filter
            // expression parses. For example, a code of Won't becomes the filter Status =
            // 'Won''t'.
            foreach (DataRow row in dtSS.Select("Status = '" + CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                decNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in dtSS.Select("Status = '" + CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                decUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in dtSS.Select("Status = '" + CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                decErr += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            // The invariant culture with two decimals always produces a dot separator. For
            // example, 1234.5 is shown as "1234.50".
            lblNew.Text = decNew.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblUpdate.Text = decUpdate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblError.Text = decErr.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets TotalAmount on each header with this DocKey to the sum of its detail Amount values.
        /// For example, details of 100 and 250.50 give 350.50, and a header with no detail rows
        /// gets 0. The DocKey is placed as a literal string in both filters.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] headerRows = myImportAPInvoice.ImportAPInvoiceMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailrows = myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + docKey + "'");
            foreach (DataRow headerRow in headerRows)
            {
                decimal amt = 0;
                foreach (DataRow detailRow in detailrows)
                {
                    amt += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                }
                headerRow["TotalAmount"] = amt;
            }
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            // The previous cursor is restored in the finally block, so it comes back even if
            // ProcessClipboard throws.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The null check guards against events raised before the importer exists, for example
            // during designer initialisation.
            if (myImportAPInvoice == null) return;
            DataRow row = this.gvMaster.GetDataRow(e.RowHandle);

            // CreditorChanged runs before the UpdateDataSet calls below, so those recalculations
            // see the data that depends on the new creditor.
            if (e.Column.FieldName == "CreditorCode")
                myImportAPInvoice.CreditorChanged(row);

            DataRow[] detailRows = myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + row["DocKey"].ToString() + "'");

            // Each detail line of the edited document is recalculated together with its header. A
            // header with no lines is still recalculated alone, with null as the detail row.
            if (detailRows.Length > 0)
            {
                foreach (DataRow detailRow in detailRows)
                {
                    myImportAPInvoice.UpdateDataSet(row, detailRow, "");
                }
            }
            else
            {
                myImportAPInvoice.UpdateDataSet(row, null, "");
            }
            SummaryTotal();
        }

        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                // Rows are coloured by status: New is green, Update is yellow, Error is red, and
                // any other value is white. The text colour is the opposite of the background so
                // that it stays readable.
                GridView view = (GridView)sender;
                object val = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color color = Color.White;
                if (val.ToString() == CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_New)) color = Color.Green;
                else if (val.ToString() == CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Update)) color = Color.Yellow;
                else if (val.ToString() == CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error)) color = Color.Red;

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;
            if (myImportAPInvoice != null)
            {
                // The header is taken from the master view's focused row, so this assumes the
                // edited detail line belongs to that focused document.
                DataRow masterRow = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
                if (masterRow == null) return;

                // All lines of the document are recalculated, not just the edited one, because a
                // change on one line can affect values the header shares with the others.
                DataRow[] detailRows = myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");

                foreach (DataRow detailRow in detailRows)
                {
                    myImportAPInvoice.UpdateDataSet(masterRow, detailRow, "");
                }

                // Only an Amount edit changes the header's TotalAmount. It is recomputed after
                // UpdateDataSet has run, using the edited row's own DocKey.
                if (e.Column.FieldName == "Amount")
                {
                    DataRow row = view.GetDataRow(e.RowHandle);
                    UpdateAmount(row["DocKey"].ToString());
                }
                SummaryTotal();
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Pending editor values in both views are written back to the tables first;
                // otherwise the value of a cell still being edited would not be saved.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
                myImportAPInvoice.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;

                if (myImportAPInvoice.SaveDataSet())
                {
                    // Setting DialogResult to None keeps a modally shown form open after a
                    // successful save, so the user can see the refreshed totals.
                    this.DialogResult = DialogResult.None;
                    
                    CYDETOR.Application.AppMessage.ShowInformationMessage(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));

                    SummaryTotal();
                }
            }
            catch (CYDETOR.Data.DataAccessException exp)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, exp.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }

        private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow masterRow = this.gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "PurchaseAgent")
            {
                // When a code is not a primary key in its lookup table, the raw code is drawn
                // instead of the lookup's blank display. This lets unmatched imported values stay
                // visible. Rows.Contains requires each lookup table to have a primary key.
                if (!myImportAPInvoice.PurchaseAgentTable.Rows.Contains(masterRow["PurchaseAgent"]))
                {
                    e.DisplayText = masterRow["PurchaseAgent"].ToString();
                }
            }

            if (e.Column.FieldName == "DisplayTerm")
            {
                if (!myImportAPInvoice.DisplayTermTable.Rows.Contains(masterRow["DisplayTerm"]))
                {
                    e.DisplayText = masterRow["DisplayTerm"].ToString();
                }
            }

            if (e.Column.FieldName == "JournalType")
            {
                if (!myImportAPInvoice.JournalTable.Rows.Contains(masterRow["JournalType"]))
                {
                    e.DisplayText = masterRow["JournalType"].ToString();
                }
            }

            if (e.Column.FieldName == "CreditorCode")
            {
                if (!myImportAPInvoice.CreditorTable.Rows.Contains(masterRow["CreditorCode"]))
                {
                    e.DisplayText = masterRow["CreditorCode"].ToString();
                }
            }
        }

        private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            DataRow detailRow = view.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "AccNo")
            {
                // This follows the same rule as the master view: detail codes missing from their
                // lookup tables are drawn as their raw values.
                if (!myImportAPInvoice.AccountTable.Rows.Contains(detailRow["AccNo"]))
                {
                    e.DisplayText = detailRow["AccNo"].ToString();
                }
            }

            if (e.Column.FieldName == "ProjNo")
            {
                if (!myImportAPInvoice.ProjectTable.Rows.Contains(detailRow["ProjNo"]))
                {
                    e.DisplayText = detailRow["ProjNo"].ToString();
                }
            }

            if (e.Column.FieldName == "DeptNo")
            {
                if (!myImportAPInvoice.DepartmentTable.Rows.Contains(detailRow["DeptNo"]))
                {
                    e.DisplayText = detailRow["DeptNo"].ToString();
                }
            }

            if (e.Column.FieldName == "TaxType")
            {
                if (!myImportAPInvoice.TaxTypeTable.Rows.Contains(detailRow["TaxType"]))
                {
                    e.DisplayText = detailRow["TaxType"].ToString();
                }
            }
        }

        private void cbDuplicateDocNoAction_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the importer's duplicate-handling choice in step with the combo box right
            // away. ProcessClipboard sets it again at paste time.
            myImportAPInvoice.DuplicateAction = this.cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// ThreadForm calls this back for the form being launched. Forms marked with
        /// SingleInstanceThreadForm or implementing IAppForm merge their menu into the main bar
        /// manager, unless the attribute turns merging off, and take the attribute's window state.
        /// Any other form, or any form when there is no main bar manager, gets a window menu and
        /// the title suffix: for example "Import" and "Main" become "Import - Main". The window
        /// state defaults to Maximized.
        /// </summary>
        private void InitForm(Form form)
        {
            var mainFormWindowState = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type formType = form.GetType();
                object[] attrs = formType.GetCustomAttributes(typeof(CYDETOR.Application.SingleInstanceThreadFormAttribute), false);
                if (attrs.Length > 0 || formType.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;
                    if (attrs.Length > 0)
                    {
                        var appFormInfo = (CYDETOR.Application.SingleInstanceThreadFormAttribute)attrs[0];
                        mainFormWindowState = appFormInfo.WindowState;
                        mergeMainMenu = appFormInfo.MergeMainMenu;
                    }

                    if (mergeMainMenu) TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                }
                else
                {
                    TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + this.myMainFormText;
                }
            }
            else
            {
                TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + this.myMainFormText;
            }

            form.WindowState = mainFormWindowState;
        }

        private void LaunchAppForm(string className)
        {
            // The constructor signature passed here (DBSetting, string, BarManager) must match the
            // launched form's constructor. myMainFormText must not be null, because its GetType
            // call supplies the second parameter type.
            new CYDETOR.Application.ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) }, new object[] { myDBSetting, myMainFormText, myMainBarManager }, new CYDETOR.Application.ThreadForm.InitForm(InitForm)).Show();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This form closes first, and then the form of the same name from the ImportFromExcel
            // namespace is launched with the same database setting, title text and bar manager.
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.APInvoice.FormImportAPInvoice).AssemblyQualifiedName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer sets up the following. The detail level node uses relation "Level1", while
        /// ProcessClipboard adds a node for "MasterDetailRelation". Status, Successed, RowNo and
        /// TotalAmount are read-only, and TotalAmount is kept in step by UpdateAmount. Both check
        /// editors store "T" and "F". The spin edit takes whole numbers from 6 to 100. cbDateTime
        /// holds six items whose index becomes DateTimeOption. sbtnCancel is the CancelButton, so
        /// Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportAPInvoice));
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
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCreditorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSupplierInvoiceNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditJournalType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPurchaseAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.spinedtRichTextSize = new DevExpress.XtraEditors.SpinEdit();
            this.cbRichTextFont = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.label7 = new System.Windows.Forms.Label();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.cbDuplicateDocNoAction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblError = new DevExpress.XtraEditors.TextEdit();
            this.lblError2 = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate = new DevExpress.XtraEditors.TextEdit();
            this.lblUpdate2 = new DevExpress.XtraEditors.TextEdit();
            this.lblNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNew2 = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinedtRichTextSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRichTextFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDuplicateDocNoAction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).BeginInit();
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
            this.colTaxPermitNo,
            this.colTaxableAmt,
            this.colTax,
            this.colTaxAdjustment,
            this.colAmount});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsSelection.InvertSelection = true;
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
            this.repositoryItemLookUpEditJournalType,
            this.repositoryItemLookUpEditPurchaseAgent,
            this.repositoryItemLookUpEditDisplayTerm,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemLookUpEditCreditorCode,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemCheckEdit1});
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
            this.colCreditorCode,
            this.colSupplierInvoiceNo,
            this.colJournalType,
            this.colDisplayTerm,
            this.colPurchaseAgent,
            this.colDescription,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colRefNo2,
            this.colInclusiveTax,
            this.colNote,
            this.colRowNo,
            this.colTotalAmount});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            this.gvMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvMaster_CustomDrawCell);
            this.gvMaster.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvMaster_RowCellStyle);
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
            this.colDocDate.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.colDocDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.ColumnEdit = this.repositoryItemLookUpEditCreditorCode;
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            // 
            // repositoryItemLookUpEditCreditorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCreditorCode, "repositoryItemLookUpEditCreditorCode");
            this.repositoryItemLookUpEditCreditorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditorCode.Buttons"))))});
            this.repositoryItemLookUpEditCreditorCode.Name = "repositoryItemLookUpEditCreditorCode";
            // 
            // colSupplierInvoiceNo
            // 
            resources.ApplyResources(this.colSupplierInvoiceNo, "colSupplierInvoiceNo");
            this.colSupplierInvoiceNo.FieldName = "SupplierInvoiceNo";
            this.colSupplierInvoiceNo.Name = "colSupplierInvoiceNo";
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
            // colPurchaseAgent
            // 
            resources.ApplyResources(this.colPurchaseAgent, "colPurchaseAgent");
            this.colPurchaseAgent.ColumnEdit = this.repositoryItemLookUpEditPurchaseAgent;
            this.colPurchaseAgent.FieldName = "PurchaseAgent";
            this.colPurchaseAgent.Name = "colPurchaseAgent";
            // 
            // repositoryItemLookUpEditPurchaseAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPurchaseAgent, "repositoryItemLookUpEditPurchaseAgent");
            this.repositoryItemLookUpEditPurchaseAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPurchaseAgent.Buttons"))))});
            this.repositoryItemLookUpEditPurchaseAgent.Name = "repositoryItemLookUpEditPurchaseAgent";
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
            this.repositoryItemCheckEditInclusiveTax.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.repositoryItemCheckEditInclusiveTax.ValueChecked = "T";
            this.repositoryItemCheckEditInclusiveTax.ValueUnchecked = "F";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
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
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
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
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.cbDuplicateDocNoAction);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label5);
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Green;
            this.label7.Name = "label7";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panelControl5);
            this.panelControl2.Controls.Add(this.panel1);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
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
            // panel1
            // 
            this.panel1.Controls.Add(this.lblError);
            this.panel1.Controls.Add(this.lblError2);
            this.panel1.Controls.Add(this.lblUpdate);
            this.panel1.Controls.Add(this.lblUpdate2);
            this.panel1.Controls.Add(this.lblNew);
            this.panel1.Controls.Add(this.lblNew2);
            this.panel1.Controls.Add(this.label2);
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // FormImportAPInvoice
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
            this.Name = "FormImportAPInvoice";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditJournalType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPurchaseAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblError2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUpdate2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew2.Properties)).EndInit();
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
