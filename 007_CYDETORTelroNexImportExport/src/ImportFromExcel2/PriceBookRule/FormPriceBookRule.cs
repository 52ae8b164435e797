/*
 * Imports price book rules pasted from the clipboard as tab-delimited text, shows the parsed rows
 * in an editable grid with lookup editors and a colour-coded status column, and saves them to the
 * database. The constructor creates one ImportPriceBookRule and builds the grid's lookup lists,
 * field formats and saved layout. Every later handler works through that one import object. The
 * Copy button parses the clipboard into the import object's table and binds it to the grid and the
 * status memo. Cell edits are passed back row by row, and OK saves the whole set, with both Copy
 * and OK refreshing the new/update/error counters. A menu item closes this form and opens a
 * different price book rule form on a ThreadForm, with InitForm setting up its menu, title and
 * window state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.ImportExport;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBookRule
{
    /// <summary>
    /// InitForm below checks launched forms for this attribute and reads its WindowState and
    /// MergeMainMenu.
    /// </summary>
    [SingleInstanceThreadForm]
	public class FormPriceBookRule : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Database setting handed to the import object, every lookup builder, FormControlUtil, the
        /// layout saver and the activity log.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor and reused for every paste and save; it owns the parsed
        /// table, the lookup tables used by CustomDrawCell and the status counts shown in the
        /// labels.
        /// </summary>
        private ImportPriceBookRule myImportPriceBookRule;
        /// <summary>
        /// Each builder field is assigned twice in InitLookupEdit, once per From/To editor, so
        /// after construction it refers to the builder used for the To editor.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder myItemLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemTypeLookupEditBuilder myItemTypeLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemGroupLookupEditBuilder myItemGroupLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LocationLookupEditBuilder myLocationLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder myProjectLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder myDepartmentLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PriceCategoryLookupEditBuilder myPriceCategoryLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorTypeLookupEditBuilder myDebtorTypeLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder myAreaLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorLookupEditBuilder myDebtorLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        /// <summary>
        /// Passed on to forms started by LaunchAppForm and appended to their title when the main
        /// menu is not merged.
        /// </summary>
        private String myMainFormText = "";
        /// <summary>
        /// When this is null, InitForm always takes the branch that adds a window menu and appends
        /// the main text to the title.
        /// </summary>
        private BarManager myMainBarManager;
        
        /// <summary>
        /// InitializeComponent has to run first, because the lookup editors, gvMaster and
        /// panelHeader1 used in the following steps are created there.
        /// </summary>
        public FormPriceBookRule(DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
		{
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            myDBSetting = aDBSetting;
            myMainFormText = mainFormText;
            myMainBarManager = mainBarManager;

            // gvMaster_CellValueChanged tests this field for null, so an edit event raised before
            // this assignment is ignored rather than throwing.
            myImportPriceBookRule = ImportPriceBookRule.Create(myDBSetting);

            // The layout is keyed by the form's Name, which InitializeComponent set to
            // "FormPriceBookRule", together with the gvMaster view.
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);

            InitLookupEdit();
            InitializeFormControl();
            
            // Uses the same topic as panelHeader1.HelpTopicId in the designer code; change both
            // together.
            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Import_Multi_Dimensional_Price.htm");

            // Records that the import screen was opened, using a localized message formatted with
            // the current login user ID.
            Activity.Log(myDBSetting, "",0,0, Localizer.GetString(ImportExportStringId.OpenedImportPriceBookRule, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),"");
		}

        /// <summary>
        /// Fills the list of every lookup repository item that the grid columns use as ColumnEdit.
        /// Each From and To editor gets its own freshly created builder. Currency and display term
        /// have only one editor each, so they are built once.
        /// </summary>
        private void InitLookupEdit()
        {
            // Item, item type and item group builders come from a static Create method; the
            // remaining builders are created with new.
            myItemLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromItemCode, myDBSetting);
            myItemLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToItemCode, myDBSetting);

            myItemTypeLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemTypeLookupEditBuilder.Create();
            myItemTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromItemType, myDBSetting);
            myItemTypeLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemTypeLookupEditBuilder.Create();
            myItemTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToItemType, myDBSetting);

            myItemGroupLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemGroupLookupEditBuilder.Create();
            myItemGroupLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromItemGroup, myDBSetting);
            myItemGroupLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemGroupLookupEditBuilder.Create();
            myItemGroupLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToItemGroup, myDBSetting);

            myLocationLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LocationLookupEditBuilder();
            myLocationLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromLocation, myDBSetting);
            myLocationLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LocationLookupEditBuilder();
            myLocationLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToLocation, myDBSetting);

            myProjectLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder();
            myProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromProjNo, myDBSetting);
            myProjectLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder();
            myProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToProjNo, myDBSetting);

            myDepartmentLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder();
            myDepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromDeptNo, myDBSetting);
            myDepartmentLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder();
            myDepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToDeptNo, myDBSetting);

            mySalesAgentLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromSalesAgent, myDBSetting);
            mySalesAgentLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToSalesAgent, myDBSetting);

            myPriceCategoryLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PriceCategoryLookupEditBuilder();
            myPriceCategoryLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromPriceCategory, myDBSetting);
            myPriceCategoryLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PriceCategoryLookupEditBuilder();
            myPriceCategoryLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToPriceCategory, myDBSetting);

            myDebtorTypeLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorTypeLookupEditBuilder();
            myDebtorTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromDebtorType, myDBSetting);
            myDebtorTypeLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorTypeLookupEditBuilder();
            myDebtorTypeLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToDebtorType, myDBSetting);

            myAreaLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromAreaCode, myDBSetting);
            myAreaLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToAreaCode, myDBSetting);

            myDebtorLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditFromDebtorCode, myDBSetting);
            myDebtorLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorLookupEditBuilder();
            myDebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditToDebtorCode, myDBSetting);
            
            myCurrencyLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCurrency, myDBSetting);

            myDisplayTermLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDisplayTerm, myDBSetting);
        }

        /// <summary>
        /// Pairs four grid field names with the format category names "Price", "Quantity" and
        /// "Date" (FromDate and ToDate share "Date"), then applies them to this form's controls
        /// with InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("UnitPrice", "Price");
            util.AddField("GEQty", "Quantity");
            util.AddField("FromDate", "Date");
            util.AddField("ToDate", "Date");
            util.InitControls(this);
        }

        /// <summary>
        /// Shows a wait cursor while the clipboard is parsed. The finally block runs even if
        /// ProcessClipboard throws something other than the ExternalException it catches, so the
        /// cursor is always restored and the counters always refreshed.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                ProcessClipboard();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = savedCursor;

                //Expand All Details
                for (int i = 0; i < gvMaster.RowCount; i++)
                {
                    gvMaster.ExpandMasterRow(i);
                }

                // Each label shows a localized prefix followed by the count from the import
                // object. After a failed or empty paste, the counts reflect whatever the table
                // held before.
                lblNew.Text = Localizer.GetString(ImportExportStringId.Code_NewRecord) + myImportPriceBookRule.CalculateNewStatus().ToString();
                lblUpdate.Text = Localizer.GetString(ImportExportStringId.Code_UpdateRecord) + myImportPriceBookRule.CalculateUpdateStatus().ToString();
                lblError.Text = Localizer.GetString(ImportExportStringId.Code_ErrorRecord) + myImportPriceBookRule.CalculateErrorStatus().ToString();
            }
        }

        /// <summary>
        /// Reads the text through the encoding user control, passes the user's options to the
        /// import object, parses the text, and rebinds the UI only when parsing succeeds.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                String theText = ucClipboardDataEncoding.GetClipboardText();
                  
                // An empty clipboard skips parsing and shows an error, so the grid keeps its
                // previous content.
                if (theText.Length > 0)
                {
                    // Both options must be set before ImportFromTabDelimitedText runs so the
                    // parser sees them. The date option is the index into the six entries added to
                    // cbDateTime in the designer code.
                    myImportPriceBookRule.DateTimeOption = cbDateTime.SelectedIndex;
                    myImportPriceBookRule.UseProvidedRuleNoToSetRuleNo = chkEdtUseRuleNoProvided.Checked;
                    
                    if (myImportPriceBookRule.ImportFromTabDelimitedText(theText))
                    {
                        // Commits any pending edit in the current view before the data source is
                        // replaced.
                        gctrReport.MainView.UpdateCurrentRow();
                        gctrReport.DataSource = myImportPriceBookRule.ImportPriceBookRuleTable;
                        gctrReport.ForceInitialize();
                        // The old binding is cleared first because WinForms throws when a second
                        // binding is added for the same EditValue property on every paste after
                        // the first.
                        memoedtStatusDesc.DataBindings.Clear();
                        // The memo is bound to the same table as the grid, so it shares that
                        // table's binding position and shows StatusDesc for the focused row.
                        memoedtStatusDesc.DataBindings.Add("EditValue", myImportPriceBookRule.ImportPriceBookRuleTable, "StatusDesc");
                    }
                    else
                    {
                        // When parsing reports failure, the invalid document number message is
                        // shown and the grid keeps its previous data source.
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

        /// <summary>
        /// Commits pending grid edits, saves through the import object, logs the import and then
        /// refreshes the counters.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // Without this, a value still being edited in a grid cell would not reach the
                // table before SaveDataSet runs.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvMaster);

                if (myImportPriceBookRule.SaveDataSet())
                {
                    // Resetting DialogResult to None keeps the form open after a successful save,
                    // so the refreshed counters stay visible.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }

                // This line runs whenever SaveDataSet returns, whether it returned true or false;
                // it is skipped only when an exception is thrown.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ImportExportStringId.ImportedPriceBookRule, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is reported here. Other exceptions propagate after the
                // finally block has restored the cursor and refreshed the labels.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = savedCursor;

                lblNew.Text = Localizer.GetString(ImportExportStringId.Code_NewRecord) + myImportPriceBookRule.CalculateNewStatus().ToString();
                lblUpdate.Text = Localizer.GetString(ImportExportStringId.Code_UpdateRecord) + myImportPriceBookRule.CalculateUpdateStatus().ToString();
                lblError.Text = Localizer.GetString(ImportExportStringId.Code_ErrorRecord) + myImportPriceBookRule.CalculateErrorStatus().ToString();
            }
        }

        /// <summary>
        /// sbtnCancel is also the form's CancelButton with DialogResult.Cancel, so pressing Esc
        /// runs this handler too.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Colours only the Status column. The status text is compared with the localized New,
        /// Update and Error strings, giving green, yellow or red, and any other value leaves white.
        /// For example, a status equal to the localized Update string gives a yellow background,
        /// with the text colour set by GetOppositeColor. These colours match the ForeColor of
        /// lblNew, lblUpdate and lblError.
        /// </summary>
        private void gvMaster_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                // Uses the sender rather than gvMaster, so the handler reads values from whichever
                // GridView raised the event.
                DevExpress.XtraGrid.Views.Grid.GridView detailView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                Object status = detailView.GetRowCellValue(e.RowHandle, detailView.Columns["Status"]);
                Color cellColor = Color.White;

                if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                {
                    cellColor = Color.Green;
                }
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                {
                    cellColor = Color.Yellow;
                }
                else if (status.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                {
                    cellColor = Color.Red;
                }
                e.Appearance.BackColor = cellColor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        /// <summary>
        /// Sends each edited data row back to the import object. Handles that have no DataRow, such
        /// as non-data rows, return without doing anything.
        /// </summary>
        private void gvMaster_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportPriceBookRule != null)
            {
                DataRow theCurrentRow = gvMaster.GetDataRow(e.RowHandle);
                if (theCurrentRow == null)
                    return;
                myImportPriceBookRule.UpdateDataSet(theCurrentRow);
            }
        }

        /// <summary>
        /// For the four debtor and item code columns, when the row's value is not found in the
        /// matching lookup table, the cell shows the raw stored value as text. This keeps an
        /// imported code that has no match visible instead of leaving it to the lookup editor.
        /// </summary>
        private void gvMaster_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow theCurrentRow;
            theCurrentRow = gvMaster.GetDataRow(e.RowHandle);
            // The grid field name is passed as the column to search, so DebtorCodeTable and
            // ItemTable are searched with "FromDebtorCode", "ToDebtorCode", "FromItemCode" and
            // "ToItemCode" as written here.
            if (e.Column.FieldName == "FromDebtorCode" && !myImportPriceBookRule.IsContainInTable(myImportPriceBookRule.DebtorCodeTable, "FromDebtorCode", theCurrentRow["FromDebtorCode"]))
            {
                e.DisplayText = theCurrentRow["FromDebtorCode"].ToString();
            }

            if (e.Column.FieldName == "ToDebtorCode" && !myImportPriceBookRule.IsContainInTable(myImportPriceBookRule.DebtorCodeTable, "ToDebtorCode", theCurrentRow["ToDebtorCode"]))
            {
                e.DisplayText = theCurrentRow["ToDebtorCode"].ToString();
            }

            if (e.Column.FieldName == "FromItemCode" && !myImportPriceBookRule.IsContainInTable(myImportPriceBookRule.ItemTable, "FromItemCode", theCurrentRow["FromItemCode"]))
            {
                e.DisplayText = theCurrentRow["FromItemCode"].ToString();
            }

            if (e.Column.FieldName == "ToItemCode" && !myImportPriceBookRule.IsContainInTable(myImportPriceBookRule.ItemTable, "ToItemCode", theCurrentRow["ToItemCode"]))
            {
                e.DisplayText = theCurrentRow["ToItemCode"].ToString();
            }
         }

        /// <summary>
        /// ThreadForm calls this for the form it launches. The window state defaults to Maximized.
        /// With a main bar manager, a form that carries the attribute or implements IAppForm takes
        /// WindowState and MergeMainMenu from the attribute and merges its menu into the main one;
        /// an IAppForm-only form stays Maximized and always merges. Any other case adds a window
        /// menu and appends " - " plus the main text to the title, so a title "A" with main text
        /// "B" becomes "A - B".
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState savedWindowState = FormWindowState.Maximized;
            if (myMainBarManager != null)
            {
                Type theFormType = form.GetType();
                object[] attrs = theFormType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);

                // The interface is looked up by the name "IAppForm", so a form with the attribute
                // takes this branch even if it does not implement the interface.
                if (attrs.Length > 0 || theFormType.GetInterface("IAppForm") != null)//New Single Instance attribute interface
                {
                    bool mergeMainMenu = true;
                    if (attrs.Length > 0)
                    {
                        SingleInstanceThreadFormAttribute theSingleInstanceAttr = (SingleInstanceThreadFormAttribute)attrs[0];
                        savedWindowState = theSingleInstanceAttr.WindowState;
                        mergeMainMenu = theSingleInstanceAttr.MergeMainMenu;
                    }
                    if (mergeMainMenu)
                    {
                        XtraUtils.XtraBarUtil.MergeMainMenu(form, myMainBarManager, myMainFormText);
                    }
                }
                else//Old
                {
                    XtraUtils.XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + myMainFormText;
                }             
            }
            else
            {
                XtraUtils.XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + myMainFormText;
            }
            // Applied last in every branch, using either the attribute's value or the Maximized
            // default.
            form.WindowState = savedWindowState;
        }

        /// <summary>
        /// Starts the named class on a ThreadForm. The constructor parameter types (setting,
        /// string, BarManager) and the arguments mirror this form's own constructor signature, and
        /// InitForm is supplied as the setup callback.
        /// </summary>
        private void LaunchAppForm(String className)
        {
            ThreadForm theThreadForm = new ThreadForm(className, new Type[] { myDBSetting.GetType(), myMainFormText.GetType(), typeof(BarManager) }, new Object[] { myDBSetting, myMainFormText, myMainBarManager }, new ThreadForm.InitForm(InitForm));
            theThreadForm.Show();
        }

        /// <summary>
        /// Closes this form and then, in the same handler, opens the FormPriceBookRule from the
        /// ImportFromExcel namespace, which is different from this ImportFromExcel2 form.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBookRule.FormPriceBookRule).AssemblyQualifiedName);
        }

        /// <summary>
        /// Disposes the designer container, which owns barManager1, before base disposal.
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
        /// Each column's FieldName must match a column name in ImportPriceBookRuleTable and the
        /// strings tested in the handlers ("Status", "FromDebtorCode", "ToDebtorCode",
        /// "FromItemCode", "ToItemCode"). Captions, sizes and combo entries are loaded from the
        /// form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPriceBookRule));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtUseRuleNoProvided = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRuleNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromDebtorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToDebtorCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromItemType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToItemType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromItemGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToItemGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromLocation = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToLocation = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromPriceCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToPriceCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromDebtorType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToDebtorType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditFromAreaCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditToAreaCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrency = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPriority = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colGEQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblError = new System.Windows.Forms.Label();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUseRuleNoProvided.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDebtorCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDebtorCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromPriceCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToPriceCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDebtorType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDebtorType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromAreaCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToAreaCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkEdtUseRuleNoProvided);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkEdtUseRuleNoProvided
            // 
            resources.ApplyResources(this.chkEdtUseRuleNoProvided, "chkEdtUseRuleNoProvided");
            this.chkEdtUseRuleNoProvided.Name = "chkEdtUseRuleNoProvided";
            this.chkEdtUseRuleNoProvided.Properties.Caption = resources.GetString("chkEdtUseRuleNoProvided.Properties.Caption");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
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
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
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
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.gctrReport);
            this.panelControl5.Name = "panelControl5";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditFromDebtorCode,
            this.repositoryItemLookUpEditToDebtorCode,
            this.repositoryItemLookUpEditToItemCode,
            this.repositoryItemLookUpEditFromItemCode,
            this.repositoryItemLookUpEditFromItemType,
            this.repositoryItemLookUpEditToItemType,
            this.repositoryItemLookUpEditFromItemGroup,
            this.repositoryItemLookUpEditToItemGroup,
            this.repositoryItemLookUpEditFromLocation,
            this.repositoryItemLookUpEditToLocation,
            this.repositoryItemLookUpEditFromProjNo,
            this.repositoryItemLookUpEditFromDeptNo,
            this.repositoryItemLookUpEditToDeptNo,
            this.repositoryItemLookUpEditFromSalesAgent,
            this.repositoryItemLookUpEditToSalesAgent,
            this.repositoryItemLookUpEditFromPriceCategory,
            this.repositoryItemLookUpEditToPriceCategory,
            this.repositoryItemLookUpEditFromDebtorType,
            this.repositoryItemLookUpEditToDebtorType,
            this.repositoryItemLookUpEditFromAreaCode,
            this.repositoryItemLookUpEditToAreaCode,
            this.repositoryItemLookUpEditCurrency,
            this.repositoryItemLookUpEditDisplayTerm,
            this.repositoryItemLookUpEditToProjNo});
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gridView2});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colSuccessed,
            this.colRuleNo,
            this.colFromDate,
            this.colToDate,
            this.colFromDebtorCode,
            this.colToDebtorCode,
            this.colFromItemCode,
            this.colToItemCode,
            this.colFromItemType,
            this.colToItemType,
            this.colFromItemGroup,
            this.colToItemGroup,
            this.colUnitPrice,
            this.colDiscount,
            this.colUOM,
            this.colFromLocation,
            this.colToLocation,
            this.colFromProjNo,
            this.colToProjNo,
            this.colFromDeptNo,
            this.colToDeptNo,
            this.colFromSalesAgent,
            this.colToSalesAgent,
            this.colFromPriceCategory,
            this.colToPriceCategory,
            this.colFromDebtorType,
            this.colToDebtorType,
            this.colFromAreaCode,
            this.colToAreaCode,
            this.colCurrencyCode,
            this.colPriority,
            this.colDisplayTerm,
            this.colGEQty,
            this.colRowNo});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsView.ColumnAutoWidth = false;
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
            // colRuleNo
            // 
            resources.ApplyResources(this.colRuleNo, "colRuleNo");
            this.colRuleNo.FieldName = "RuleNo";
            this.colRuleNo.Name = "colRuleNo";
            // 
            // colFromDate
            // 
            resources.ApplyResources(this.colFromDate, "colFromDate");
            this.colFromDate.FieldName = "FromDate";
            this.colFromDate.Name = "colFromDate";
            // 
            // colToDate
            // 
            resources.ApplyResources(this.colToDate, "colToDate");
            this.colToDate.FieldName = "ToDate";
            this.colToDate.Name = "colToDate";
            // 
            // colFromDebtorCode
            // 
            resources.ApplyResources(this.colFromDebtorCode, "colFromDebtorCode");
            this.colFromDebtorCode.ColumnEdit = this.repositoryItemLookUpEditFromDebtorCode;
            this.colFromDebtorCode.FieldName = "FromDebtorCode";
            this.colFromDebtorCode.Name = "colFromDebtorCode";
            // 
            // repositoryItemLookUpEditFromDebtorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromDebtorCode, "repositoryItemLookUpEditFromDebtorCode");
            this.repositoryItemLookUpEditFromDebtorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromDebtorCode.Buttons"))))});
            this.repositoryItemLookUpEditFromDebtorCode.Name = "repositoryItemLookUpEditFromDebtorCode";
            // 
            // colToDebtorCode
            // 
            resources.ApplyResources(this.colToDebtorCode, "colToDebtorCode");
            this.colToDebtorCode.ColumnEdit = this.repositoryItemLookUpEditToDebtorCode;
            this.colToDebtorCode.FieldName = "ToDebtorCode";
            this.colToDebtorCode.Name = "colToDebtorCode";
            // 
            // repositoryItemLookUpEditToDebtorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToDebtorCode, "repositoryItemLookUpEditToDebtorCode");
            this.repositoryItemLookUpEditToDebtorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToDebtorCode.Buttons"))))});
            this.repositoryItemLookUpEditToDebtorCode.Name = "repositoryItemLookUpEditToDebtorCode";
            // 
            // colFromItemCode
            // 
            resources.ApplyResources(this.colFromItemCode, "colFromItemCode");
            this.colFromItemCode.ColumnEdit = this.repositoryItemLookUpEditFromItemCode;
            this.colFromItemCode.FieldName = "FromItemCode";
            this.colFromItemCode.Name = "colFromItemCode";
            // 
            // repositoryItemLookUpEditFromItemCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromItemCode, "repositoryItemLookUpEditFromItemCode");
            this.repositoryItemLookUpEditFromItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromItemCode.Buttons"))))});
            this.repositoryItemLookUpEditFromItemCode.Name = "repositoryItemLookUpEditFromItemCode";
            // 
            // colToItemCode
            // 
            resources.ApplyResources(this.colToItemCode, "colToItemCode");
            this.colToItemCode.ColumnEdit = this.repositoryItemLookUpEditToItemCode;
            this.colToItemCode.FieldName = "ToItemCode";
            this.colToItemCode.Name = "colToItemCode";
            // 
            // repositoryItemLookUpEditToItemCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToItemCode, "repositoryItemLookUpEditToItemCode");
            this.repositoryItemLookUpEditToItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToItemCode.Buttons"))))});
            this.repositoryItemLookUpEditToItemCode.Name = "repositoryItemLookUpEditToItemCode";
            // 
            // colFromItemType
            // 
            resources.ApplyResources(this.colFromItemType, "colFromItemType");
            this.colFromItemType.ColumnEdit = this.repositoryItemLookUpEditFromItemType;
            this.colFromItemType.FieldName = "FromItemType";
            this.colFromItemType.Name = "colFromItemType";
            // 
            // repositoryItemLookUpEditFromItemType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromItemType, "repositoryItemLookUpEditFromItemType");
            this.repositoryItemLookUpEditFromItemType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromItemType.Buttons"))))});
            this.repositoryItemLookUpEditFromItemType.Name = "repositoryItemLookUpEditFromItemType";
            // 
            // colToItemType
            // 
            resources.ApplyResources(this.colToItemType, "colToItemType");
            this.colToItemType.ColumnEdit = this.repositoryItemLookUpEditToItemType;
            this.colToItemType.FieldName = "ToItemType";
            this.colToItemType.Name = "colToItemType";
            // 
            // repositoryItemLookUpEditToItemType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToItemType, "repositoryItemLookUpEditToItemType");
            this.repositoryItemLookUpEditToItemType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToItemType.Buttons"))))});
            this.repositoryItemLookUpEditToItemType.Name = "repositoryItemLookUpEditToItemType";
            // 
            // colFromItemGroup
            // 
            resources.ApplyResources(this.colFromItemGroup, "colFromItemGroup");
            this.colFromItemGroup.ColumnEdit = this.repositoryItemLookUpEditFromItemGroup;
            this.colFromItemGroup.FieldName = "FromItemGroup";
            this.colFromItemGroup.Name = "colFromItemGroup";
            // 
            // repositoryItemLookUpEditFromItemGroup
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromItemGroup, "repositoryItemLookUpEditFromItemGroup");
            this.repositoryItemLookUpEditFromItemGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromItemGroup.Buttons"))))});
            this.repositoryItemLookUpEditFromItemGroup.Name = "repositoryItemLookUpEditFromItemGroup";
            // 
            // colToItemGroup
            // 
            resources.ApplyResources(this.colToItemGroup, "colToItemGroup");
            this.colToItemGroup.ColumnEdit = this.repositoryItemLookUpEditToItemGroup;
            this.colToItemGroup.FieldName = "ToItemGroup";
            this.colToItemGroup.Name = "colToItemGroup";
            // 
            // repositoryItemLookUpEditToItemGroup
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToItemGroup, "repositoryItemLookUpEditToItemGroup");
            this.repositoryItemLookUpEditToItemGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToItemGroup.Buttons"))))});
            this.repositoryItemLookUpEditToItemGroup.Name = "repositoryItemLookUpEditToItemGroup";
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colFromLocation
            // 
            resources.ApplyResources(this.colFromLocation, "colFromLocation");
            this.colFromLocation.ColumnEdit = this.repositoryItemLookUpEditFromLocation;
            this.colFromLocation.FieldName = "FromLocation";
            this.colFromLocation.Name = "colFromLocation";
            // 
            // repositoryItemLookUpEditFromLocation
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromLocation, "repositoryItemLookUpEditFromLocation");
            this.repositoryItemLookUpEditFromLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromLocation.Buttons"))))});
            this.repositoryItemLookUpEditFromLocation.Name = "repositoryItemLookUpEditFromLocation";
            // 
            // colToLocation
            // 
            resources.ApplyResources(this.colToLocation, "colToLocation");
            this.colToLocation.ColumnEdit = this.repositoryItemLookUpEditToLocation;
            this.colToLocation.FieldName = "ToLocation";
            this.colToLocation.Name = "colToLocation";
            // 
            // repositoryItemLookUpEditToLocation
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToLocation, "repositoryItemLookUpEditToLocation");
            this.repositoryItemLookUpEditToLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToLocation.Buttons"))))});
            this.repositoryItemLookUpEditToLocation.Name = "repositoryItemLookUpEditToLocation";
            // 
            // colFromProjNo
            // 
            resources.ApplyResources(this.colFromProjNo, "colFromProjNo");
            this.colFromProjNo.ColumnEdit = this.repositoryItemLookUpEditFromProjNo;
            this.colFromProjNo.FieldName = "FromProjNo";
            this.colFromProjNo.Name = "colFromProjNo";
            // 
            // repositoryItemLookUpEditFromProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromProjNo, "repositoryItemLookUpEditFromProjNo");
            this.repositoryItemLookUpEditFromProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromProjNo.Buttons"))))});
            this.repositoryItemLookUpEditFromProjNo.Name = "repositoryItemLookUpEditFromProjNo";
            // 
            // colToProjNo
            // 
            resources.ApplyResources(this.colToProjNo, "colToProjNo");
            this.colToProjNo.ColumnEdit = this.repositoryItemLookUpEditToProjNo;
            this.colToProjNo.FieldName = "ToProjNo";
            this.colToProjNo.Name = "colToProjNo";
            // 
            // repositoryItemLookUpEditToProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToProjNo, "repositoryItemLookUpEditToProjNo");
            this.repositoryItemLookUpEditToProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToProjNo.Buttons"))))});
            this.repositoryItemLookUpEditToProjNo.Name = "repositoryItemLookUpEditToProjNo";
            // 
            // colFromDeptNo
            // 
            resources.ApplyResources(this.colFromDeptNo, "colFromDeptNo");
            this.colFromDeptNo.ColumnEdit = this.repositoryItemLookUpEditFromDeptNo;
            this.colFromDeptNo.FieldName = "FromDeptNo";
            this.colFromDeptNo.Name = "colFromDeptNo";
            // 
            // repositoryItemLookUpEditFromDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromDeptNo, "repositoryItemLookUpEditFromDeptNo");
            this.repositoryItemLookUpEditFromDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditFromDeptNo.Name = "repositoryItemLookUpEditFromDeptNo";
            // 
            // colToDeptNo
            // 
            resources.ApplyResources(this.colToDeptNo, "colToDeptNo");
            this.colToDeptNo.ColumnEdit = this.repositoryItemLookUpEditToDeptNo;
            this.colToDeptNo.FieldName = "ToDeptNo";
            this.colToDeptNo.Name = "colToDeptNo";
            // 
            // repositoryItemLookUpEditToDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToDeptNo, "repositoryItemLookUpEditToDeptNo");
            this.repositoryItemLookUpEditToDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditToDeptNo.Name = "repositoryItemLookUpEditToDeptNo";
            // 
            // colFromSalesAgent
            // 
            resources.ApplyResources(this.colFromSalesAgent, "colFromSalesAgent");
            this.colFromSalesAgent.ColumnEdit = this.repositoryItemLookUpEditFromSalesAgent;
            this.colFromSalesAgent.FieldName = "FromSalesAgent";
            this.colFromSalesAgent.Name = "colFromSalesAgent";
            // 
            // repositoryItemLookUpEditFromSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromSalesAgent, "repositoryItemLookUpEditFromSalesAgent");
            this.repositoryItemLookUpEditFromSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditFromSalesAgent.Name = "repositoryItemLookUpEditFromSalesAgent";
            // 
            // colToSalesAgent
            // 
            resources.ApplyResources(this.colToSalesAgent, "colToSalesAgent");
            this.colToSalesAgent.ColumnEdit = this.repositoryItemLookUpEditToSalesAgent;
            this.colToSalesAgent.FieldName = "ToSalesAgent";
            this.colToSalesAgent.Name = "colToSalesAgent";
            // 
            // repositoryItemLookUpEditToSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToSalesAgent, "repositoryItemLookUpEditToSalesAgent");
            this.repositoryItemLookUpEditToSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditToSalesAgent.Name = "repositoryItemLookUpEditToSalesAgent";
            // 
            // colFromPriceCategory
            // 
            resources.ApplyResources(this.colFromPriceCategory, "colFromPriceCategory");
            this.colFromPriceCategory.ColumnEdit = this.repositoryItemLookUpEditFromPriceCategory;
            this.colFromPriceCategory.FieldName = "FromPriceCategory";
            this.colFromPriceCategory.Name = "colFromPriceCategory";
            // 
            // repositoryItemLookUpEditFromPriceCategory
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromPriceCategory, "repositoryItemLookUpEditFromPriceCategory");
            this.repositoryItemLookUpEditFromPriceCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromPriceCategory.Buttons"))))});
            this.repositoryItemLookUpEditFromPriceCategory.Name = "repositoryItemLookUpEditFromPriceCategory";
            // 
            // colToPriceCategory
            // 
            resources.ApplyResources(this.colToPriceCategory, "colToPriceCategory");
            this.colToPriceCategory.ColumnEdit = this.repositoryItemLookUpEditToPriceCategory;
            this.colToPriceCategory.FieldName = "ToPriceCategory";
            this.colToPriceCategory.Name = "colToPriceCategory";
            // 
            // repositoryItemLookUpEditToPriceCategory
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToPriceCategory, "repositoryItemLookUpEditToPriceCategory");
            this.repositoryItemLookUpEditToPriceCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToPriceCategory.Buttons"))))});
            this.repositoryItemLookUpEditToPriceCategory.Name = "repositoryItemLookUpEditToPriceCategory";
            // 
            // colFromDebtorType
            // 
            resources.ApplyResources(this.colFromDebtorType, "colFromDebtorType");
            this.colFromDebtorType.ColumnEdit = this.repositoryItemLookUpEditFromDebtorType;
            this.colFromDebtorType.FieldName = "FromDebtorType";
            this.colFromDebtorType.Name = "colFromDebtorType";
            // 
            // repositoryItemLookUpEditFromDebtorType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromDebtorType, "repositoryItemLookUpEditFromDebtorType");
            this.repositoryItemLookUpEditFromDebtorType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromDebtorType.Buttons"))))});
            this.repositoryItemLookUpEditFromDebtorType.Name = "repositoryItemLookUpEditFromDebtorType";
            // 
            // colToDebtorType
            // 
            resources.ApplyResources(this.colToDebtorType, "colToDebtorType");
            this.colToDebtorType.ColumnEdit = this.repositoryItemLookUpEditToDebtorType;
            this.colToDebtorType.FieldName = "ToDebtorType";
            this.colToDebtorType.Name = "colToDebtorType";
            // 
            // repositoryItemLookUpEditToDebtorType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToDebtorType, "repositoryItemLookUpEditToDebtorType");
            this.repositoryItemLookUpEditToDebtorType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToDebtorType.Buttons"))))});
            this.repositoryItemLookUpEditToDebtorType.Name = "repositoryItemLookUpEditToDebtorType";
            // 
            // colFromAreaCode
            // 
            resources.ApplyResources(this.colFromAreaCode, "colFromAreaCode");
            this.colFromAreaCode.ColumnEdit = this.repositoryItemLookUpEditFromAreaCode;
            this.colFromAreaCode.FieldName = "FromAreaCode";
            this.colFromAreaCode.Name = "colFromAreaCode";
            // 
            // repositoryItemLookUpEditFromAreaCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditFromAreaCode, "repositoryItemLookUpEditFromAreaCode");
            this.repositoryItemLookUpEditFromAreaCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditFromAreaCode.Buttons"))))});
            this.repositoryItemLookUpEditFromAreaCode.Name = "repositoryItemLookUpEditFromAreaCode";
            // 
            // colToAreaCode
            // 
            resources.ApplyResources(this.colToAreaCode, "colToAreaCode");
            this.colToAreaCode.ColumnEdit = this.repositoryItemLookUpEditToAreaCode;
            this.colToAreaCode.FieldName = "ToAreaCode";
            this.colToAreaCode.Name = "colToAreaCode";
            // 
            // repositoryItemLookUpEditToAreaCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditToAreaCode, "repositoryItemLookUpEditToAreaCode");
            this.repositoryItemLookUpEditToAreaCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditToAreaCode.Buttons"))))});
            this.repositoryItemLookUpEditToAreaCode.Name = "repositoryItemLookUpEditToAreaCode";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrency;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEditCurrency
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrency, "repositoryItemLookUpEditCurrency");
            this.repositoryItemLookUpEditCurrency.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrency.Buttons"))))});
            this.repositoryItemLookUpEditCurrency.Name = "repositoryItemLookUpEditCurrency";
            // 
            // colPriority
            // 
            resources.ApplyResources(this.colPriority, "colPriority");
            this.colPriority.FieldName = "Priority";
            this.colPriority.Name = "colPriority";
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
            // colGEQty
            // 
            resources.ApplyResources(this.colGEQty, "colGEQty");
            this.colGEQty.FieldName = "GEQty";
            this.colGEQty.Name = "colGEQty";
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gctrReport;
            this.gridView2.Name = "gridView2";
            // 
            // lblError
            // 
            this.lblError.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // lblUpdate
            // 
            this.lblUpdate.ForeColor = System.Drawing.Color.Yellow;
            resources.ApplyResources(this.lblUpdate, "lblUpdate");
            this.lblUpdate.Name = "lblUpdate";
            // 
            // lblNew
            // 
            this.lblNew.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.memoedtStatusDesc);
            this.panelControl3.Controls.Add(this.label4);
            this.panelControl3.Controls.Add(this.lblNew);
            this.panelControl3.Controls.Add(this.lblUpdate);
            this.panelControl3.Controls.Add(this.lblError);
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
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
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
            this.panelHeader1.HelpTopicId = "Import_Multi_Dimensional_Price.htm";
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
            // FormPriceBookRule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormPriceBookRule";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtUseRuleNoProvided.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDebtorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDebtorCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromPriceCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToPriceCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromDebtorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToDebtorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditFromAreaCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditToAreaCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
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

        /// <summary>
        /// Container passed to barManager1 at creation; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        /// <summary>
        /// Its Checked value is copied into UseProvidedRuleNoToSetRuleNo before each parse.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEdtUseRuleNoProvided;
        /// <summary>
        /// Text editing is disabled, so the value is chosen from the list and SelectedIndex drives
        /// DateTimeOption.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        /// <summary>
        /// Read-only memo rebound to StatusDesc after every successful paste.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrency;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromAreaCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromDebtorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromDebtorType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromItemGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromPriceCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditFromSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToAreaCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToDebtorCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToDebtorType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToItemGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToPriceCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditToSalesAgent;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colFromAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colFromItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colFromPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colFromProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colGEQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPriority;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleNo;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colToAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDate;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colToDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colToItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colToLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colToPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colToProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        /// <summary>
        /// Its DataSource is replaced with the import table after each successful paste.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// Master view holding the Status, editable rule columns and read-only RowNo and Successed
        /// columns; the style, draw and value-changed handlers are attached to it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The New, Update and Error counter labels are rewritten after every paste and save; their
        /// text colours match the Status cell colours.
        /// </summary>
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.Label lblUpdate;
        /// <summary>
        /// Source of the clipboard text through GetClipboardText in ProcessClipboard.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// The only link on bar1; clicking it runs barButtonItem1_ItemClick, which switches to the
        /// other price book rule form.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
    }
}
