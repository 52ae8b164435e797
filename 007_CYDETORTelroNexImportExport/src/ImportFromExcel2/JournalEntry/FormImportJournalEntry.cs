/*
 * Imports journal entries pasted from the clipboard as tab-delimited text, shows them in a
 * master/detail grid with a status per document, re-validates rows as the user edits them, and
 * saves them through the import object. myImportJournalEntry is the shared state: it holds the
 * master and detail tables the grid is bound to and the lookup tables used to check codes. The
 * constructor must run its setup first. The Copy button then parses and binds the data, cell edits
 * re-run validation and refresh totals, and OK saves. SummaryTotal refreshes the footer boxes
 * after each of these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;

using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry
{
   [SingleInstanceThreadForm]
   public partial class FormImportJournalEntry : XtraForm
   {
        /// <summary>
        /// Setup order matters: layout persistence is attached, saved font settings are restored,
        /// the tax options are set, and UDF detail columns are added before the lookup editors and
        /// field formats are applied.
        /// </summary>
        public FormImportJournalEntry(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            myImportJournalEntry  = ImportJournalEntry.Create(myDBSetting);

            new CustomizeGridLayout(myDBSetting, Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvDetail);

            // myFont is a field initializer, so it is already filled when the constructor body
            // runs; its order fixes which index means which font.
            foreach (string f in myFont)
            {
                cbRichTextFont.Properties.Items.AddRange(new object[] { f });
            }
            cbRichTextFont.SelectedIndex = 0;

            // The saved RichTextFont is an index into the font combo, so it has to stay within the
            // four entries added above.
            ImportJournalEntrySetting setting = (ImportJournalEntrySetting)PersistenceUtil.LoadUserSetting("ImportJournalEntry.setting");

            if (setting != null)
            {
                cbRichTextFont.SelectedIndex = setting.RichTextFont;
                spinedtRichTextSize.Value = setting.RichTextSize;
            }
            else
            {
                cbRichTextFont.SelectedIndex = 0;
                // Without saved settings the size defaults to 8, inside the spin editor's 6 to 100
                // range.
                spinedtRichTextSize.Value = 8;
            }

            DBRegistry reg = DBRegistry.Create(myDBSetting);
            // The bypass checkbox is shown only when the registry tax flag is on, but its checked
            // state is always taken from the import object.
            bool useTax = reg.GetBoolean(new RegistryID.Misc.UseTaxType());
            chkedtAllowByPassTaxTransSeverity.Visible = useTax;
            chkedtAllowByPassTaxTransSeverity.Checked = myImportJournalEntry.AllowByPassTaxTransSeverity;

            GeneralSetting gSetting = GeneralSetting.GetOrCreate(myDBSetting);
            string taxCurrencyCode = reg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty tax base currency falls back to the local currency; the TaxDate column
            // stays visible only when the result is exactly "MYR", so a local currency of "SGD"
            // with no registry value hides it.
            if (taxCurrencyCode.Length == 0)
            {
                taxCurrencyCode = gSetting.LocalCurrencyCode;
            }
            if (taxCurrencyCode != "MYR")
            {
                colTaxDate.Visible = false;
            }

            UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // Master UDF columns come from SetupGrid, while detail UDF columns are built by hand
            // below.
            udfUtil.SetupGrid(gvMaster, "JE");
            foreach (UDFColumn udfColumn in udfUtil.GetUDF("JEDTL"))
            {
                // Drops the first four characters of the UDF field name and prefixes "UDF_", so
                // "ABCDColor" becomes "UDF_Color"; names shorter than four characters make
                // Substring throw.
                string fieldName = "UDF_" + udfColumn.FieldName.Substring(4, (udfColumn.FieldName.Length - 4));
                GridColumn col = new GridColumn();
                col.Caption = udfColumn.Caption;
                col.Name = "col" + fieldName;
                col.FieldName = fieldName;
                col.VisibleIndex = 70;
                // A detail column whose field name already exists is not added again, which avoids
                // a duplicate when a UDF maps onto an existing field.
                if (gvDetail.Columns.ColumnByFieldName(col.FieldName) == null)
                {
                    this.gvDetail.Columns.Add(col);
                }

            }

            // Lookups and field formats are applied last, after every grid column, including the
            // UDF ones, exists.
            InitLookupEdit();
            InitializeFormControl();      
        }

        DBSetting myDBSetting;
        string myMainFormText;
        DevExpress.XtraBars.BarManager myMainBarManager;

        string[] myFont = { "Arial", "Times New Roman", "Tahoma", "Verdana" };

        void InitLookupEdit()
        {
            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);

            // The journal type lookup is built with JournalEntryType.JournalEntryOnly, limiting
            // the choices offered in the master grid.
            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(JournalEntryType.JournalEntryOnly);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);
            mySupplyPurchaseLookupEditBuilder = new SupplyPurchaseLookupEditBuilder();
            mySupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder();
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSalesAgent, myDBSetting);

            myJEEntryAccountLookupEditBuilder = new JournalEntryAccountLookupEditBuilder();
            myJEEntryAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);
        }

        void InitializeFormControl()
        {
            // Each field name is registered with a format category (Date, CurrencyRate or
            // Currency), and InitControls then applies those categories across this form's
            // controls.
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("TaxDate", "Date");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("ToAccountRate", "CurrencyRate");
            util.AddField("ToBankRate", "CurrencyRate");
            util.AddField("CR", "Currency");
            util.AddField("DR", "Currency");
            util.AddField("TaxableDR", "Currency");
            util.AddField("TaxableCR", "Currency");
            util.AddField("TotalDR", "Currency");
            util.AddField("TotalCR", "Currency");
            util.AddField("TaxBillDate", "Date");
            util.InitControls(this);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            // The previous cursor is restored in finally, so a failing parse never leaves the wait
            // cursor showing.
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

        void ProcessClipboard()
        {
            try
            {
                string s = ucClipboardDataEncoding.GetClipboardText();
                // An empty clipboard text skips parsing and shows the clipboard-is-nothing
                // message.
                if (s.Length > 0)
                {
                    // The UI options are copied into the import object before parsing.
                    // DateTimeOption is the index of one of the six date formats, and
                    // DuplicateAction is the combo's displayed text, not its index.
                    myImportJournalEntry.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportJournalEntry.DuplicateAction = cbDuplicateDocNoAction.Text;
                    myImportJournalEntry.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportJournalEntry.RichTextSize = (int)spinedtRichTextSize.Value;

                    if (myImportJournalEntry.ImportFromTabDelimitedText(s))
                    {
                        // Commits any pending edit in the focused row before the data source is
                        // replaced.
                        gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportJournalEntry.ImportJournalEntryMasterTable;
                        // ForceInitialize makes the grid build its views for the new source before
                        // the detail level is attached to the relation named MasterDetailRelation.
                        gctrReport.ForceInitialize();
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        // Old bindings are cleared first, because WinForms rejects a second
                        // binding to the same EditValue property; the memo then follows the
                        // focused master row's StatusDesc.
                        memoedtStatusDesc.DataBindings.Clear();
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportJournalEntry.ImportJournalEntryMasterTable, "StatusDesc");

                        // The import's Error text goes to the read-only memo on the second tab.
                        memoEditCriteria.EditValue = myImportJournalEntry.Error;
                        SummaryTotal();




                    }
                    else
                    {
                        // A false result from the parse is reported as an invalid document number
                        // message.
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidDocNo));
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
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // UpdateData pushes any open editor values in both views into their rows before
                // the data set is saved.
                gvMaster.UpdateData();
                gvDetail.UpdateData();
                // The bypass choice is read at save time, so toggling it after a paste still takes
                // effect.
                myImportJournalEntry.AllowByPassTaxTransSeverity =  chkedtAllowByPassTaxTransSeverity.Checked;
                if (myImportJournalEntry.SaveDataSet())
                {
                    // Resetting DialogResult to None keeps the form open after a successful save.
                    DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    SummaryTotal();
                }              
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportJournalEntry != null)
            {
                // The focused master row is used rather than e.RowHandle; a null row, such as the
                // new-item row, ends the handler.
                System.Data.DataRow masterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (masterRow == null)
                    return;

                string oldStatus = "";
                DataRow[] detailRows = myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
                if (detailRows.Length > 0)
                {
                    foreach (DataRow detailRow in detailRows)
                    {
                        // Each detail row is validated with its header. The first call gets an
                        // empty old status, and each later call gets the StatusDesc left on the
                        // master row by the call before it.
                        myImportJournalEntry.UpdateDataSet(masterRow, detailRow, oldStatus);
                        oldStatus = masterRow["StatusDesc"].ToString();
                    }
                }
                else
                {
                    // A document with no detail rows is still validated, with a null detail row.
                    myImportJournalEntry.UpdateDataSet(masterRow, null, oldStatus);
                }
                SummaryTotal();
            }
        }

        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gv == null)
                return;
            if (myImportJournalEntry != null)
            {
                // gv is the detail view instance for one master row; SourceRowHandle is the handle
                // of that master row in gvMaster.
                System.Data.DataRow masterRow = gvMaster.GetDataRow(gv.SourceRowHandle);
                if (masterRow == null)
                    return;

                DataRow[] detailRows = myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + masterRow["DocKey"].ToString() + "'");
                string oldStatus = "";
                foreach (DataRow detailRow in detailRows)
                {
                    myImportJournalEntry.UpdateDataSet(masterRow, detailRow, oldStatus);
                    oldStatus = masterRow["StatusDesc"].ToString();
                }

                // Only DR or CR edits recompute the header totals, and this runs after validation
                // so SummaryTotal sees the new totals.
                if (e.Column.FieldName == "DR" || e.Column.FieldName == "CR")
                {
                    System.Data.DataRow detailRow = gv.GetDataRow(e.RowHandle);
                    UpdateAmount(detailRow["DocKey"].ToString());
                }

                SummaryTotal();
            }
            // Focus moves back to the master row that owns the edited detail, which also updates
            // the status memo bound to it.
            gvMaster.FocusedRowHandle = gv.SourceRowHandle;
        }

        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            System.Data.DataRow dr = gvMaster.GetDataRow(e.RowHandle);
            if (e.Column.FieldName == "CurrencyCode")
            {
                // Rows.Contains relies on CurrencyTable having a primary key. A code missing from
                // it would render blank in the lookup editor, so the raw pasted text is shown
                // instead.
                if (!myImportJournalEntry.CurrencyTable.Rows.Contains(dr["CurrencyCode"]))
                    e.DisplayText = dr["CurrencyCode"].ToString();
            }
            
        }

        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DataRow dr = gv.GetDataRow(e.RowHandle);

            // Same rule as the master grid: account, project, department, tax type and sales agent
            // codes not found in their lookup tables show their raw value rather than a blank
            // cell.
            if (e.Column.FieldName == "AccNo")
            {
                if (!myImportJournalEntry.AccountTable.Rows.Contains(dr["AccNo"]))
                    e.DisplayText = dr["AccNo"].ToString();
            }

            if (e.Column.FieldName == "ProjNo")
            {
                if (!myImportJournalEntry.ProjectTable.Rows.Contains(dr["ProjNo"]))
                    e.DisplayText = dr["ProjNo"].ToString();
            }

            if (e.Column.FieldName == "DeptNo")
            {
                if (!myImportJournalEntry.DepartmentTable.Rows.Contains(dr["DeptNo"]))
                    e.DisplayText = dr["DeptNo"].ToString();
            }

            if (e.Column.FieldName == "TaxType")
            {
                if (!myImportJournalEntry.TaxTypeTable.Rows.Contains(dr["TaxType"]))
                    e.DisplayText = dr["TaxType"].ToString();
            }

            if (e.Column.FieldName == "SalesAgent")
            {
                if (!myImportJournalEntry.SalesAgentTable.Rows.Contains(dr["SalesAgent"]))
                    e.DisplayText = dr["SalesAgent"].ToString();
            }

        }

        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the duplicate action current; ProcessClipboard also copies it again before
            // each parse.
            myImportJournalEntry.DuplicateAction = cbDuplicateDocNoAction.Text;
        }

        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object cellValue = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]);
                Color c = Color.White;
                // The Status cell is green for the localized New code, yellow for Update, red for
                // Error and white otherwise. The text color is the opposite of the background so
                // the value stays readable.
                if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    c = Color.Green;
                }
                else
                {
                    if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    {
                        c = Color.Yellow;
                    }
                    else
                    {
                        if (cellValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                        {
                            c = Color.Red;
                        }
                    }
                }
                e.Appearance.BackColor = c;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }

        }

        /// <summary>
        /// Sums the header totals by status for the footer boxes. Only rows whose Status is exactly
        /// the localized New, Update or Error code are counted; any other value is left out of every total.
        /// </summary>
        private void SummaryTotal()
        {
            decimal NewTotalDR = 0;
            decimal UpdateTotalDR = 0;
            decimal ErrorTotalDR = 0;
            decimal NewTotalCR = 0;
            decimal UpdateTotalCR = 0;
            decimal ErrorTotalCR = 0;

            // SummaryTotal is called only after a grid source has been bound, because it reads the
            // master table through the grid's DataSource.
            DataTable dt = (DataTable)gctrReport.DataSource;

            // Single quotes in the localized status text are doubled so the DataTable.Select
            // filter stays a valid string literal.
            foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                NewTotalDR += CYDETOR.Data.Convert.ToDecimal(dr["TotalDR"]);
                NewTotalCR += CYDETOR.Data.Convert.ToDecimal(dr["TotalCR"]);
            }
            foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                UpdateTotalDR += CYDETOR.Data.Convert.ToDecimal(dr["TotalDR"]);
                UpdateTotalCR += CYDETOR.Data.Convert.ToDecimal(dr["TotalCR"]);
            }
            foreach (DataRow dr in dt.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                ErrorTotalDR += CYDETOR.Data.Convert.ToDecimal(dr["TotalDR"]);
                ErrorTotalCR += CYDETOR.Data.Convert.ToDecimal(dr["TotalCR"]);
            }
            // The first set of boxes holds debit totals and the "2" set holds credit totals, each
            // with two decimals in invariant culture, so 1234.5 shows as "1234.50".
            lblNew.Text = NewTotalDR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblUpdate.Text = UpdateTotalDR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblError.Text = ErrorTotalDR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblNew2.Text = NewTotalCR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblUpdate2.Text = UpdateTotalCR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            lblError2.Text = ErrorTotalCR.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);



        }

        private void UpdateAmount(string docKey)
        {
            // Recomputes the header totals from all detail rows of one document. With detail DR
            // 100 and 50 and CR 0 and 150, TotalDR and TotalCR both become 150.
            DataRow[] masterDr = myImportJournalEntry.ImportJournalEntryMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] detailDrs = myImportJournalEntry.ImportJournalEntryDetailTable.Select("DocKey = '" + docKey + "'");
            foreach (DataRow dr in masterDr)
            {
                decimal tDR = 0;
                decimal tCR = 0;
                foreach (DataRow detailDr in detailDrs)
                {
                    tDR = tDR + CYDETOR.Data.Convert.ToDecimal(detailDr["DR"]);
                    tCR = tCR + CYDETOR.Data.Convert.ToDecimal(detailDr["CR"]);
                }
                dr["TotalDR"] = tDR;
                dr["TotalCR"] = tCR;
            }
        }

       /// <summary>
       /// ThreadForm calls this back for the launched form. The window defaults to maximized. A
       /// SingleInstanceThreadForm attribute supplies the window state and the merge flag, and an
       /// IAppForm without the attribute always merges the main menu. Any other form, or any form
       /// when no main bar manager exists, gets a window menu and the main title appended.
       /// </summary>
       void InitForm(Form form)
       {
           FormWindowState formWindowState = FormWindowState.Maximized;

           if (myMainBarManager != null)
           {
               Type formType = form.GetType();
               object[] singleInstanceAttributes = formType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
               if (singleInstanceAttributes.Length > 0 || formType.GetInterface("IAppForm") != null)
               {
                   bool mergeMainMenu = true;

                   if (singleInstanceAttributes.Length > 0)
                   {
                       SingleInstanceThreadFormAttribute singleInstanceAttribute = (SingleInstanceThreadFormAttribute)singleInstanceAttributes[0];
                       formWindowState = singleInstanceAttribute.WindowState;
                       mergeMainMenu = singleInstanceAttribute.MergeMainMenu;
                   }

                   if (mergeMainMenu)
                   {
                       XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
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

       void LaunchAppForm(string className)
       {
           // The constructor signature types and the arguments passed match this form's own
           // constructor shape (DBSetting, string, BarManager), so the launched form receives the
           // same context.
           new CYDETOR.Application.ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) }, new object[] { myDBSetting, myMainFormText, myMainBarManager }, new CYDETOR.Application.ThreadForm.InitForm(InitForm)).Show();
       }

       private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
       {
           // This form closes first, then the journal entry import form from the ImportFromExcel
           // namespace opens on its own thread with the same settings.
           this.Close();
           LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.JournalEntry.FormImportJournalEntry).AssemblyQualifiedName);
       }
   }
}
