/*
 * Imports AR invoices pasted from the clipboard as tab-delimited text, shows them in a
 * master/detail grid for editing, and saves them through an ImportARInvoice object that holds all
 * the master, detail and lookup tables. The constructor loads saved font settings, registry-driven
 * column visibility, user-defined detail columns and the lookup editors. The copy button then
 * feeds clipboard text to the importer and binds its master table to the grid. Each later cell
 * edit recomputes rows through UpdateDataSet and refreshes the New/Update/Error totals, and OK
 * posts the data. SummaryTotal reads gctrReport.DataSource as a DataTable, so it depends on
 * ProcessClipboard having bound the master table first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Utils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Tax;
using System.Reflection;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARInvoice
{
    [SingleInstanceThreadForm]
    public partial class FormImportARInvoice : DevExpress.XtraEditors.XtraForm
    {
        #region Variables
        /// <summary>
        /// Connection settings shared by the importer, the registry reads, the UDF setup, every
        /// lookup builder and any form launched from here.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Single owner of the import state: master and detail tables, lookup tables and import
        /// options; every grid handler reads and writes through it.
        /// </summary>
        private ImportARInvoice myImportARInvoice;
        /// <summary>
        /// The builders are created in InitLookupEdit, and each fills one repository lookup item
        /// used by a grid column.
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;
        private DebtorLookupEditBuilder myDebtorLookupEditBuilder;
        /// <summary>
        /// Main form title and bar manager are forwarded to LaunchAppForm and used by InitForm for
        /// menu merging and window titles.
        /// </summary>
        private string myMainFormText;
        private BarManager myMainBarManager;
        /// <summary>
        /// The saved RichTextFont setting is an index into this list, so reordering the names
        /// changes which font an existing saved setting selects.
        /// </summary>
        private string[] myFont = new string[] { "Arial", "Times New Roman", "Tahoma", "Verdana" };
        #endregion
        public FormImportARInvoice(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            // Must run before anything below, because every later step touches designer-created
            // controls.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = aDBSetting;

            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            // Created before the bypass checkbox is set, since its initial checked state is read
            // from this object.
            myImportARInvoice = ImportARInvoice.Create(myDBSetting);

            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            foreach (string item in myFont)
            {
                cbRichTextFont.Properties.Items.AddRange(new object[] { item });
            }

            // Default to the first font before any saved setting overrides it.
            cbRichTextFont.SelectedIndex = 0;

            // With no saved setting the defaults are the first font and size 8; the spin editor
            // accepts whole sizes from 6 to 100.
            ImportARInvoiceSetting setting = (ImportARInvoiceSetting)PersistenceUtil.LoadUserSetting("ImportARInvoice.setting");
            if (setting != null)
            {
                cbRichTextFont.SelectedIndex = setting.RichTextFont;
                spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }

            DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
            // The tax bypass option is only shown when tax types are in use; sbtnOK_Click copies
            // its state back to the importer before saving.
            bool isUseTaxType = dbRegistry.GetBoolean(new UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = isUseTaxType;
            chkedtAllowByPassTaxTransSeverity.Checked = myImportARInvoice.AllowByPassTaxTransSeverity;

            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            // An empty registry value falls back to the local currency code, and the TaxDate
            // column stays visible only when the result is "MYR"; for example an empty registry
            // value with local currency "SGD" hides it.
            string taxBaseCurrencyCode = dbRegistry.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = generalSetting.LocalCurrencyCode;
            if (taxBaseCurrencyCode != "MYR")
                colTaxDate.Visible = false;

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Master-level UDF columns are configured by UDFUtil, while detail-level ones are
            // built by hand below.
            udfUtil.SetupGrid(gvMaster, "ARInvoice");
            foreach (UDFColumn udf in udfUtil.GetUDF("ARInvoiceDTL"))
            {
                // Drops the first four characters of the UDF field name and prefixes "UDF_", so
                // "UDF_Colour" maps to "UDF_Colour"; a field name shorter than four characters
                // would make Substring throw.
                string fieldName = "UDF_" + udf.FieldName.Substring(4, udf.FieldName.Length - 4);
                DevExpress.XtraGrid.Columns.GridColumn udfColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                udfColumn.Caption = udf.Caption;
                udfColumn.Name = "col" + fieldName;
                udfColumn.FieldName = fieldName;
                // An index beyond the existing column count places the column after the built-in
                // detail columns.
                udfColumn.VisibleIndex = 70;
                // Skips a field name that already has a column, so no duplicate column is added.
                if (gvDetail.Columns.ColumnByFieldName(udfColumn.FieldName) == null)
                {
                    gvDetail.Columns.Add(udfColumn);
                }
            }

            // Lookups are bound before the format rules run; InitializeFormControl goes last so
            // InitControls sees the finished form.
            InitLookupEdit();
            InitializeFormControl();
        }

        #region Private Function
        private void InitLookupEdit()
        {
            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder();
            myJournalTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditJournalType, myDBSetting);

            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSalesAgent, myDBSetting);

            myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);

            // Tax types are limited to the sales side for this invoice import.
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Sales);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

            myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtorCode, myDBSetting);
        }

        private void InitializeFormControl()
        {
            // Maps grid field names to format categories (currency, date, rate), which
            // InitControls then applies across the form's controls.
            FormControlUtil controlUtil = new FormControlUtil(myDBSetting, false);
            controlUtil.AddField("Amount", "Currency");
            controlUtil.AddField("DocDate", "Date");
            controlUtil.AddField("TaxDate", "Date");
            controlUtil.AddField("CurrencyRate", "CurrencyRate");
            controlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            controlUtil.AddField("ToAccountRate", "CurrencyRate");
            controlUtil.AddField("TotalAmount", "Currency");
            controlUtil.AddField("TaxableAmt", "Currency");
            controlUtil.AddField("TaxAdjustment", "Currency");
            controlUtil.InitControls(this);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored in the finally block even if the import throws
            // something other than ExternalException.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                ProcessClipboard();
            }
            finally {
                Cursor.Current = currentCursor;
            }
        }

        private void ProcessClipboard()
        {
            try
            {
                //get data from clip board
                string clipboardText = ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard shows the ClipboardIsNothing message and leaves any earlier
                // results bound.
                if (clipboardText.Length > 0)
                {
                    //import from clip board data
                    myImportARInvoice.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportARInvoice.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
                    myImportARInvoice.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportARInvoice.RichTextSize = (int)spinedtRichTextSize.Value;
                    // A false result shows the InvalidDocNo message and leaves the grid bound to
                    // whatever it showed before.
                    bool isSuccess = myImportARInvoice.ImportFromTabDelimitedText(clipboardText);
                    if (isSuccess)
                    {
                        gctrReport.MainView.UpdateCurrentRow(); //not sure why addition entered is not being picked up by .NET, until we go to other controls
                        // Rebinding happens on every successful paste; ForceInitialize runs before
                        // the level node is added, so the view exists when the
                        // "MasterDetailRelation" level is attached to gvDetail.
                        gctrReport.DataSource = myImportARInvoice.ImportARInvoiceMasterTable;
                        gctrReport.ForceInitialize();
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);

                        // The old binding is cleared first because WinForms throws when a second
                        // binding targets the same EditValue property.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportARInvoice.ImportARInvoiceMasterTable, "StatusDesc");

                        // The importer's Error text is shown read-only on the second tab.
                        memoEditCriteria.EditValue = myImportARInvoice.Error;

                        SummaryTotal();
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

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Ignores edits raised before the importer exists.
            if (myImportARInvoice == null)
                return;
            DataRow masterRow = gvMaster.GetDataRow(e.RowHandle);

            // DebtorChanged runs before the detail recomputation, so UpdateDataSet works on the
            // master row as DebtorChanged left it.
            if (e.Column.FieldName == "DebtorCode")
                myImportARInvoice.DebtorChanged(masterRow);

            // Every detail row of this document is recomputed against the edited master; a master
            // with no details is still updated with a null detail row.
            DataRow[] detailRows = myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
            if (detailRows.Length > 0)
            {
                foreach (DataRow detailRow in detailRows)
                {
                    myImportARInvoice.UpdateDataSet(masterRow, detailRow, false);
                }
            }
            else
            {
                myImportARInvoice.UpdateDataSet(masterRow, null, false);
            }
            SummaryTotal();
        }

        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only the Status column is coloured, by comparing its text with the localized
            // New/Update/Error codes; any other text leaves it white, and the fore colour is the
            // opposite of the back colour for contrast.
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object status = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Status"]);

                Color color = Color.White;
                if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    color = Color.Green;
                }
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    color = Color.Yellow;
                }
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    color = Color.Red;
                }

                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The handler is only meaningful when raised by a grid view.
            DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridViewDetail == null)
            {
                return;
            }

            if (myImportARInvoice == null)
                return;
            // The master row is taken from gvMaster's focused row rather than from the detail view
            // that raised the event.
            DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
            if (masterRow == null)
                return;
            string masterDocKey = masterRow["DocKey"].ToString();
            DataRow[] detailRows = myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + masterDocKey+ "'");
            foreach (DataRow detailRow in detailRows)
            {
                myImportARInvoice.UpdateDataSet(masterRow, detailRow, false);
            }

            // Only Amount edits re-sum the master TotalAmount, and this runs after UpdateDataSet
            // so the sum uses the recalculated detail rows.
            if (e.Column.FieldName == "Amount")
            {
                DataRow detailRow = gridViewDetail.GetDataRow(e.RowHandle);
                UpdateAmount(detailRow["DocKey"].ToString());
            }

            SummaryTotal();
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                //Update datarow with changes in gird
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);

                //Post Data to Database
                myImportARInvoice.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
                bool isSuccess = myImportARInvoice.SaveDataSet();
                if (isSuccess)
                {
                    //Do no close the form after import successful
                    this.DialogResult = DialogResult.None;

                    //MessageShow: Import Successful
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));

                    // Totals are recomputed from whatever Status and TotalAmount values the master
                    // table holds after saving.
                    SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is reported here; anything else propagates after the
                // cursor is restored.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = gvMaster.GetDataRow(e.RowHandle);
            // When a code is not found among the lookup table's rows, the lookup editor has no
            // matching entry, so the raw code is drawn to keep invalid values visible;
            // Rows.Contains searches by primary key, so each lookup table needs a primary key on
            // its code column.
            if (e.Column.FieldName == "SalesAgent" && !myImportARInvoice.SalesAgentTable.Rows.Contains(row["SalesAgent"]))
            {
                e.DisplayText = row["SalesAgent"].ToString();
            }
            if (e.Column.FieldName == "DisplayTerm" && !myImportARInvoice.DisplayTermTable.Rows.Contains(row["DisplayTerm"]))
            {
                e.DisplayText = row["DisplayTerm"].ToString();
            }
            if (e.Column.FieldName == "JournalType" && !myImportARInvoice.JournalTable.Rows.Contains(row["JournalType"]))
            {
                e.DisplayText = row["JournalType"].ToString();
            }
            if (e.Column.FieldName == "DebtorCode" && !myImportARInvoice.DebtorTable.Rows.Contains(row["DebtorCode"]))
            {
                e.DisplayText = row["DebtorCode"].ToString();
            }
        }

        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetDataRow(e.RowHandle);
            // Same raw-text fallback as the master grid, applied to account, project, department
            // and tax type codes in detail rows.
            if (e.Column.FieldName == "AccNo" && !myImportARInvoice.AccountTable.Rows.Contains(row["AccNo"]))
            {
                e.DisplayText = row["AccNo"].ToString();
            }
            if (e.Column.FieldName == "ProjNo" && !myImportARInvoice.ProjectTable.Rows.Contains(row["ProjNo"]))
            {
                e.DisplayText = row["ProjNo"].ToString();
            }
            if (e.Column.FieldName == "DeptNo" && !myImportARInvoice.DepartmentTable.Rows.Contains(row["DeptNo"]))
            {
                e.DisplayText = row["DeptNo"].ToString();
            }
            if (e.Column.FieldName == "TaxType" && !myImportARInvoice.TaxTypeTable.Rows.Contains(row["TaxType"]))
            {
                e.DisplayText = row["TaxType"].ToString();
            }
        }

        private void cbDuplicateDocNoAction_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the importer's option in step between pastes; ProcessClipboard sets it again
            // before each import.
            myImportARInvoice.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
        }

        private void SummaryTotal()
        {
            // Sums TotalAmount per localized status and shows each total with two decimals in
            // invariant culture; for example, New rows of 1234.5 and 10 give "1244.50".
            decimal totalNew = 0;
            decimal totalUpdate = 0;
            decimal totalError = 0;

            // Assumes ProcessClipboard has already bound the master DataTable to the grid.
            DataTable tableMaster = (DataTable)gctrReport.DataSource;

            // Single quotes in the localized code are doubled so the Select filter stays a valid
            // string literal.
            foreach (DataRow row in tableMaster.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                totalNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in tableMaster.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                totalUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }

            foreach (DataRow row in tableMaster.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                totalError += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            
            lblNew.Text = totalNew.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblUpdate.Text = totalUpdate.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblError.Text = totalError.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets TotalAmount on each master row with this DocKey to the sum of its detail Amounts;
        /// for example, details of 100 and 50.25 give 150.25, and no detail rows give 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] masterRows = myImportARInvoice.ImportARInvoiceMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailRows = myImportARInvoice.ImportARInvoiceDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow masterRow in masterRows)
            {
                decimal totalAmt = 0;
                foreach (DataRow detailRow in detailRows)
                {
                    totalAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                }
                masterRow["TotalAmount"] = totalAmt;
            }
        }

        private void InitForm(Form form)
        {
            // Callback given to ThreadForm for the launched form; it opens maximized unless its
            // SingleInstanceThreadForm attribute names another window state.
            FormWindowState windowState = FormWindowState.Maximized;

            if (myMainBarManager != null)
            {
                Type formType = form.GetType();
                object[] attr = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

                // Forms marked with the attribute or implementing IAppForm merge into the main
                // menu unless the attribute turns merging off; other forms get a window-menu entry
                // and a title suffixed with " - " and the main form text.
                if (attr.Length > 0 || formType.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;

                    if (attr.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute formAttr = (SingleInstanceThreadFormAttribute)attr[0];
                        windowState = formAttr.WindowState;
                        mergeMainMenu = formAttr.MergeMainMenu;
                    }

                    if (mergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    //If we open a normal mdi form, we must ensure that the window menu is aware of it.
                    XtraBarUtil.AddWindowMenu(form);

                    //We may decide (change) the title of the mdi-form so that it will be distinguished in the window menu 
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                // We must ensure that the window menu is aware of the mdi-forms.
                XtraBarUtil.AddWindowMenu(form);

                //We may decide (change) the title of the mdi-form so that it will be distinguished in the window menu 
                form.Text = form.Text + " - " + myMainFormText;
            }

            form.WindowState = windowState;
        }

        private void LaunchAppForm(string className)
        {
            // The type and value arrays list the same three arguments this form's constructor
            // takes, in the same order, together with InitForm as the setup callback.
            ThreadForm threadForm = new ThreadForm(className,
                new Type[]{myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager)},
                new object[]{myDBSetting, myMainFormText, myMainBarManager}, new ThreadForm.InitForm(InitForm));
            threadForm.Show();
        }
        #endregion

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closes this form and opens the ImportFromExcel2 variant of the AR invoice import,
            // named by its assembly-qualified type name.
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARInvoice.FormImportARInvoice).AssemblyQualifiedName);
        }
    }
}
