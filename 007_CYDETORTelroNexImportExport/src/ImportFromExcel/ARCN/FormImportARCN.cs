/*
 * Imports accounts-receivable credit notes from tab-delimited clipboard text into three linked
 * grids (master, detail and knock-off), lets the user correct them, and saves them. The
 * constructor loads user and registry settings, fills the lookup editors, and adds user-defined
 * detail columns. The copy button passes the chosen options to the shared myImportARCN object,
 * parses the text, and binds its master table to the grid. Every edit in any grid re-runs
 * knock-off validation and then detail validation for the focused master row's DocKey, then
 * refreshes the totals. OK commits pending edits and calls SaveDataSet; the toolbar button swaps
 * this form for the ImportFromExcel2 variant.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Windows.Forms;

using CYDETOR.Data;

using CYDETOR.XtraUtils;

using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ImportExport;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARCN
{
    [SingleInstanceThreadForm]
    public partial class FormImportARCN : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database context passed to every lookup builder, the import object, the registry and the
        /// layout and UDF utilities.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Owns the master, detail and knock-off tables, the lookup tables and the validation
        /// rules; every grid handler reads and writes through it.
        /// </summary>
        private ImportARCN myImportARCN;
        private DebtorLookupEditBuilder myDebtorLookupEditBuilder;        
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        /// <summary>
        /// Fills the journal-entry-only type list; gvMaster_CustomRowCellEdit uses it for rows
        /// whose IsJournal is "T".
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeLookupEditBuilder;
        /// <summary>
        /// Fills the journal types restricted to ARCN, used for rows whose IsJournal is not "T".
        /// </summary>
        private JournalTypeLookupEditBuilder myJournalTypeARCNLookupEditBuilder;

        private ProjectLookupEditBuilder myProjNoLookupEditBuilder;
        private DepartmentLookupEditBuilder myDeptNoLookupEditBuilder;

        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;

        private NormalAccountLookupEditBuilder myNormalAccountLookupEditBuilder;        
        private CNTypeLookupEditBuilder myCNTypeLookupEditBuilder;

        /// <summary>
        /// Kept only to pass on to the form opened by LaunchAppForm and to the title suffix in
        /// InitForm.
        /// </summary>
        private string myMainFormText;
        private DevExpress.XtraBars.BarManager myMainBarManager;
        /// <summary>
        /// Font choices for cbRichTextFont; the saved RichTextFont setting is an index into this
        /// order, so reordering changes which font a saved index selects.
        /// </summary>
        private string[] myFont = new string[] {"Arial", "Times New Roman", "Tahoma", "Verdana" };

        public FormImportARCN(DBSetting aDBSetting, string mainFormText, DevExpress.XtraBars.BarManager mainBarManager)
        {
            // The designer controls must exist before anything below touches them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            myImportARCN = ImportARCN.Create(myDBSetting);

            // Each view gets its own persisted layout, keyed by this form's name.
            new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
            new CustomizeGridLayout(myDBSetting, this.Name, gvKnockOff);

            foreach (string x in myFont)
            {
                // The fonts are added one at a time, so item index N is myFont[N].
                cbRichTextFont.Properties.Items.AddRange((new Object[] { x }));
            }
            cbRichTextFont.SelectedIndex = 0;

            // The saved user setting restores the font index and point size; the designer limits
            // the spin edit to 6..100.
            ImportARCNSetting x1 = (ImportARCNSetting)PersistenceUtil.LoadUserSetting("ImportARCN.setting");
            if (x1 != null)
            {
                cbRichTextFont.SelectedIndex = x1.RichTextFont;
                spinedtRichTextSize.Value = x1.RichTextSize;
            }
            else
            {
                // Without a saved setting, the defaults are index 0 (Arial) at size 8.
                cbRichTextFont.SelectedIndex = 0;
                spinedtRichTextSize.Value = 8;
            }

            var aDBReg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            var aUseTaxType = aDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            // The bypass option is shown only when the UseTaxType registry flag is set; its
            // initial state comes from the import object.
            chkedtAllowByPassTaxTransSeverity.Visible = aUseTaxType;
            chkedtAllowByPassTaxTransSeverity.Checked = myImportARCN.AllowByPassTaxTransSeverity;

            var aBaseGenSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            // An empty registry value falls back to the local currency code.
            var aTaxBaseCurrencyCode = aDBReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (aTaxBaseCurrencyCode.Length == 0)
                aTaxBaseCurrencyCode = aBaseGenSetting.LocalCurrencyCode;

            // The TaxDate column stays visible only when the tax base currency is exactly "MYR".
            if (aTaxBaseCurrencyCode != "MYR")
            {
                colTaxDate.Visible = false;
            }

            UDFUtil aUDFUtil = new UDFUtil(myDBSetting);
            // Master UDF columns are set up by the utility; detail UDF columns are built by hand
            // below.
            aUDFUtil.SetupGrid(gvMaster, "ARCN");
            foreach (UDFColumn c in aUDFUtil.GetUDF("ARCNDTL"))
            {
                // Drops the first four characters of the UDF field name and prefixes "UDF_", so
                // "UDF_Colour" maps to "UDF_Colour"; the field name needs at least four
                // characters.
                string aUDFName = "UDF_" + c.FieldName.Substring(4, c.FieldName.Length - 4);
                DevExpress.XtraGrid.Columns.GridColumn aColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                aColumn.Caption = c.Caption;
                aColumn.Name = "col" + aUDFName;
                aColumn.FieldName = aUDFName;
                // A high index places the UDF columns after the designer's detail columns.
                aColumn.VisibleIndex = 70;

                // Skips any field name the detail view already has, so a UDF never produces a
                // second column for the same field.
                if (gvDetail.Columns.ColumnByFieldName(aColumn.FieldName) == null)
                    gvDetail.Columns.Add(aColumn);
            }

            // Lookups are filled first; the field formats are applied last, after the UDF columns
            // are added.
            InitLookupEdit();
            InitializeFormControl();
        }

        /// <summary>
        /// Binds each designer repository item to a builder that fills its list from the database.
        /// </summary>
        private void InitLookupEdit()
        {
            myDebtorLookupEditBuilder = new DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtorCode, myDBSetting);

            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrencyCode, myDBSetting);

            // The ARCN filter and the JournalEntryOnly filter below give the two journal-type
            // editors different lists for the same column.
            myJournalTypeARCNLookupEditBuilder = new JournalTypeLookupEditBuilder(CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.JournalEntryType.ARCN);
            myJournalTypeARCNLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalTypeARCN, myDBSetting);

            myJournalTypeLookupEditBuilder = new JournalTypeLookupEditBuilder(CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.JournalEntryType.JournalEntryOnly);
            myJournalTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditJournalType, myDBSetting);

            myProjNoLookupEditBuilder = new ProjectLookupEditBuilder();
            myProjNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);

            myDeptNoLookupEditBuilder = new DepartmentLookupEditBuilder();
            myDeptNoLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);            

            // Tax types are limited to supply types, since these documents are receivables.
            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TelroNex.Tax.TaxSupplyPurchase.Supply);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

            myNormalAccountLookupEditBuilder = new NormalAccountLookupEditBuilder();
            myNormalAccountLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditAccNo, myDBSetting);            

            myCNTypeLookupEditBuilder = new CNTypeLookupEditBuilder();
            myCNTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCNType, myDBSetting);
        }

        /// <summary>
        /// Maps field names to the program's number and date formats (Date, CurrencyRate,
        /// Currency), then applies them to this form's controls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil aFormControlUtil = new FormControlUtil(myDBSetting, false);
            aFormControlUtil.AddField("DocDate", "Date");
            aFormControlUtil.AddField("TaxDate", "Date");
            aFormControlUtil.AddField("CurrencyRate", "CurrencyRate");
            aFormControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            aFormControlUtil.AddField("ToAccountRate", "CurrencyRate");
            aFormControlUtil.AddField("Amount", "Currency");
            aFormControlUtil.AddField("KnockOffAmt", "Currency");
            aFormControlUtil.AddField("TotalAmount", "Currency");
            aFormControlUtil.AddField("TaxableAmt", "Currency");
            aFormControlUtil.AddField("TaxAdjustment", "Currency");
            aFormControlUtil.InitControls(this);
        }

        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored in finally even if ProcessClipboard throws an
            // exception other than the clipboard error it catches.
            Cursor aCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                Cursor.Current = aCursor;
            }
        }

        /// <summary>
        /// Reads the clipboard through the encoding control, imports it, and rebinds the grid and
        /// memos; errors are reported by message box rather than thrown.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string aClipboardText = ucClipboardDataEncoding.GetClipboardText();
                if (aClipboardText.Length > 0)
                {
                    // The options are copied to the import object before parsing, because
                    // ImportFromTabDelimitedText runs with whatever values it holds at that
                    // moment.
                    myImportARCN.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportARCN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
                    // EditValue holds the font name string, not its index.
                    myImportARCN.RichTextFont = cbRichTextFont.EditValue.ToString();
                    myImportARCN.RichTextSize = (int)spinedtRichTextSize.Value;

                    // A false result is reported as an invalid document number, and the grid keeps
                    // its previous data.
                    if (myImportARCN.ImportFromTabDelimitedText(aClipboardText))
                    {
                        // Commits any in-progress edit on the current view before the data source
                        // is replaced.
                        this.gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportARCN.ImportARCNMasterTable;
                        gctrReport.ForceInitialize();
                        // These level nodes attach gvDetail and gvKnockOff by relation name to the
                        // rebound master table.
                        gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
                        gctrReport.LevelTree.Nodes.Add("MasterKnockOffRelation", gvKnockOff);

                        // add error report content to the memo status desc            
                        memoedtStatusDesc.DataBindings.Clear();
                        // Bound to the master table, so the status memo follows the focused master
                        // row.
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportARCN.ImportARCNMasterTable, "StatusDesc");
                        // The criteria tab shows the import object's Error content as read-only
                        // text.
                        memoEditCriteria.EditValue = myImportARCN.Error;

                        // Needs gctrReport.DataSource set just above; SummaryTotal casts it to a
                        // DataTable.
                        SummaryTotal();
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

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor aCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Pushes any cell still being edited in each view into its table before saving.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvMaster);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvDetail);
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvKnockOff);

                // The bypass choice is read at save time, so toggling it after import still takes
                // effect.
                myImportARCN.AllowByPassTaxTransSeverity = chkedtAllowByPassTaxTransSeverity.Checked;
                if (myImportARCN.SaveDataSet())
                {
                    // Keeps the form open after a successful save so the user can review the row
                    // statuses.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                    // The save can change row statuses, so the New, Update and Error totals are
                    // recomputed.
                    SummaryTotal();
                }
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is shown here; other exceptions pass through the
                // finally and propagate.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = aCursor;
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Revalidates the focused master row rather than e.RowHandle; the knock-off rows are
        /// processed first because their concatenated result is passed to every detail update.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportARCN != null)
            {
                DataRow aMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aMasterRow == null)
                    return;

                // validate knockofftable info
                // note: one can go thru multiple rows in knockoff table based on one detail 'docno'
                string aUpdatedColumnsDataSet = "";
                // The filter is built by quoting DocKey; one master row can match many knock-off
                // rows.
                foreach (DataRow aKnockOffRow in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    aUpdatedColumnsDataSet += myImportARCN.UpdateDataSetOnKnockOff(aKnockOffRow);
                }

                foreach (DataRow aDetailRow in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    // The false argument is passed to every call from these grid handlers.
                    myImportARCN.UpdateDataSet(aMasterRow, aDetailRow, aUpdatedColumnsDataSet, false);
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// Detail views are per-row copies in a master-detail grid, so the view that raised the
        /// event comes from sender rather than the gvDetail template.
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView aGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (aGridView == null)
                return;

            if (myImportARCN != null)
            {
                // Revalidation still works on the whole document of the focused master row, not
                // only the edited detail row.
                DataRow aMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aMasterRow == null)
                    return;

                string aUpdatedColumnsDataSet = "";
                foreach (DataRow aKnockOffRow in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    aUpdatedColumnsDataSet += myImportARCN.UpdateDataSetOnKnockOff(aKnockOffRow);
                }

                foreach (DataRow aDetailRow in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    myImportARCN.UpdateDataSet(aMasterRow, aDetailRow, aUpdatedColumnsDataSet, false);
                }

                // Only Amount edits change the document total; it is recomputed before
                // SummaryTotal reads TotalAmount.
                if (e.Column.FieldName == "Amount")
                {
                    // e.RowHandle belongs to the sender view, so the row is fetched from
                    // aGridView.
                    DataRow aDetailRow = aGridView.GetDataRow(e.RowHandle);
                    UpdateAmount(aDetailRow["DocKey"].ToString());
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// Same knock-off-then-detail revalidation as the master and detail handlers, triggered by
        /// a knock-off edit.
        /// </summary>
        private void gvKnockOff_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView aGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (aGridView == null)
                return;

            if (myImportARCN != null)
            {
                DataRow aMasterRow = gvMaster.GetDataRow(gvMaster.FocusedRowHandle);
                if (aMasterRow == null)
                    return;

                // validate knockofftable info
                // note: one can go thru multiple rows in knockoff table based on one detail 'docno'
                string aUpdatedColumnsDataSet = "";
                foreach (DataRow aKnockOffRow in myImportARCN.ImportARPaymentKnockOffTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    aUpdatedColumnsDataSet += myImportARCN.UpdateDataSetOnKnockOff(aKnockOffRow);
                }

                foreach (DataRow aDetailRow in myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + aMasterRow["DocKey"].ToString() + "'"))
                {
                    myImportARCN.UpdateDataSet(aMasterRow, aDetailRow, aUpdatedColumnsDataSet, false);
                }
                SummaryTotal();
            }
        }

        /// <summary>
        /// A lookup editor shows nothing for a code that is missing from its list, so an unknown
        /// code is drawn as its raw text to keep bad input visible. Rows.Contains relies on each
        /// lookup table having a primary key.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow aMasterRow = gvMaster.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "DebtorCode")
            {
                if (!myImportARCN.DebtorTable.Rows.Contains(aMasterRow["DebtorCode"]))
                    e.DisplayText = aMasterRow["DebtorCode"].ToString();
            }
            // Checks against the same journal-type list that gvMaster_CustomRowCellEdit gives this
            // row.
            if (e.Column.FieldName == "JournalType")
            {
                DataRow aRow = gvMaster.GetDataRow(e.RowHandle);
                if (aRow == null)
                    return;
                
                // "T" is the checked value of the IsJournal check editor.
                if (aRow["IsJournal"].ToString() == "T")
                {
                    if (!myImportARCN.JournalTypeJournalEntryTable.Rows.Contains(aMasterRow["JournalType"]))
                        e.DisplayText = aMasterRow["JournalType"].ToString();
                }
                else
                {
                    if (!myImportARCN.JournalTypeARCNTable.Rows.Contains(aMasterRow["JournalType"]))
                        e.DisplayText = aMasterRow["JournalType"].ToString();
                }                
            }
            if (e.Column.FieldName == "CNType")
            {
                if (!myImportARCN.CNTypeTable.Rows.Contains(aMasterRow["CNType"]))
                    e.DisplayText = aMasterRow["CNType"].ToString();
            }
        }

        /// <summary>
        /// Same raw-text fallback for the detail lookups; aGridView is the detail view that is
        /// drawing the cell.
        /// </summary>
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView aGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DataRow aDetailRow = aGridView.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "AccNo")
            {
                if (!myImportARCN.AccountTable.Rows.Contains(aDetailRow["AccNo"]))
                    e.DisplayText = aDetailRow["AccNo"].ToString();
            }
            if (e.Column.FieldName == "ProjNo")
            {
                if (!myImportARCN.ProjectTable.Rows.Contains(aDetailRow["ProjNo"]))
                    e.DisplayText = aDetailRow["ProjNo"].ToString();
            }
            if (e.Column.FieldName == "DeptNo")
            {
                if (!myImportARCN.DepartmentTable.Rows.Contains(aDetailRow["DeptNo"]))
                    e.DisplayText = aDetailRow["DeptNo"].ToString();
            }
            if (e.Column.FieldName == "TaxType")
            {
                if (!myImportARCN.TaxTypeTable.Rows.Contains(aDetailRow["TaxType"]))
                    e.DisplayText = aDetailRow["TaxType"].ToString();
            }
        }

        /// <summary>
        /// Keeps the import object's action current between imports; ProcessClipboard sets it again
        /// before each parse.
        /// </summary>
        private void cbDuplicateDocNoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            myImportARCN.DuplicateDocNoAction = cbDuplicateDocNoAction.Text;
        }

        /// <summary>
        /// Colours the Status cell by comparing it with the localized codes: New is green, Update
        /// yellow, Error red, and any other value white.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView aGridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                object aValue = aGridView.GetRowCellValue(e.RowHandle, aGridView.Columns["Status"]);

                System.Drawing.Color aBackColor = System.Drawing.Color.White;
                if (aValue.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    aBackColor = System.Drawing.Color.Green;
                }
                else if (aValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    aBackColor = System.Drawing.Color.Yellow;
                }
                else if (aValue.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    aBackColor = System.Drawing.Color.Red;
                }

                e.Appearance.BackColor = aBackColor;
                // The fore colour is derived from the background so the text stays readable on
                // each colour.
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Chooses the JournalType editor per row, so rows with IsJournal "T" pick from
        /// journal-entry types and the rest from ARCN types.
        /// </summary>
        private void gvMaster_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "JournalType")
            {
                DataRow aRow = gvMaster.GetDataRow(e.RowHandle);
                if (aRow == null)
                    return;

                if (aRow["IsJournal"].ToString() == "T")
                {
                    e.RepositoryItem = repositoryItemLookUpEditJournalType;
                }
                else
                {
                    e.RepositoryItem = repositoryItemLookUpEditJournalTypeARCN;
                }
            }
        }

        /// <summary>
        /// Sums TotalAmount of the bound master rows for each status. Two New rows of 100.5 and 20
        /// show "120.50" in lblNew, and rows with any other status are not counted.
        /// </summary>
        private void SummaryTotal()
        {
            decimal aAmountTotalNew = 0;
            decimal aAmountTotalUpdate = 0;
            decimal aAmountTotalError = 0;
            // The DataSource must already be a DataTable, which ProcessClipboard sets.
            DataTable aDataTable = (DataTable)gctrReport.DataSource;
            // Single quotes in the localized code are doubled so the Select filter stays a valid
            // string literal.
            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'"))
            {
                aAmountTotalNew += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'"))
            {
                aAmountTotalUpdate += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            foreach (DataRow row in aDataTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'"))
            {
                aAmountTotalError += CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
            }
            // Invariant culture with "0.00" always shows two decimals with a '.' separator,
            // whatever the user's locale.
            lblNew.Text = aAmountTotalNew.ToString("0.00", CultureInfo.InvariantCulture);
            lblUpdate.Text = aAmountTotalUpdate.ToString("0.00", CultureInfo.InvariantCulture);
            lblError.Text = aAmountTotalError.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets TotalAmount on each master row with docKey to the sum of its detail Amounts, so
        /// details of 30 and 12.25 give 42.25; with no detail rows the total becomes 0.
        /// </summary>
        private void UpdateAmount(string docKey)
        {
            // DocKey is not escaped, so the filter assumes the key contains no single quote.
            DataRow[] aMasterRow = myImportARCN.ImportARCNMasterTable.Select("DocKey = '" + docKey + "'");
            DataRow[] aDetailRows = myImportARCN.ImportARCNDetailTable.Select("DocKey = '" + docKey + "'");

            foreach (DataRow aRow in aMasterRow)
            {
                decimal aDetailAmount = 0;
                foreach (DataRow detailRow in aDetailRows)
                {
                    aDetailAmount += CYDETOR.Data.Convert.ToDecimal(detailRow["Amount"]);
                }
                aRow["TotalAmount"] = aDetailAmount;
            }
        }

        /// <summary>
        /// Callback that prepares a newly launched form. Windows open maximized by default; when a
        /// main bar manager exists and the form carries SingleInstanceThreadForm or implements
        /// IAppForm, the attribute's window state and menu-merge choice apply.
        /// </summary>
        private void InitForm(System.Windows.Forms.Form form)
        {
            System.Windows.Forms.FormWindowState aWindowState = System.Windows.Forms.FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type aType = form.GetType();
                object[] aAttributeArray = aType.GetCustomAttributes(typeof(CYDETOR.Application.SingleInstanceThreadFormAttribute), false);
                if (aAttributeArray.Length > 0 || aType.GetInterface("IAppForm") != null)
                {
                    bool aMergeMainMenu = true;
                    if (aAttributeArray.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute aAttribute = (SingleInstanceThreadFormAttribute)aAttributeArray[0];
                        aWindowState = aAttribute.WindowState;
                        aMergeMainMenu = aAttribute.MergeMainMenu;
                    }
                    // Merging into the main menu replaces adding a window menu and a title suffix.
                    if (aMergeMainMenu)
                        XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                }
                else
                {
                    // Forms that are not app forms, and every form when there is no main bar
                    // manager, get a window menu and the main form's title appended.
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }

            form.WindowState = aWindowState;
        }

        private void LaunchAppForm(string className)
        {
            // Passed to ThreadForm so the new form gets the same window and menu setup.
            ThreadForm.InitForm aInitForm = InitForm;

            // The type array must follow the constructor's parameter order: DBSetting, string,
            // BarManager. The BarManager type is named directly, so myMainBarManager may be null.
            ThreadForm aThreadForm = new ThreadForm(
                            className,
                            new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(DevExpress.XtraBars.BarManager) },
                            new object[] { myDBSetting, myMainFormText, myMainBarManager },
                            aInitForm);
            // Shows the form built from the class name with the given constructor arguments.
            aThreadForm.Show();
        }

        /// <summary>
        /// Closes this form and opens the FormImportARCN class of the ImportFromExcel2 namespace
        /// with the same database, title and bar manager.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN.FormImportARCN).AssemblyQualifiedName);
        }
    }
}
