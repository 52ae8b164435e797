/*
 * Searches stock update cost documents, lets the user tick rows in a grid, and previews or prints
 * the ticked rows as either a per-document report or a listing report. The constructor loads saved
 * reporting criteria into the filter controls, binds one DataTable to the grid and prepares a
 * script object. The Inquiry and Advanced Search paths refill that same table through the command
 * object, and a Boolean ToBeUpdate column holds each row's tick. Preview and print turn the ticked
 * rows' DocKey values into a comma string, check access rights, and pass a report data source to
 * the report tool. Criteria are written back to a settings file on Dispose, and script methods
 * OnFormInitialize and OnFormInquiry run on Load and after searches.
 */
#region using

using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Localization;
using System.Drawing.Design;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Controller;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock.StockTransfer;
using System.ComponentModel;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.CommonAccounting;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CommonFunction = CYDETOR.TelroNex.Common.CommonFunction;

#endregion

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// Window class holding the search state, the grid data and the report options; its fields are
    /// shared by the search, preview, print and script-hook methods below.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockUpdateCostPrintListing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static, so one value is shared by every instance of the form; it is read back through
        /// ColumnName.
        /// </summary>
        public static string myColumnName;
        private DBSetting myDBSetting;
        /// <summary>
        /// The single table bound to the grid; each search refills this same instance, so
        /// MasterDataTable and the script event args always point at the current results.
        /// </summary>
        private DataTable myDataTable;
        private StockUpdateCostCommand myCommand;
        private AdvancedStockUpdateCostCriteria myCriteria;
        /// <summary>
        /// Set while a search is running; BasicSearch returns at once when it is already true, so a
        /// re-entrant call cannot start a second fill of the table.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Filled only by GetSelectedDocKeys from the ticked rows; until the first preview or print
        /// with ticked rows it stays null, and so does SelectedDocKeys.
        /// </summary>
        private long[] mySelectedDocKeylist;
        /// <summary>
        /// The order matters: index 0 is the document-style batch print and index 1 the listing,
        /// and cbEditReportType.SelectedIndex is compared against 0 and 1 to choose the report.
        /// </summary>
        private string[] myDocumentStyleOptions = new string[] { Localizer.GetString(StockStringId.BatchPrintStockUpdateCost), Localizer.GetString(StockStringId.PrintStockUpdateCostListing) };
        /// <summary>
        /// Loaded from the settings file in LoadCriteria, changed by the option combo handlers,
        /// passed to the search and the listing data source, and saved again in SaveCriteria.
        /// </summary>
        private StockUpdateCostReportingCriteria myReportingCriteria;
        /// <summary>
        /// Created under the name StockUpdateCostListing; FormInitialize and both searches call
        /// methods on it by name with a single event-args parameter.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Tracks the mouse button so GridView_DoubleClick can ignore double-clicks that are not
        /// made with the left button.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;

        #region Public Properties

        public DataTable MasterDataTable
        {
            get
            {
                return myDataTable;
            }
        }

        public long[] SelectedDocKeys
        {
            get
            {
                return mySelectedDocKeylist;
            }
        }

        public string SelectedDocNosInString
        {
            get
            {
                // Goes through GenerateDocNosToString, so reading this property can show a
                // message, reset DialogResult and return null when no row is ticked.
                return GenerateDocNosToString();
            }
        }

        public string SelectedDocKeysInString
        {
            get
            {
                // Built from the key array that the last GetSelectedDocKeys call stored, not from
                // the current ticks.
                return CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(mySelectedDocKeylist));
            }
        }

        public string ColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public StockUpdateCostReportingCriteria StockUpdateCostReportingCriteria
        {
            get { return myReportingCriteria; }
        }

        #endregion
        /// <summary>
        /// Passes the form's command, panels, tab control, grid and DBSetting to script methods;
        /// each property reads the form's field when it is called, so scripts see the current
        /// objects.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUpdateCostPrintListing myForm;

            public FormEventArgs(FormStockUpdateCostPrintListing form)
            {
                myForm = form;
            }

            public StockUpdateCostCommand Command
            {
                get { return myForm.myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myForm.panelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.stockUpdateCostGrid1.GridControl; }
            }

            public FormStockUpdateCostPrintListing Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Argument for the OnFormInitialize script method, run from the form's Load event.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUpdateCostPrintListing form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Argument for the OnFormInquiry script method; ResultTable is the form's own myDataTable,
        /// so changes a script makes to it show in the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;


            public FormInquiryEventArgs(FormStockUpdateCostPrintListing form, DataTable resultTable)
                : base(form)
            {
                this.myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        #region Constructor & Destructor

        /// <summary>
        /// The order of steps matters: controls must exist before anything touches them,
        /// myDBSetting must be set before LoadCriteria and the grid use it, and LoadCriteria must
        /// run before InitUserControls, which takes its filter objects from the loaded criteria.
        /// </summary>
        public FormStockUpdateCostPrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockUpdateCostListing");
            // These report type strings must match the names used in the preview, print and
            // design-report handlers; the document style is the starting type until the
            // report-type combo changes it.
            previewButton.ReportType = "Stock Update Cost Document";
            previewButton.SetDBSetting(dbSetting);
            printButton.ReportType = "Stock Update Cost Document";
            printButton.SetDBSetting(dbSetting);

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCommand = StockUpdateCostCommand.Create(dbSetting);
            myDataTable = new DataTable();
            stockUpdateCostGrid1.Initialize(myDBSetting);
            stockUpdateCostGrid1.DataSource = myDataTable;

            // The combos' item lists are still empty at this point; the items are added a few
            // lines below.
            LoadCriteria();

            // The search-result control is tied to the grid view and to the ToBeUpdate tick
            // column, which is what its CheckAll call ticks.
            this.ucSearchResult1.Initialize(this.stockUpdateCostGrid1.GridView, "ToBeUpdate");

            InitUserControls();

            // Item lists come from the enums themselves, so a combo index equals the enum's
            // integer value; the change handlers rely on this when they cast SelectedIndex back to
            // the enum.
            this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbEditReportType.Properties.Items.AddRange(this.myDocumentStyleOptions);

            this.cbCancelledOption.SelectedIndex = 2;
            // Index 1 is the listing entry of myDocumentStyleOptions; its change handler sets the
            // window title and points both buttons at the listing report type.
            this.cbEditReportType.SelectedIndex = 1;


            // Hides the design-report menu items unless the user has the report-design right.
            RefreshDesignReport();

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(this.stockUpdateCostGrid1.GridView);

            this.stockUpdateCostGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Update_Cost.htm#stk038");

            // Records in the activity log that the current login user opened this window.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockUpdateCostString.OpenedPrintStockUpdateCostListingWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region PersisteanceCriteriaData
        /// <summary>
        /// Persists myReportingCriteria under a fixed settings file name, so group, sort,
        /// cancelled-document and filter choices come back the next time the window opens.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myReportingCriteria, "StockUpdateCostDocumentListingReport.setting");
        }

        private void LoadCriteria()
        {
            // A null result, meaning no saved settings, falls back to a new default criteria
            // object.
            myReportingCriteria = (StockUpdateCostReportingCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "StockUpdateCostDocumentListingReport.setting");

            if (myReportingCriteria == null)
            {
                myReportingCriteria = new StockUpdateCostReportingCriteria();
            }

            this.cbEditGroupBy.EditValue = this.myReportingCriteria.GroupBy;
            this.cbEditSortBy.EditValue = this.myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = this.myReportingCriteria.KeepSearchResult;
            // Works only because the cancelled-option combo lists the enum values in declaration
            // order, so the enum's integer value is the combo index.
            this.cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            this.chkEditShowCriteria.Checked = this.myReportingCriteria.IsShowCriteria;
        }
        #endregion

        #region Private functions

        private void InitUserControls()
        {
            // Both selectors get the filter objects owned by myReportingCriteria, so whatever the
            // user picks in them is already in the criteria that BasicSearch passes to the
            // command.
            this.ucDateSelector1.Initialize(myDBSetting, myReportingCriteria.DateFilter);
            ucUpdateStockCostSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
        }

        /// <summary>
        /// Adds the Boolean ToBeUpdate tick column, defaulting to false, when a search result lacks
        /// it; the grid's TickColumnFieldName and every Select("ToBeUpdate = True") filter depend
        /// on this exact name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = System.Type.GetType("System.Boolean");
            newColumn.AllowDBNull = true;
            newColumn.Caption = "Check";
            newColumn.ColumnName = "ToBeUpdate";
            newColumn.DefaultValue = false;
            myDataTable.Columns.Add(newColumn);
        }

        /// <summary>
        /// Runs the simple search from myReportingCriteria. isSearchAll is true from
        /// ReloadAllColumns and false from Inquiry, and it chooses the column list built from the
        /// grid view. The grid is unbound while the table is refilled and bound again after. If the
        /// fill throws, the flag is still cleared, but the grid keeps a null DataSource and
        /// OnFormInquiry is not run.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            if (myInSearch)
            {
                return;
            }

            myInSearch = true;
            GridViewUtils.UpdateData(stockUpdateCostGrid1.GridView);

            stockUpdateCostGrid1.DataSource = null;

            try
            {
                stockUpdateCostGrid1.GridControl.MainView.UpdateCurrentRow();
                // The keep-result choice is copied into the criteria before the search, so the
                // command receives the user's current setting.
                myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                string columnSQL = CommonFunction.BuildSQLColumns(isSearchAll, stockUpdateCostGrid1.GridView.Columns.View);
                // The tick column name is passed along with the table, which is filled in place
                // rather than replaced.
                myCommand.DocumentListingBasicSearch(myReportingCriteria, columnSQL, myDataTable, "ToBeUpdate");
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                {
                    AddNewColumn();
                }
                stockUpdateCostGrid1.DataSource = myDataTable;
            }
            finally
            {
                myInSearch = false;
            }

            // The script hook runs only after the flag is cleared and the grid is bound again, so
            // a script sees the final table.
            FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Opens the advanced filter dialog; the criteria object is created once and reused, so the
        /// dialog reopens with the previous conditions. Only on OK does it add the tick column if
        /// needed, show the readable criteria, and search with a wait cursor. A DataAccessException
        /// is shown as a message, but CheckAll, the flag reset, the cursor restore and the script
        /// hook still run on whatever the table holds.
        /// </summary>
        private void AdvancedSearch()
        {
            if (myCriteria == null)
                myCriteria = new AdvancedStockUpdateCostCriteria(myDBSetting);
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch form = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        AddNewColumn();
                    }

                    // The criteria tab shows the advanced conditions as text before the search
                    // starts.
                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    this.ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
                    Cursor oldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    try
                    {
                        myCommand.AdvanceSearch(myCriteria, CommonFunction.BuildSQLColumns(false, stockUpdateCostGrid1.GridView.Columns.View), myDataTable, "ToBeUpdate");
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                    finally
                    {
                        // Ticks every row after the search, so all documents found start out
                        // selected for printing.
                        this.ucSearchResult1.CheckAll();
                        myInSearch = false;
                        Cursor.Current = oldCursor;
                    }

                    FormInquiryEventArgs e = new FormInquiryEventArgs(this, myDataTable);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        /// <summary>
        /// Builds a quoted, comma-separated list of DocNo values from the ticked rows; for example,
        /// ticked rows A1 and B2 give 'A1', 'B2'. With no ticked rows it shows a message, sets
        /// DialogResult to None and returns null.
        /// </summary>
        private string GenerateDocNosToString()
        {
            GridViewUtils.UpdateData(stockUpdateCostGrid1.GridView);

            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                // Setting DialogResult back to None keeps a modally shown form from closing with a
                // result when nothing is selected.
                DialogResult = DialogResult.None;
                return null;
            }

            string docNos = "";
            foreach (DataRow row in rows)
            {
                if (docNos.Length != 0) { docNos += ", "; }
                docNos = docNos + @"'" + row["DocNo"].ToString() + "'";
            }

            return docNos;
        }

        #endregion

        private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
        {
            AdvancedSearch();
        }

        private void FormStockUpdateCostList_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveCriteria();
        }

        /// <summary>
        /// Same search as Inquiry, but it asks BuildSQLColumns for all columns instead of the
        /// grid's current set.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            BasicSearch(true);
        }

        /// <summary>
        /// Inquiry flow: search, sort again by the chosen column, tick all rows, show the criteria
        /// text, enable the options toggle only if the grid has a data source, focus the grid, then
        /// log the inquiry with the criteria text.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            this.BasicSearch(false);
            // Sorting is set again after the search because the grid was unbound and rebound
            // during it; an empty sort text skips this step.
            if (this.cbEditSortBy.Text != "")
                SortByOption();
            this.ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = myReportingCriteria.ReadableTextArray;
            sbtnToggleOptions.Enabled = stockUpdateCostGrid1.DataSource != null;
            stockUpdateCostGrid1.GridControl.Focus();

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(StockUpdateCostString.InquiredPrintStockUpdateCostListing, myUserAuthentication.LoginUserID), myReportingCriteria.ReadableText);
        }

        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                // The index is cast straight to the enum, relying on the combo items being listed
                // in enum order.
                this.myReportingCriteria.GroupBy = (ListingGroupByOption)this.cbEditGroupBy.SelectedIndex;
            }
        }

        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
                return;
            // The criteria are written only when the index actually differs from the stored sort
            // option.
            if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex)
                myReportingCriteria.SortBy = (ListingSortByOption)this.cbEditSortBy.SelectedIndex;

            // The grid is sorted at once, without waiting for the next inquiry.
            if (this.cbEditSortBy.Text != "")
                SortByOption();
        }

        /// <summary>
        /// Stores the chosen report style in the criteria, shows it in the window title, and points
        /// both buttons at the matching report type: index 0 gives the document report, any other
        /// index, including -1, gives the listing.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ReportTypeOption = this.cbEditReportType.SelectedIndex;
            this.Text = Localizer.GetString(StockUpdateCostStringId.Code_PrintStockUpdateCost, this.cbEditReportType.Text);

            if (cbEditReportType.SelectedIndex == 0)
            {
                previewButton.ReportType = "Stock Update Cost Document";
                previewButton.SetDBSetting(myDBSetting);
                printButton.ReportType = "Stock Update Cost Document";
                printButton.SetDBSetting(myDBSetting);
            }
            else
            {
                previewButton.ReportType = "Stock Update Cost Listing";
                previewButton.SetDBSetting(myDBSetting);
                printButton.ReportType = "Stock Update Cost Listing";
                printButton.SetDBSetting(myDBSetting);
            }
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                this.myReportingCriteria.IsPrintCancelled = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)this.cbCancelledOption.SelectedIndex;
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, System.EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                this.myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Returns a comma string of the ticked rows' DocKey values and stores them in
        /// mySelectedDocKeylist. It returns an empty string when the grid has no focused row or
        /// nothing is ticked; callers treat a length of zero as nothing selected.
        /// </summary>
        private string GetSelectedDocKeys()
        {
            GridViewUtils.UpdateData(stockUpdateCostGrid1.GridView);

            // No focused row (an empty grid) returns an empty string. A group row in focus still
            // counts, so the ticked rows are read.
            if (stockUpdateCostGrid1.GridView.FocusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                if (myDataTable.Select("ToBeUpdate = True").Length == 0)
                {
                    return "";
                }
                else
                {
                    mySelectedDocKeylist = DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", myDataTable);
                    return SelectedDocKeysInString;
                }
            }
            return "";
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Hides or shows the criteria panel and sets the button caption to the action the next
            // click will take.
            panelCriteria.Visible = !panelCriteria.Visible;

            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(StockUpdateCostStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(StockUpdateCostStringId.Code_ShowOptions);
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these function keys before the focused control does;
        /// each key clicks its button only when that button is enabled.
        /// </summary>
        private void FormStockUpdateCostPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)            //"F9"
            {
                if (sbtnInquiry.Enabled)
                    this.sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)         //"F8"
            {
                if (previewButton.Enabled)
                    this.previewButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)         //"F7"
            {
                if (printButton.Enabled)
                    this.printButton.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)         //"F6"
            {
                if (sbtnToggleOptions.Enabled)
                    this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Preview flow: with nothing ticked it shows a message and stops. The document style needs
        /// the document preview right and, when the printed-document policy is on, the
        /// printed-preview right for each ticked document that already has a print count; the first
        /// denial stops the preview. The listing style checks only the listing preview right. Any
        /// other index does nothing.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            string docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                DialogResult = DialogResult.None;
                return;
            }
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this))
                    return;
                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        // One print-count lookup per ticked row, using the UpdateCost table name
                        // that the report also uses to update print counts.
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0)
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this,
                                    Localizer.GetString(StockStringId.NoPermissionToPreviewPrintedDocument, row["DocNo"].ToString())))
                                return;
                        }
                    }
                }
                // The report info carries the print and export right names and the readable
                // criteria for the report.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.BatchPrintStockUpdateCost),
                    "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                // Only the document style names a print-count table, so only document-style output
                // goes with a print count update.
                reportInfo.UpdatePrintCountTableName = "UpdateCost";
                // Printing or exporting from the preview window goes through these checks, which
                // apply the printed-document rights again.
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                ReportTool.PreviewReport("Stock Update Cost Document", myCommand.GetReportDataSource(docKeys),
                    myDBSetting, e.DefaultReport, false, myCommand.ReportOption, reportInfo);
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_LISTING_REPORT_PREVIEW", this))
                    return;
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.PrintStockUpdateCostListing),
                    "STK_UCost_LISTING_REPORT_PRINT", "STK_UCost_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                // The listing data source is built from the ticked keys and the full reporting
                // criteria, so grouping and sorting options reach the listing report.
                ReportTool.PreviewReport("Stock Update Cost Listing",
                    myCommand.GetDocumentListingReportDataSource(docKeys, this.StockUpdateCostReportingCriteria), myDBSetting,
                    e.DefaultReport, false, myCommand.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Runs before printing from the document preview; it returns false at the first
        /// already-printed ticked document for which the user lacks the printed-print right. The
        /// ticks in myDataTable are read at the moment the check runs.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this,
                                Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, row["DocNo"].ToString())))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint but for export, using the printed-export right and its own
        /// denial message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EXPORT", this,
                                Localizer.GetString(StockStringId.NoPermissionToExportPrintedDocument, row["DocNo"].ToString())))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors the preview flow with print rights. In the document style the printed-document
        /// check runs here before printing, so no CheckBefore handlers are attached to this report
        /// info; the listing style checks only the listing print right.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            string docKeys = GetSelectedDocKeys();
            if (docKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_StockUpdateCostNotSelected));
                DialogResult = DialogResult.None;
                return;
            }
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this))
                    return;
                if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (DataRow row in myDataTable.Select("ToBeUpdate = True"))
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0)
                        {
                            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this,
                                    Localizer.GetString(StockStringId.NoPermissionToPrintPrintedDocument, row["DocNo"].ToString())))
                                return;
                        }
                    }
                }
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.BatchPrintStockUpdateCost),
                    "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                reportInfo.UpdatePrintCountTableName = "UpdateCost";
                ReportTool.PrintReport("Stock Update Cost Document", myCommand.GetReportDataSource(docKeys),
                    myDBSetting, e.DefaultReport, myCommand.ReportOption, reportInfo);
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_LISTING_REPORT_PRINT", this))
                    return;
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.PrintStockUpdateCostListing),
                    "STK_UCost_LISTING_REPORT_PRINT", "STK_UCost_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                ReportTool.PrintReport("Stock Update Cost Listing",
                    myCommand.GetDocumentListingReportDataSource(docKeys, this.StockUpdateCostReportingCriteria), myDBSetting,
                    e.DefaultReport, myCommand.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Sorts the grid ascending on the field at the position given by the sort combo index and
        /// clears sorting on the other field. For example, index 1 leaves DocNo unsorted and sorts
        /// DocDate ascending; any index outside 0 to 1 clears both.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption sortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] fieldNames = new string[] { "DocNo", "DocDate" };
            for (int i = 0; i < fieldNames.Length; i++)
            {
                string fieldName = fieldNames[i];
                stockUpdateCostGrid1.GridView.Columns[fieldName].SortOrder = i == (int)sortBy ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Script initialisation waits for Load, after the constructor has finished building and
        /// filling the controls.
        /// </summary>
        private void FormSUCPrintSearch_Load(object sender, System.EventArgs e)
        {
            FormInitialize();
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Opens the focused row's document by its DocKey under the UT abbreviation; the focused
        /// view may be any view of the grid, and when it has no data row, as for a group row,
        /// nothing is opened.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.stockUpdateCostGrid1.GridControl.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string documentAbbrName = "UT";
                long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, documentAbbrName, docKey);
            }
        }
        /// <summary>
        /// Drill-down needs a left-button double-click on a row and the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void GridView_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if ((GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow) && (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Drawing of the grid's group panel is handed to the shared helper with this form's
        /// DBSetting.
        /// </summary>
        private void stockUpdateCostGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Report type names here match the ones the preview and print handlers use, so the
            // design edits the report those handlers run.
            ReportTool.DesignReport("Stock Update Cost Document", this.myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Stock Update Cost Listing", this.myDBSetting);
        }

        /// <summary>
        /// Both design menu items are shown or hidden together by the TOOLS_RPT_SHOW right; Never
        /// removes them from the menu entirely.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool visiable = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = visiable ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            barBtnDesignListingStyleReport.Visibility = visiable ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
        }

        #region Dispose

        // Overrides dispose.
        protected override void Dispose(bool disposing)
        {
            // Criteria are saved on every Dispose call, whatever the disposing flag, and before
            // the components are released.
            SaveCriteria();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostPrintListing));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox_SearchCriteria = new DevExpress.XtraEditors.GroupControl();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ucUpdateStockCostSelector1 = new CYDETOR.TelroNex.FilterUI.UCUpdateStockCostSelector();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucDateSelector1 = new CYDETOR.TelroNex.FilterUI.UCDateSelector();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.stockUpdateCostGrid1 = new CYDETOR.TelroNex.Stock.StockUpdateCost.StockUpdateCostGrid();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel_Center = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).BeginInit();
            this.panel_Center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditReportType.Properties.AutoHeight")));
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))})
        ;
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox_SearchCriteria
            // 
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledOption);
            this.groupBox_SearchCriteria.Controls.Add(this.ucUpdateStockCostSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label4);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))})
        ;
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // ucUpdateStockCostSelector1
            // 
            resources.ApplyResources(this.ucUpdateStockCostSelector1, "ucUpdateStockCostSelector1");
            this.ucUpdateStockCostSelector1.Name = "ucUpdateStockCostSelector1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ucDateSelector1
            // 
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // gbReportOption
            // 
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Name = "gbReportOption";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditGroupBy.Properties.AutoHeight")));
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))})
        ;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.AccessibleDescription = resources.GetString("cbEditSortBy.Properties.AccessibleDescription");
            this.cbEditSortBy.Properties.AccessibleName = resources.GetString("cbEditSortBy.Properties.AccessibleName");
            this.cbEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbEditSortBy.Properties.AutoHeight")));
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))})
        ;
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AccessibleDescription = resources.GetString("chkEditShowCriteria.Properties.AccessibleDescription");
            this.chkEditShowCriteria.Properties.AccessibleName = resources.GetString("chkEditShowCriteria.Properties.AccessibleName");
            this.chkEditShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditShowCriteria.Properties.AutoHeight")));
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueChecked");
            this.chkEditShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkEditShowCriteria.Properties.DisplayValueGrayed");
            this.chkEditShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueUnchecked");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.stockUpdateCostGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            // 
            // stockUpdateCostGrid1
            // 
            resources.ApplyResources(this.stockUpdateCostGrid1, "stockUpdateCostGrid1");
            this.stockUpdateCostGrid1.Name = "stockUpdateCostGrid1";
            this.stockUpdateCostGrid1.ShowTickColumn = true;
            this.stockUpdateCostGrid1.TickColumnFieldName = "ToBeUpdate";
            this.stockUpdateCostGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUpdateCostGrid_DrawGroupPanelEvent);
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode")));
            this.memoEdit_Criteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panel_Center
            // 
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.printButton);
            this.panelControl1.Controls.Add(this.previewButton);
            this.panelControl1.Controls.Add(this.sbtnToggleOptions);
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnInquiry);
            this.panelControl1.Name = "panelControl1";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Stock_Update_Cost.htm#stk038";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // FormStockUpdateCostPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panel_Center);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockUpdateCostPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormSUCPrintSearch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_SearchCriteria)).EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Center)).EndInit();
            this.panel_Center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar bar2;

        private DevExpress.XtraBars.BarSubItem barSubItem1;

        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private CYDETOR.TelroNex.FilterUI.UCDateSelector ucDateSelector1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.GroupControl groupBox_SearchCriteria;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        /// <summary>
        /// Its items come from myDocumentStyleOptions, and its index chooses the report style in
        /// the preview and print handlers.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private DevExpress.XtraEditors.PanelControl panel_Center;
        /// <summary>
        /// Read-only view of the criteria as text, filled after each inquiry or advanced search.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        /// <summary>
        /// The designer sets its tick column to ToBeUpdate, the same name that AddNewColumn creates
        /// and the row filters use.
        /// </summary>
        private StockUpdateCostGrid stockUpdateCostGrid1;
        /// <summary>
        /// KeepSearchResult defaults to true in the designer, but LoadCriteria then overwrites it
        /// with the saved value.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private CYDETOR.TelroNex.FilterUI.UCUpdateStockCostSelector ucUpdateStockCostSelector1;
        /// <summary>
        /// Its index is cast to the cancelled-document enum and stored in the criteria.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        /// <summary>
        /// Holds the action buttons; scripts reach it as PanelButtons.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        /// <summary>
        /// Set as the form's CancelButton, so Esc closes the window as well.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        /// <summary>
        /// Shown or hidden by the options toggle, and passed to scripts as PanelCriteria.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        /// <summary>
        /// Starts with an empty report type in the designer; the constructor and the report-type
        /// handler set the real one.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Its help topic is set in the designer and again through the help provider in the
        /// constructor.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
    }
}
