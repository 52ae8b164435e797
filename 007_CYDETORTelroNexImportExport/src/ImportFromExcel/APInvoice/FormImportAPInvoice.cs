/*
 * Imports AP invoices from tab-delimited clipboard text, shows them in an editable master/detail
 * grid, and saves them through an ImportAPInvoice object. The constructor creates that importer,
 * restores the saved font settings, sets up grid layouts and UDF columns, and wires the lookup
 * editors before any data arrives. The Copy button copies the option controls into the importer,
 * parses the clipboard, and binds the importer's master table to the grid. Every edit in either
 * view is pushed back through UpdateDataSet and refreshes the per-status totals. OK flushes
 * pending grid edits and saves, and a menu button hands over to another import form through
 * ThreadForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.RegistryID;
using System.IO;
using CYDETOR.TelroNex.Invoicing;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Misc;
using System.Globalization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APInvoice
{
    /// <summary>
    /// The importer held in myImportAPInvoice is the shared state of this form. It owns the master
    /// and detail tables the grid edits and the lookup tables the draw handlers check against.
    /// InitForm reads this same attribute from forms it launches.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormImportAPInvoice : XtraForm
    {
        private DBSetting myDBSetting;        
        private ImportAPInvoice myImportAPInvoice;
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private PurchaseAgentLookupEditBuilder myPurchaseAgentLookupEditBuilder;
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
        private CreditorLookupEditBuilder myCreditorLookupEditBuilder;
        /// <summary>
        /// Only the order matters here. The saved user setting stores RichTextFont as an index into
        /// this list, so reordering or removing names changes which font a stored setting selects.
        /// </summary>
        private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };
        /// <summary>
        /// Appended to the titles of launched forms and passed on to the next form's constructor.
        /// </summary>
        private string myMainFormText;
        /// <summary>
        /// Can be null. InitForm then falls back to adding a window menu instead of merging into
        /// the main menu.
        /// </summary>
        private BarManager myMainBarManager;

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
        /// <summary>
        /// Supplies the clipboard text that ProcessClipboard parses.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SpinEdit spinedtRichTextSize;
        private DevExpress.XtraEditors.ComboBoxEdit cbRichTextFont;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        /// <summary>
        /// lblNew, lblUpdate and lblError receive the formatted totals from SummaryTotal. The "2"
        /// variants are only given a background colour and alignment in the designer and are never
        /// written by code.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        /// <summary>
        /// Visible only when the UseTaxType registry flag is set. Its state is copied into the
        /// importer just before each save.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtAllowByPassTaxTransSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Hidden by the constructor unless the tax base currency resolves to "MYR".
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// Construction order matters here. The importer must exist before the bypass checkbox
        /// reads its AllowByPassTaxTransSeverity value. Lookup and format setup run last, after UDF
        /// columns have been added to gvDetail.
        /// </summary>
        public FormImportAPInvoice(DBSetting aDBSetting, String mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            myImportAPInvoice = ImportAPInvoice.Create(myDBSetting);

            // Each grid view gets its own layout customisation, keyed by this form's Name.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, this.Name, this.gvMaster);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, this.Name, this.gvDetail);

            foreach (string fontName in this.myFont)
            {
                this.cbRichTextFont.Properties.Items.AddRange(new object[] { fontName });
            }
            // Selects the first font before the saved setting is read, so a fresh user still
            // starts with a valid selection.
            this.cbRichTextFont.SelectedIndex = 0;
            // Returns null when the user has no saved file, which leads to the defaults of Arial
            // and size 8.
            ImportAPInvoiceSetting setting = (ImportAPInvoiceSetting)PersistenceUtil.LoadUserSetting("ImportAPInvoice.setting");
            if (setting != null)
            {
                this.cbRichTextFont.SelectedIndex = setting.RichTextFont;
                // The designer limits the spin editor to whole values from 6 to 100.
                this.spinedtRichTextSize.Value = (decimal)setting.RichTextSize;
            }
            else
            {
                this.cbRichTextFont.SelectedIndex = 0;
                this.spinedtRichTextSize.Value = (decimal)8;
            }

            DBRegistry registry = DBRegistry.Create(myDBSetting);

            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            this.chkedtAllowByPassTaxTransSeverity.Visible = useTaxType;
            this.chkedtAllowByPassTaxTransSeverity.Checked = myImportAPInvoice.AllowByPassTaxTransSeverity;

            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            string taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty registry value falls back to the company's local currency. For example,
            // with an empty registry string and a local code of "MYR", the TaxDate column stays
            // visible.
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            }
            if (taxBaseCurrencyCode != "MYR")
            {
                this.colTaxDate.Visible = false;
            }

            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(this.myDBSetting);
            udfUtil.SetupGrid(this.gvMaster, "APInvoice");

            // Each detail UDF gets a grid column whose field name keeps everything after the first
            // four characters of FieldName, prefixed with "UDF_". For example, "UDF_Colour" stays
            // "UDF_Colour". FieldName therefore needs at least four characters.
            foreach (UDFColumn col in udfUtil.GetUDF("APInvoiceDTL"))
            {
                string field = "UDF_" + col.FieldName.Substring(4, col.FieldName.Length - 4);

                DevExpress.XtraGrid.Columns.GridColumn column = new GridColumn();
                column.Caption = col.Caption;
                column.Name = "col" + field;
                column.FieldName = field;
                // Index 70 places these columns after the designer columns.
                column.VisibleIndex = 70;
                // A column whose field name is already in gvDetail is not added a second time.
                if (this.gvDetail.Columns.ColumnByFieldName(column.FieldName) == null)
                {
                    this.gvDetail.Columns.Add(column);
                }
            }

            InitLookupEdit();
            InitializeFormControl();
        }

        /// <summary>
        /// Binds each repository lookup editor in the grid to a builder loaded from the database.
        /// Journal types are restricted to APBillDN and tax types to the purchase side. The
        /// builders stay in fields for the life of the form.
        /// </summary>
        private void InitLookupEdit()
        {
            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.APBillDN);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);

            myPurchaseAgentLookupEditBuilder = new PurchaseAgentLookupEditBuilder();
            myPurchaseAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPurchaseAgent, myDBSetting);

            myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDeptNo, myDBSetting);

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, myDBSetting);

            myCreditorLookupEditBuilder = new CreditorLookupEditBuilder();
            myCreditorLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCreditorCode, myDBSetting);
        }

        /// <summary>
        /// Registers field names against the Currency, Date and CurrencyRate formatting categories.
        /// InitControls then applies these categories across the form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("Amount", "Currency");
            util.AddField("TotalAmount", "Currency");
            util.AddField("TaxableAmt", "Currency");
            util.AddField("TaxAdjustment", "Currency");
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("ToAccountRate", "CurrencyRate");

            util.InitControls(this);
        }

        /// <summary>
        /// Runs the whole import step, from reading the clipboard to binding the grid. An empty
        /// clipboard only shows a message and leaves the previous grid contents in place.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string text = ucClipboardDataEncoding.GetClipboardText();
                if (text.Length > 0)
                {
                    // The options are read from the controls just before parsing, so each import
                    // uses what is on screen. cbDateTime contributes its selected index, and
                    // cbRichTextFont contributes the font name rather than its index.
                    this.myImportAPInvoice.DateTimeOption = this.cbDateTime.SelectedIndex;
                    this.myImportAPInvoice.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;
                    this.myImportAPInvoice.RichTextFont = this.cbRichTextFont.EditValue.ToString();
                    this.myImportAPInvoice.RichTextSize = (int)this.spinedtRichTextSize.Value;
                    // A false result is always reported as an invalid document number, and nothing
                    // is rebound.
                    if (myImportAPInvoice.ImportFromTabDelimitedText(text))
                    {
                        // Commits any pending cell edit before the data source is replaced.
                        gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportAPInvoice.ImportAPInvoiceMasterTable;
                        gctrReport.ForceInitialize();
                        // Links gvDetail to the relation named "MasterDetailRelation" in the bound
                        // data, so each master row expands to its detail lines.
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        // The binding is cleared first because adding a second binding to
                        // EditValue on a later import would throw. The memo then follows the
                        // focused master row's StatusDesc.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportAPInvoice.ImportAPInvoiceMasterTable, "StatusDesc");
                        // The importer's Error text goes to the read-only memo on the second tab.
                        memoEditCriteria.EditValue = myImportAPInvoice.Error;
                        this.SummaryTotal();
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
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

        /// <summary>
        /// Sums TotalAmount separately for master rows whose Status equals the localized New,
        /// Update and Error strings. Rows with any other status are not counted. For example, two
        /// New rows of 100 and 50.5 give lblNew the text "150.50". Invariant culture keeps the dot
        /// separator whatever the user's locale.
        /// </summary>
        private void SummaryTotal()
        {
            decimal amtNew = 0;
            decimal amtUpdate = 0;
            decimal amtError = 0;

            // Requires gctrReport to be bound to a DataTable. The totals filter on the same
            // localized status strings that the row colouring compares against.
            DataTable ataTable = (DataTable)gctrReport.DataSource;
            foreach (DataRow dataRow in ataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                amtNew += CYDETOR.Data.Convert.ToDecimal(dataRow["TotalAmount"]);
            }
            foreach (DataRow dataRow in ataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                amtUpdate += CYDETOR.Data.Convert.ToDecimal(dataRow["TotalAmount"]);
            }
            foreach (DataRow dataRow in ataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                amtError += CYDETOR.Data.Convert.ToDecimal(dataRow["TotalAmount"]);
            }
            lblNew.Text = amtNew.ToString("0.00", CultureInfo.InvariantCulture);
            lblUpdate.Text = amtUpdate.ToString("0.00", CultureInfo.InvariantCulture);
            lblError.Text = amtError.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Recomputes TotalAmount for the master row with the given DocKey as the sum of its detail
        /// Amount values. For example, details of 10 and 20.5 give 30.5. A document with no detail
        /// rows gets 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] masterRows = this.myImportAPInvoice.ImportAPInvoiceMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailRows = this.myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + docKey + "'");
            foreach (DataRow masterRow in masterRows)
            {
                decimal totalAmt = 0M;
                foreach (DataRow detailRow in detailRows)
                {
                    totalAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                }
                masterRow["TotalAmount"] = totalAmt;
            }
        }

        /// <summary>
        /// The wait cursor is restored in finally even when ProcessClipboard throws something other
        /// than ExternalException.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// The designer also sets this button as CancelButton, so Esc takes the same path.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A change to CreditorCode first runs CreditorChanged, so creditor-derived fields are
        /// updated on the master row before it is pushed to the details. Every detail row with the
        /// same DocKey is then passed through UpdateDataSet with the master row. A document without
        /// details is still updated, with a null detail.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.myImportAPInvoice != null)
            {
                DataRow dataRow = this.gvMaster.GetDataRow(e.RowHandle);
                if (e.Column.FieldName == "CreditorCode")
                {
                    this.myImportAPInvoice.CreditorChanged(dataRow);
                }
                DataRow[] detailRows = myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'");
                if (detailRows.Length > 0)
                {
                    foreach (DataRow detailRow in detailRows)
                    {
                        myImportAPInvoice.UpdateDataSet(dataRow, detailRow, false);
                    }
                }
                else
                {
                    myImportAPInvoice.UpdateDataSet(dataRow, null, false);
                }
                this.SummaryTotal();
            }
        }

        /// <summary>
        /// Colours only the Status cell: green for New, yellow for Update, red for Error, and white
        /// for anything else. These are the same localized strings SummaryTotal filters on. The
        /// fore colour is the opposite of the back colour so the text stays readable.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView)sender;
                object obj = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                System.Drawing.Color color = System.Drawing.Color.White;
                if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    color = System.Drawing.Color.Green;
                }
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    color = System.Drawing.Color.Yellow;
                }
                else if (obj.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    color = System.Drawing.Color.Red;
                }
                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// The document is taken from the focused master row, not from the edited detail row. Every
        /// detail row of that document is re-run through UpdateDataSet first. Only an Amount change
        /// then rebuilds the master TotalAmount, using the edited row's own DocKey, before the
        /// totals refresh.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null)
            {
                if (this.myImportAPInvoice != null)
                {
                    DataRow dataRow = this.gvMaster.GetDataRow(this.gvMaster.FocusedRowHandle);
                    if (dataRow != null)
                    {
                        DataRow[] detailRows = this.myImportAPInvoice.ImportAPInvoiceDetailTable.Select("DocKey = '" + dataRow["DocKey"].ToString() + "'");
                        foreach (DataRow d in detailRows)
                        {
                            this.myImportAPInvoice.UpdateDataSet(dataRow, d, false);
                        }
                        if (e.Column.FieldName == "Amount")
                        {
                            DataRow row = view.GetDataRow(e.RowHandle);
                            this.UpdateAmount(row["DocKey"].ToString());
                        }
                        this.SummaryTotal();
                    }
                }
            }
        }

        /// <summary>
        /// GridViewUtils.UpdateData is called on both views first, so a value still being typed in
        /// a cell is included in the save.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
                this.myImportAPInvoice.AllowByPassTaxTransSeverity = this.chkedtAllowByPassTaxTransSeverity.Checked;
                if (myImportAPInvoice.SaveDataSet())
                {
                    // Resetting DialogResult to None keeps the form open after a successful save
                    // so the updated grid can be reviewed.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    this.SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// For master lookup columns whose value is not a key in the matching importer table, the
        /// raw stored value is drawn as text, so codes that match no record stay visible.
        /// Rows.Contains needs a primary key on each of those tables.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRow dataRow = this.gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "PurchaseAgent")
            {
                if (!this.myImportAPInvoice.PurchaseAgentTable.Rows.Contains(dataRow["PurchaseAgent"]))
                {
                    e.DisplayText = dataRow["PurchaseAgent"].ToString();
                }
            }
            if (e.Column.FieldName == "DisplayTerm")
            {
                if (!this.myImportAPInvoice.DisplayTermTable.Rows.Contains(dataRow["DisplayTerm"]))
                {
                    e.DisplayText = dataRow["DisplayTerm"].ToString();
                }
            }
            if (e.Column.FieldName == "JournalType")
            {
                if (!this.myImportAPInvoice.JournalTable.Rows.Contains(dataRow["JournalType"]))
                {
                    e.DisplayText = dataRow["JournalType"].ToString();
                }
            }
            if (e.Column.FieldName == "CreditorCode")
            {
                if (!this.myImportAPInvoice.CreditorTable.Rows.Contains(dataRow["CreditorCode"]))
                {
                    e.DisplayText = dataRow["CreditorCode"].ToString();
                }
            }
        }

        /// <summary>
        /// The detail-view counterpart of gvMaster_CustomDrawCell, covering AccNo, ProjNo, DeptNo
        /// and TaxType. The sender is used as a GridView without a null check.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            DataRow row = view.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "AccNo")
            {
                if (!this.myImportAPInvoice.AccountTable.Rows.Contains(row["AccNo"]))
                {
                    e.DisplayText = row["AccNo"].ToString();
                }
            }
            if (e.Column.FieldName == "ProjNo")
            {
                if (!this.myImportAPInvoice.ProjectTable.Rows.Contains(row["ProjNo"]))
                {
                    e.DisplayText = row["ProjNo"].ToString();
                }
            }
            if (e.Column.FieldName == "DeptNo")
            {
                if (!this.myImportAPInvoice.DepartmentTable.Rows.Contains(row["DeptNo"]))
                {
                    e.DisplayText = row["DeptNo"].ToString();
                }
            }
            if (e.Column.FieldName == "TaxType")
            {
                if (!this.myImportAPInvoice.TaxTypeTable.Rows.Contains(row["TaxType"]))
                {
                    e.DisplayText = row["TaxType"].ToString();
                }
            }
        }

        /// <summary>
        /// Pushes the choice to the importer as soon as it changes. ProcessClipboard sets the same
        /// value again before parsing.
        /// </summary>
        private void cbDuplicateDocNoAction_EditValueChanged(object sender, EventArgs e)
        {
            this.myImportAPInvoice.DuplicateDocNoAction = this.cbDuplicateDocNoAction.Text;
        }

        #region App Form
        /// <summary>
        /// ThreadForm calls this on each form launched from here, and the default window state is
        /// Maximized. With a main bar manager, forms that carry SingleInstanceThreadForm or
        /// implement IAppForm merge into the main menu, unless the attribute turns merging off.
        /// Such forms also take their window state from the attribute. Other forms, and every form
        /// when there is no bar manager, get a window menu and a title suffix instead. For example,
        /// "Import" with main text "Main" becomes "Import - Main".
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState windowState = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type type = form.GetType();
                object[] attrs = type.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if (attrs.Length > 0 || type.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;
                    if (attrs.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute attr2 = (SingleInstanceThreadFormAttribute)attrs[0];
                        windowState = attr2.WindowState;
                        mergeMainMenu = attr2.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }

            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            form.WindowState = windowState;

        }

        /// <summary>
        /// InitForm is handed to ThreadForm as the callback applied to the new form.
        /// </summary>
        private void LaunchAppForm(String className)
        {
            // The type array must match a constructor taking (DBSetting, String, BarManager).
            // The BarManager type is named, so myMainBarManager may be null.
            new ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) }, new object[] { myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm)).Show();
        }

        #endregion

        /// <summary>
        /// Closes this form first and then starts the FormImportAPInvoice type from the
        /// ImportFromExcel2.APInvoice namespace. The new form gets the same DBSetting, main title
        /// text and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APInvoice.FormImportAPInvoice).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer container, which holds barManager1, before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the layout from resources. Status, Successed, RowNo and TotalAmount are
        /// read-only, so TotalAmount changes only through UpdateAmount. InclusiveTax stores "T" or
        /// "F" and shows null as unchecked. cbDateTime offers six entries, and its index becomes
        /// the importer's DateTimeOption. The designer's "Level1" node is separate from the
        /// relation node that ProcessClipboard adds.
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
            this.cbRichTextFont.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.cbDuplicateDocNoAction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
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
        #endregion
    }
}
