/*
 * Parses tab-delimited cash book text from the clipboard into master, detail and payment detail
 * tables held by an ImportCashBook object, shows them in one three-level grid and saves them on
 * request. The constructor prepares grid layouts, lookup editors, field formats and user-defined
 * detail columns before any data exists. ProcessClipboard then binds the imported master table and
 * links the two child views. A cell edit at any level calls back into ImportCashBook to recheck
 * every payment and detail row of the focused master document. SummaryTotal then re-adds
 * TotalAmount per status into the three total boxes, which needs an import to have bound a
 * DataTable first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Runtime.InteropServices;
using System.IO.Compression;
using System.Text;
using System.Globalization;

using CYDETOR.TelroNex.ImportExport;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.CashBook
{
    /// <summary>
    /// InitForm reads this same attribute type from the forms it launches to choose their window
    /// state and whether to merge the main menu.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormImportCashBook : DevExpress.XtraEditors.XtraForm
	{
		#region Private Members

        /// <summary>
        /// Database setting from which the import object, the lookup builders, the registry and the
        /// general settings are all created, so the constructor assigns it before creating any of
        /// them.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the imported master, detail and payment detail tables, the reference tables used by
        /// the custom draw handlers, and the import options; it is created once per form.
        /// </summary>
        private ImportCashBook myImportCashBook;

        //== Lookup Edit Builder 
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        /// <summary>
        /// The project, department and tax type builders each fill two editors: one for the detail
        /// level and one for a bank charge column at the payment level.
        /// </summary>
        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private PaymentMethodLookupEditBuilder myPaymentMethodLookupEditBuilder;
        private CashBookEntryAccountLookupEditBuilder myCashBookEntryAccountLookupEditBuilder;

        /// <summary>
        /// Main window title and bar manager from the caller; they are forwarded unchanged to any
        /// form started from the menu, and InitForm uses them to merge menus or extend titles.
        /// </summary>
        private string myMainFormText;
        private DevExpress.XtraBars.BarManager myMainBarManager;

		#endregion
        
        #region Init Form

        /// <summary>
        /// InitializeComponent must run first, because every later step touches designer-created
        /// views, repository items and check boxes.
        /// </summary>
        public FormImportCashBook(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
		{
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();

            // Ensures that all the localization settings for the Form and its controls are 
            // the same as those of the current thread's localization settings.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // These are stored before InitLookupEdit and InitializeFormControl run, because both
            // read myDBSetting.
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;
            
            // Created before the bypass check box is set below, because that check box copies its
            // starting value from this object.
            myImportCashBook = ImportCashBook.Create(myDBSetting);

            // Each grid view gets its own layout customizer keyed by this form's Name, so master,
            // detail and payment columns are handled separately.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvPaymentDetail);
            
            InitLookupEdit();
            InitializeFormControl(); 

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            
            // The bypass check box is shown only when the UseTaxType registry flag is set, but its
            // value is copied from the import object either way, and sbtnOK_Click writes it back
            // before saving.
            bool enabled = registry.GetBoolean(new UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = enabled;
            chkedtAllowByPassTaxTransSeverity.Checked = myImportCashBook.AllowByPassTaxTransSeverity;

            GeneralSetting myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            // The tax base currency falls back to the local currency code when the registry
            // returns an empty string. TaxDate stays visible only when the resulting code is
            // exactly "MYR", so "USD" or an empty local code hides the column.
            String mainCurrency = registry.GetString(new TaxBaseCurrencyCode());
            if (mainCurrency.Length == 0)
            {
                mainCurrency = myGeneralSetting.LocalCurrencyCode;
            }

            if (mainCurrency != "MYR")
            {
                colTaxDate.Visible = false;
            }

            CYDETOR.TelroNex.UDF.UDFUtil myUdfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            // Master user-defined columns come from UDFUtil.SetupGrid for the "CB" group, while
            // the "CBDtl" columns for the detail level are built by hand below.
            myUdfUtil.SetupGrid(gvMaster, "CB");
            CYDETOR.TelroNex.UDF.UDFColumn[] udfColCollection = myUdfUtil.GetUDF("CBDtl");
            foreach (CYDETOR.TelroNex.UDF.UDFColumn udfColumn in udfColCollection)
            {
                // The grid field name drops the first four characters of the UDF field name and
                // adds "UDF_", so "abcdColor" becomes field "UDF_Color" and column "colUDF_Color".
                // A field name shorter than four characters makes Substring throw.
                string property = "UDF_" + udfColumn.FieldName.Substring(4, udfColumn.FieldName.Length - 4);

                DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
                col.Caption = udfColumn.Caption;
                col.Name = "col" + property;
                col.FieldName = property;
                col.VisibleIndex = 70;
                // Boolean user-defined fields reuse repositoryItemCheckEdit1, which the designer
                // maps to "T" and "F" and which shows null as unchecked.
                if (udfColumn.Type == CYDETOR.TelroNex.UDF.UDFType.UDT_BOOLEAN)
                {
                    col.ColumnEdit = repositoryItemCheckEdit1;
                }
                // A column is added only when no column with that field name exists yet, so a
                // repeated field name or a designer column of the same name is not added twice.
                if (gvDetail.Columns.ColumnByFieldName(col.FieldName) == null)
                {
                    gvDetail.Columns.Add(col);
                }

            }
        }

        /// <summary>
        /// Binds each designer lookup repository item to its data through a builder. The project,
        /// department and tax type builders each serve a detail editor and a bank charge editor at
        /// the payment level.
        /// </summary>
        private void InitLookupEdit()
        {
            //repositoryItemLookUpEditCurrencyCode
            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);

            //repositoryItemLookUpEditProjectNo
            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo, myDBSetting);

            //repositoryItemLookUpEditDeptNo
            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);

            //repositoryItemLookUpEditTaxType
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditBankChargeTaxType, myDBSetting);

            //repositoryItemLookUpEditSalesAgent
            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSalesAgent, myDBSetting);

            //repositoryItemLookUpEditPaymentMethod
            myPaymentMethodLookupEditBuilder = new PaymentMethodLookupEditBuilder();
            myPaymentMethodLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditPaymentMethod, myDBSetting);

            //repositoryItemLookUpEditAccNo
            myCashBookEntryAccountLookupEditBuilder = new CashBookEntryAccountLookupEditBuilder();
            myCashBookEntryAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);

        }

        /// <summary>
        /// Registers data field names with a format kind ("Date", "CurrencyRate" or "Currency") and
        /// then hands the whole form to InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil ctrlUtil = new FormControlUtil(myDBSetting, false);
            ctrlUtil.AddField("DocDate", "Date");
            ctrlUtil.AddField("TaxDate", "Date");
            ctrlUtil.AddField("RCHQDate", "Date");
            ctrlUtil.AddField("CurrencyRate", "CurrencyRate");
            ctrlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            ctrlUtil.AddField("ToAccountRate", "CurrencyRate");
            ctrlUtil.AddField("ToBankRate", "CurrencyRate");
            ctrlUtil.AddField("Amount", "Currency");
            ctrlUtil.AddField("TaxableAmt", "Currency");
            ctrlUtil.AddField("PaymentAmt", "Currency");
            ctrlUtil.AddField("BankCharge", "Currency");
            ctrlUtil.AddField("RCHQAmount", "Currency");
            ctrlUtil.AddField("TotalAmount", "Currency");
            ctrlUtil.AddField("TaxBillDate", "Date");
            ctrlUtil.InitControls(this);
        }

        #endregion
     
        /// <summary>
        /// Shows a wait cursor during the import and restores it in finally, so an exception still
        /// resets it.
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
                // Every master row is expanded afterwards, even when the import failed or the
                // clipboard was empty, so the detail and payment levels show without clicking.
                // With no rows bound, the loop does nothing.
                for (int i = 0; i < gvMaster.RowCount; i++)
                {
                    gvMaster.ExpandMasterRow(i);
                }
            }
        }

        /// <summary>
        /// Reads the clipboard text through the encoding control, pushes the current date format
        /// and duplicate action into the import object and parses. On success it rebinds the grid
        /// and refreshes the messages and totals.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string s = ucClipboardDataEncoding.GetClipboardText();
                // An empty string shows the clipboard-empty error and leaves the previous grid
                // contents in place.
                if (s.Length > 0)
                {
                    // Both options are copied just before parsing, so the import uses what the
                    // combos show now. The date option is the combo's selected index, so the order
                    // of the cbDateTime items matters, and it is -1 when nothing is selected.
                    myImportCashBook.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportCashBook.DuplicateAction = cbDuplicateDocNoAction.Text;

                    // A false result shows the invalid document number error and keeps the old
                    // binding, so the previous data and totals remain.
                    if (myImportCashBook.ImportFromTabDelimitedText(s))
                    {
                        // Commits any pending cell edit in the current view before the data source
                        // is swapped.
                        gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportCashBook.ImportCashBookMasterTable;
                        // ForceInitialize builds the views against the new source before the level
                        // nodes are added. The node names must match relation names in the
                        // import's DataSet, or the detail and payment views do not appear under
                        // each master row.
                        gctrReport.ForceInitialize();
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        gctrReport.LevelTree.Nodes.Add("MasterPaymentDetailRelation", gvPaymentDetail);

                        memoedtStatusDesc.DataBindings.Clear();
                        // Binding StatusDesc to the master table makes the memo follow the focused
                        // master row. The old binding is cleared first, because WinForms rejects
                        // two bindings to the same property of one control.
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportCashBook.ImportCashBookMasterTable, "StatusDesc");
                        // The import's overall error text goes to the memo on the second tab.
                        memoEditCriteria.EditValue = myImportCashBook.Error;
                        // SummaryTotal runs only after DataSource has been set to the master
                        // table, because its cast needs a DataTable.
                        SummaryTotal();
                    }
                    else
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
                        return;
                    }
                }
                else
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (ExternalException)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        /// <summary>
        /// Calls UpdateData on all three views before SaveDataSet reads the tables, then copies the
        /// bypass check box into the import object, since the constructor reads that value only
        /// once.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDetail);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPaymentDetail);

                myImportCashBook.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;

                if (myImportCashBook.SaveDataSet())
                {
                    // Setting DialogResult to None keeps the form open after a successful save,
                    // and the totals are recomputed from whatever statuses the tables now hold.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The designer also gives this button DialogResult Cancel and makes it the form's
        /// CancelButton, so Escape closes the form as well.
        /// </summary>
        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region gvCashBookMaster, gvCashBookDetail, gvPaymentDetail Events

        /// <summary>
        /// After any master cell edit, rechecks the focused master document. Each of its payment
        /// rows is rechecked first and the returned texts are joined in row order. That combined
        /// text is then passed to UpdateDataSet for every detail row, or once with a null detail
        /// when the document has none.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportCashBook != null)
            {
                // With no focused data row, GetDataRow returns null and nothing is recomputed.
                DataRow currentMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (currentMasterRow == null)
                {
                    return;
                }
                String paymentErrMsg = "";
                // Payment messages are gathered before the detail pass because UpdateDataSet
                // receives them; payment rows returning "A" and "B" give "AB".
                foreach (DataRow currentPaymentRow in myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'"))
                {
                    paymentErrMsg = paymentErrMsg + myImportCashBook.UpdateDataSetOnPaymentDetail(currentPaymentRow);
                }

                DataRow[] selRows = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'");
                if (selRows.Length > 0)
                {
                    foreach (DataRow row in selRows)
                    {
                        myImportCashBook.UpdateDataSet(currentMasterRow, row, paymentErrMsg);
                    }
                }
                else
                {
                    myImportCashBook.UpdateDataSet(currentMasterRow, null, paymentErrMsg);
                }
                SummaryTotal();
            }
        }
        
        /// <summary>
        /// Runs the same payment-then-detail pass as the master handler, keyed by the focused
        /// master row. An edit in the Amount column also rewrites the master TotalAmount before the
        /// totals are summed.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
            if (myImportCashBook != null)
            {
                DataRow currentMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (currentMasterRow == null)
                {
                    return;
                }

                String paymentErrMsg = "";
                foreach (DataRow currentPaymentRow in myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'"))
                {
                    paymentErrMsg = paymentErrMsg + myImportCashBook.UpdateDataSetOnPaymentDetail(currentPaymentRow);
                }
                 
                foreach (DataRow currentDetailRow in myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'"))
                {
                    myImportCashBook.UpdateDataSet(currentMasterRow, currentDetailRow, paymentErrMsg);
                }

                // Runs after the UpdateDataSet pass, so the new master total is what SummaryTotal
                // adds up next.
                if (e.Column.FieldName == "Amount")
                {
                    // The DocKey comes from the edited detail row itself, so UpdateAmount targets
                    // that row's master document.
                    DataRow currentDetailRow = view.GetDataRow(e.RowHandle);
                    UpdateAmount(currentDetailRow["DocKey"].ToString());
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// A payment edit triggers the same pass as edits at the other levels but, unlike a detail
        /// Amount edit, does not touch TotalAmount.
        /// </summary>
        private void gvPaymentDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
            {
                return;
            }
            if (myImportCashBook != null)
            {
                DataRow currentMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (currentMasterRow == null)
                {
                    return;
                }
                String paymentErrMsg = "";
                foreach (DataRow currentPaymentRow in myImportCashBook.ImportPaymentDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'"))
                {
                    paymentErrMsg = paymentErrMsg + myImportCashBook.UpdateDataSetOnPaymentDetail(currentPaymentRow);
                }
                foreach (DataRow currentDetailRow in myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + currentMasterRow["DocKey"].ToString() + "'"))
                {
                    myImportCashBook.UpdateDataSet(currentMasterRow, currentDetailRow, paymentErrMsg);
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// A currency code that is absent from CurrencyTable is still drawn as its raw stored text.
        /// The Contains check matches on the table's primary key, which DataRowCollection.Contains
        /// needs.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dr = gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "CurrencyCode" && (!myImportCashBook.CurrencyTable.Rows.Contains(dr["CurrencyCode"])))
            {
                e.DisplayText = dr["CurrencyCode"].ToString();
            }
        }
        
        /// <summary>
        /// Applies the same raw-text fallback to the five detail lookup columns, each checked by
        /// primary key against its own reference table. For example, an AccNo not found in
        /// AccountTable is drawn exactly as stored.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            DataRow dr = view.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "AccNo" && (!myImportCashBook.AccountTable.Rows.Contains(dr["AccNo"])))
            {
                e.DisplayText = dr["AccNo"].ToString();
            }
            if (e.Column.FieldName == "ProjNo" && (!myImportCashBook.ProjectTable.Rows.Contains(dr["ProjNo"])))
            {
                e.DisplayText = dr["ProjNo"].ToString();
            }
            if (e.Column.FieldName == "DeptNo" && (!myImportCashBook.DepartmentTable.Rows.Contains(dr["DeptNo"])))
            {
                e.DisplayText = dr["DeptNo"].ToString();
            }            
            if (e.Column.FieldName == "TaxType" && (!myImportCashBook.TaxTypeTable.Rows.Contains(dr["TaxType"])))
            {
                e.DisplayText = dr["TaxType"].ToString();
            }
            if (e.Column.FieldName == "SalesAgent" && (!myImportCashBook.SalesAgentTable.Rows.Contains(dr["SalesAgent"])))
            {
                e.DisplayText = dr["SalesAgent"].ToString();
            }
        }
       
        /// <summary>
        /// Applies the same raw-text fallback to payment methods missing from PaymentMethodTable.
        /// </summary>
        private void gvPaymentDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            DataRow dr = view.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "PaymentMethod" && (!myImportCashBook.PaymentMethodTable.Rows.Contains(dr["PaymentMethod"])))
            {
                e.DisplayText = dr["PaymentMethod"].ToString();
            }
        }

        #endregion

        /// <summary>
        /// Keeps the duplicate action in step with the combo between imports; ProcessClipboard also
        /// copies it before each parse.
        /// </summary>
        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            myImportCashBook.DuplicateAction = cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Colours only the Status cell: green for the localized new code, yellow for update, red
        /// for error and white for anything else. The text colour is the opposite of the
        /// background, and the match uses the same localized strings that SummaryTotal filters by,
        /// so both agree on each status.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                GridView view = (GridView)sender;
                object cellValue = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                System.Drawing.Color color = System.Drawing.Color.White;
                if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    color = System.Drawing.Color.Green;
                }
                else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    color = System.Drawing.Color.Yellow;
                }
                else if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    color = System.Drawing.Color.Red;
                }
                e.Appearance.BackColor = color;
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Sums master TotalAmount per status. The data source must be a DataTable, so this runs
        /// only after an import has bound one. Statuses are matched by the localized codes, as the
        /// row colouring does.
        /// </summary>
        private void SummaryTotal()
        {
            // Totals start at zero, so a status with no rows shows "0.00".
            decimal newTotalAmount = decimal.Zero;
            decimal updateTotalAmount = decimal.Zero; 
            decimal errorTotalAmount = decimal.Zero;

            DataTable summaryTable = (DataTable)gctrReport.DataSource;
            // Single quotes in the localized code are doubled so the filter expression stays
            // valid; a code O'K is written as 'O''K'.
            foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                newTotalAmount += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                updateTotalAmount += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            foreach (DataRow row in summaryTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                errorTotalAmount += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            // Invariant culture with "0.00" gives two decimals and a dot separator whatever the
            // user's culture, so 125.5 shows as "125.50".
            lblNew.Text = newTotalAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblUpdate.Text = updateTotalAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblError.Text = errorTotalAmount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds up Amount over every detail row with the given DocKey and writes the sum into
        /// TotalAmount of each master row with that key. Details of 100 and 25.50 give 125.50, and
        /// a document with no details gets 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            DataRow[] mRowArray = myImportCashBook.ImportCashBookMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] dRowArray = myImportCashBook.ImportCashBookDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow mRow in mRowArray)
            {
                decimal totalAmt = 0;
                foreach (DataRow dtlRow in dRowArray)
                {
                    totalAmt = totalAmt + CYDETOR.Data.Convert.ToDecimal(dtlRow["Amount"]);
                }
                mRow["TotalAmount"] = totalAmt;
            }
        }

        /// <summary>
        /// Callback that LaunchAppForm gives to ThreadForm, starting from a maximized window. With
        /// a bar manager, a launched form that has the single instance attribute or implements
        /// IAppForm has its menu merged into the main bar unless the attribute turns merging off,
        /// and the attribute's window state replaces the default. Any other form, or any form when
        /// no bar manager was passed, gets a window menu and " - " plus the main title appended to
        /// its own title.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState defaultWindowState = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type myType = form.GetType();
                object[] singleInstanceThreadFormObjArray = myType.GetCustomAttributes(typeof(CYDETOR.Application.SingleInstanceThreadFormAttribute), false);
                // GetInterface looks the interface up by its simple name, so any interface called
                // IAppForm qualifies.
                if (singleInstanceThreadFormObjArray.Length > 0 || myType.GetInterface("IAppForm") != null)
                {
                    bool mergeMainMenu = true;
                    if (singleInstanceThreadFormObjArray.Length > 0)
                    {
                        // Only the first attribute instance is read, and inherit is false, so an
                        // attribute declared only on a base class is not found.
                        CYDETOR.Application.SingleInstanceThreadFormAttribute attribute = (CYDETOR.Application.SingleInstanceThreadFormAttribute)singleInstanceThreadFormObjArray[0];
                        defaultWindowState = attribute.WindowState;
                        mergeMainMenu = attribute.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        CYDETOR.TelroNex.XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else
                {
                    CYDETOR.TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                CYDETOR.TelroNex.XtraUtils.XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            form.WindowState = defaultWindowState;
        }

        /// <summary>
        /// The type array selects the constructor of the launched class. The title and bar manager
        /// use their declared types, so either may be null.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            CYDETOR.Application.ThreadForm myThreadForm = new CYDETOR.Application.ThreadForm(
                className,
                new Type[] { myDBSetting.GetType(), typeof(string), typeof(DevExpress.XtraBars.BarManager) },
                new object[] { myDBSetting, myMainFormText, myMainBarManager }, InitForm);
            myThreadForm.Show();
        }

        /// <summary>
        /// Closes this form before starting the form of the same name from the ImportFromExcel
        /// namespace, passing on the same setting, title and bar manager. The type is passed by
        /// assembly-qualified name so ThreadForm can resolve it.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.CashBook.FormImportCashBook).AssemblyQualifiedName);
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container also owns barManager1, which the designer created with it, so
                // disposing the container releases the bars too.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components;

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        /// <summary>
        /// The import receives this combo's selected index, not its text.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        /// <summary>
        /// The import receives this combo's text, not its index, so the localized item captions
        /// reach the import object.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDuplicateDocNoAction;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// Shared by the IsRCHQ payment column and by boolean user-defined detail columns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrencyCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        /// <summary>
        /// The single grid control holding all three views: gvMaster is its main view, and the
        /// detail and payment views are level templates beneath it.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPaymentDetail;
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
        /// Supplies the text that ProcessClipboard parses.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colBankChargeDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
        /// <summary>
        /// Shown only when the tax type registry flag is on, and read back in sbtnOK_Click.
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
        /// lblError, lblUpdate and lblNew receive the per-status sums written by SummaryTotal.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit lblError;
        private DevExpress.XtraEditors.TextEdit lblError2;
        private DevExpress.XtraEditors.TextEdit lblUpdate;
        private DevExpress.XtraEditors.TextEdit lblUpdate2;
        private DevExpress.XtraEditors.TextEdit lblNew;
        private DevExpress.XtraEditors.TextEdit lblNew2;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportCashBook));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAccountRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxBRNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxExportCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrencyCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditInclusiveTax = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPaymentMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemLookUpEditBankChargeTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditBankChargeProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEditBankChargeDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gvPaymentDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeTaxRefNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankChargeDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkedtAllowByPassTaxTransSeverity = new DevExpress.XtraEditors.CheckEdit();
            this.ucClipboardDataEncoding = new CYDETOR.TelroNex.ImportExport.UCClipboardDataEncoding();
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
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPaymentDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).BeginInit();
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
            this.colDeptNo,
            this.colProjNo,
            this.colTaxType,
            this.colDetailDescription,
            this.colFurtherDescription,
            this.colSalesAgent,
            this.colTaxBRNo,
            this.colTaxRegisterNo,
            this.colTaxBName,
            this.colTaxRefNo,
            this.colTaxBillDate,
            this.colTaxPermitNo,
            this.colTaxExportCountry,
            this.colAmount,
            this.colTaxableAmount,
            this.colTaxAdjustment,
            this.colTax,
            this.colRCHQAmount});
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
            // colDetailDescription
            // 
            resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
            this.colDetailDescription.FieldName = "DetailDescription";
            this.colDetailDescription.Name = "colDetailDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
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
            // colTaxBRNo
            // 
            resources.ApplyResources(this.colTaxBRNo, "colTaxBRNo");
            this.colTaxBRNo.FieldName = "TaxBRNo";
            this.colTaxBRNo.Name = "colTaxBRNo";
            // 
            // colTaxRegisterNo
            // 
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            // 
            // colTaxBName
            // 
            resources.ApplyResources(this.colTaxBName, "colTaxBName");
            this.colTaxBName.FieldName = "TaxBName";
            this.colTaxBName.Name = "colTaxBName";
            // 
            // colTaxRefNo
            // 
            resources.ApplyResources(this.colTaxRefNo, "colTaxRefNo");
            this.colTaxRefNo.FieldName = "TaxRefNo";
            this.colTaxRefNo.Name = "colTaxRefNo";
            // 
            // colTaxBillDate
            // 
            resources.ApplyResources(this.colTaxBillDate, "colTaxBillDate");
            this.colTaxBillDate.FieldName = "TaxBillDate";
            this.colTaxBillDate.Name = "colTaxBillDate";
            // 
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTaxExportCountry
            // 
            resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
            this.colTaxExportCountry.FieldName = "TaxExportCountry";
            this.colTaxExportCountry.Name = "colTaxExportCountry";
            // 
            // colAmount
            // 
            resources.ApplyResources(this.colAmount, "colAmount");
            this.colAmount.FieldName = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colTaxableAmount
            // 
            resources.ApplyResources(this.colTaxableAmount, "colTaxableAmount");
            this.colTaxableAmount.FieldName = "TaxableAmt";
            this.colTaxableAmount.Name = "colTaxableAmount";
            // 
            // colTaxAdjustment
            // 
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            // 
            // colRCHQAmount
            // 
            resources.ApplyResources(this.colRCHQAmount, "colRCHQAmount");
            this.colRCHQAmount.FieldName = "RCHQAmount";
            this.colRCHQAmount.Name = "colRCHQAmount";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode2.LevelTemplate = this.gvPaymentDetail;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditCurrencyCode,
            this.repositoryItemLookUpEditDeptNo,
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemLookUpEditPaymentMethod,
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditAccNo,
            this.repositoryItemCheckEditInclusiveTax,
            this.repositoryItemLookUpEditBankChargeTaxType,
            this.repositoryItemLookUpEditBankChargeProjNo,
            this.repositoryItemLookUpEditBankChargeDeptNo});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvPaymentDetail,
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
            this.colDocType,
            this.colDealWith,
            this.colDescription,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colToTaxCurrencyRate,
            this.colInclusiveTax,
            this.colNote,
            this.colRowNo,
            this.colTotalAmount,
            this.colDocNo2});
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
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrencyCode;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrencyCode, "repositoryItemLookUpEditCurrencyCode");
            this.repositoryItemLookUpEditCurrencyCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrencyCode.Buttons"))))});
            this.repositoryItemLookUpEditCurrencyCode.Name = "repositoryItemLookUpEditCurrencyCode";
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
            // colDocNo2
            // 
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // repositoryItemLookUpEditPaymentMethod
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPaymentMethod, "repositoryItemLookUpEditPaymentMethod");
            this.repositoryItemLookUpEditPaymentMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPaymentMethod.Buttons"))))});
            this.repositoryItemLookUpEditPaymentMethod.Name = "repositoryItemLookUpEditPaymentMethod";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // repositoryItemLookUpEditBankChargeTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeTaxType, "repositoryItemLookUpEditBankChargeTaxType");
            this.repositoryItemLookUpEditBankChargeTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeTaxType.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeTaxType.Name = "repositoryItemLookUpEditBankChargeTaxType";
            // 
            // repositoryItemLookUpEditBankChargeProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeProjNo, "repositoryItemLookUpEditBankChargeProjNo");
            this.repositoryItemLookUpEditBankChargeProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeProjNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeProjNo.Name = "repositoryItemLookUpEditBankChargeProjNo";
            // 
            // repositoryItemLookUpEditBankChargeDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditBankChargeDeptNo, "repositoryItemLookUpEditBankChargeDeptNo");
            this.repositoryItemLookUpEditBankChargeDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditBankChargeDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditBankChargeDeptNo.Name = "repositoryItemLookUpEditBankChargeDeptNo";
            // 
            // gvPaymentDetail
            // 
            this.gvPaymentDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPaymentMethod,
            this.colChequeNo,
            this.colPaymentAmount,
            this.colBankCharge,
            this.colToBankRate,
            this.colBankChargeTaxType,
            this.colBankChargeTaxRefNo,
            this.colBankChargeProjNo,
            this.colBankChargeDeptNo,
            this.colPaymentBy,
            this.colFloatDay,
            this.colIsRCHQ,
            this.colRCHQDate});
            this.gvPaymentDetail.GridControl = this.gctrReport;
            this.gvPaymentDetail.Name = "gvPaymentDetail";
            this.gvPaymentDetail.OptionsView.ShowGroupPanel = false;
            this.gvPaymentDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvPaymentDetail_CustomDrawCell);
            this.gvPaymentDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvPaymentDetail_CellValueChanged);
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.ColumnEdit = this.repositoryItemLookUpEditPaymentMethod;
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            // 
            // colPaymentAmount
            // 
            resources.ApplyResources(this.colPaymentAmount, "colPaymentAmount");
            this.colPaymentAmount.FieldName = "PaymentAmt";
            this.colPaymentAmount.Name = "colPaymentAmount";
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            // 
            // colToBankRate
            // 
            resources.ApplyResources(this.colToBankRate, "colToBankRate");
            this.colToBankRate.FieldName = "ToBankRate";
            this.colToBankRate.Name = "colToBankRate";
            // 
            // colBankChargeTaxType
            // 
            resources.ApplyResources(this.colBankChargeTaxType, "colBankChargeTaxType");
            this.colBankChargeTaxType.ColumnEdit = this.repositoryItemLookUpEditBankChargeTaxType;
            this.colBankChargeTaxType.FieldName = "BankChargeTaxType";
            this.colBankChargeTaxType.Name = "colBankChargeTaxType";
            // 
            // colBankChargeTaxRefNo
            // 
            resources.ApplyResources(this.colBankChargeTaxRefNo, "colBankChargeTaxRefNo");
            this.colBankChargeTaxRefNo.FieldName = "BankChargeTaxRefNo";
            this.colBankChargeTaxRefNo.Name = "colBankChargeTaxRefNo";
            // 
            // colBankChargeProjNo
            // 
            resources.ApplyResources(this.colBankChargeProjNo, "colBankChargeProjNo");
            this.colBankChargeProjNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeProjNo;
            this.colBankChargeProjNo.FieldName = "BankChargeProjNo";
            this.colBankChargeProjNo.Name = "colBankChargeProjNo";
            // 
            // colBankChargeDeptNo
            // 
            resources.ApplyResources(this.colBankChargeDeptNo, "colBankChargeDeptNo");
            this.colBankChargeDeptNo.ColumnEdit = this.repositoryItemLookUpEditBankChargeDeptNo;
            this.colBankChargeDeptNo.FieldName = "BankChargeDeptNo";
            this.colBankChargeDeptNo.Name = "colBankChargeDeptNo";
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            // 
            // colFloatDay
            // 
            resources.ApplyResources(this.colFloatDay, "colFloatDay");
            this.colFloatDay.FieldName = "FloatDay";
            this.colFloatDay.Name = "colFloatDay";
            // 
            // colIsRCHQ
            // 
            resources.ApplyResources(this.colIsRCHQ, "colIsRCHQ");
            this.colIsRCHQ.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsRCHQ.FieldName = "IsRCHQ";
            this.colIsRCHQ.Name = "colIsRCHQ";
            // 
            // colRCHQDate
            // 
            resources.ApplyResources(this.colRCHQDate, "colRCHQDate");
            this.colRCHQDate.FieldName = "RCHQDate";
            this.colRCHQDate.Name = "colRCHQDate";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkedtAllowByPassTaxTransSeverity);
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
            // FormImportCashBook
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
            this.Name = "FormImportCashBook";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrencyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditInclusiveTax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPaymentMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBankChargeDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPaymentDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAllowByPassTaxTransSeverity.Properties)).EndInit();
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
        #endregion
    }
}
