/*
 * Provides a window that searches credit notes, shows them in a grid with tick boxes, and previews
 * or prints the ticked ones, either as batch credit note documents or as a listing report. Search
 * criteria are loaded from a per-database settings file and saved back to it, bound to the combo
 * boxes and filter selectors, and passed to a CreditNoteListingReport command that refills one
 * shared DataTable. A boolean ToBeUpdate column in that table records which rows are ticked, and
 * preview and print read those ticks to build their document key list. The last report data source
 * is cached together with the keys and options that produced it, so previewing or printing the
 * same selection again skips the refetch. Script hooks run at form load and after each search, and
 * receive event args that expose the form's command, grid and panels.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using CYDETOR.XtraUtils;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// Credit note search and print window. Its fields fall into three groups: designer controls,
    /// the live search state (settings, result table, command, criteria), and the old* fields that
    /// record what the cached report data source was built from.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCreditNotePrintListing : XtraForm
    {
        /// <summary>
        /// DocKeys, stored as strings, of the rows that were ticked when oldDataSource was last
        /// fetched. The cache tests in preview and print compare the current ticks against this
        /// list.
        /// </summary>
        private ArrayList oldDocKeyList = new ArrayList();
        /// <summary>
        /// Last report data source, shared by preview and print. It starts as a placeholder object,
        /// but it is only handed to a report after a refetch has replaced it, because the empty
        /// initial key list never matches a non-empty tick set.
        /// </summary>
        private object oldDataSource = new object();
        private IContainer components;
        private PanelHeader panelHeader1;
        private PreviewButton previewButton1;
        private PrintButton printButton1;
        private UCAreaSelector ucAreaSelector1;
        private UCCreditNoteSelector ucCreditNoteSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDateSelector ucDateSelector1;
        private UCDebtorSelector ucDebtorSelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCLocationSelector ucLocationSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private UCSearchResult ucSearchResult1;
        private CreditNoteGrid creditNoteGrid1;
        private Bar bar2;
        private BarButtonItem barBtnDesignDocumentStyleReport;
        private BarButtonItem barBtnDesignListingStyleReport;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private CheckEdit chkEditShowCriteria;
        private ComboBoxEdit cbCancelledStatus;
        private ComboBoxEdit cbEditGroupBy;
        private ComboBoxEdit cbEditReportType;
        private ComboBoxEdit cbEditSortBy;
        private GroupControl gbReportOption;
        private GroupControl groupBox_SearchCriteria;
        private MemoEdit memoEdit_Criteria;
        private PanelControl panel_Center;
        private PanelControl panelCenter;
        private PanelControl panelCriteria;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnToggleOptions;
        private SimpleButton simpleButtonAdvanceSearch;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPage1;
        private XtraTabPage tabPage2;
        private Label label1;
        private Label label11;
        private Label label3;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblArea;
        private Label lblCancelled;
        private Label lblCurrency;
        private Label lblSalesLocation;
        /// <summary>
        /// Connection settings passed to every lookup, command, policy, persistence and report call
        /// in the form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The one result table. It is created in the constructor and refilled in place by each
        /// search, and this field is never reassigned, so the grid, the MasterDataTable property
        /// and the script event args all see the same object.
        /// </summary>
        private DataTable myDataTable;
        /// <summary>
        /// Command that runs both kinds of search and builds both report data sources; scripts can
        /// reach it through FormEventArgs.Command.
        /// </summary>
        private CreditNoteListingReport myCommand;
        /// <summary>
        /// Advanced search criteria, created on the first advanced search and kept afterwards, so
        /// reopening the dialog starts from the previous settings.
        /// </summary>
        private CreditNoteAdvanceCriteria myCriteria;
        /// <summary>
        /// True while a search is filling myDataTable; BasicSearch returns early when it is already
        /// set.
        /// </summary>
        private bool myInSearch;
        /// <summary>
        /// Persisted criteria object. The combo and check box handlers write into it, and the
        /// filter selectors are given its filter objects.
        /// </summary>
        private CreditNoteReportingCriteria myReportingCriteria;
        /// <summary>
        /// Set only by ReloadAllColumns and never cleared, after which every inquiry asks
        /// BuildSQLColumnList for all columns.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Group by, sort by and show-criteria values that the cached listing data source was built
        /// with; only the listing-style cache test compares them.
        /// </summary>
        private ListingGroupByOption oldGroupBy;
        private ListingSortByOption oldSortBy;
        /// <summary>
        /// Kind of data held in oldDataSource: 0 after a document-style fetch, 1 after a
        /// listing-style fetch. Its default of 0 matches document style, but the empty key list
        /// still forces the first fetch.
        /// </summary>
        private int oldReportType;
        private bool oldShowCriteria;
        /// <summary>
        /// Copy of the system option read in RefreshDesignReport; when it is true the location
        /// selector is locked to the user's main location.
        /// </summary>
        private bool myFilterByLocation;
        /// <summary>
        /// Script object for the CreditNoteListing name, used to run the OnFormInitialize and
        /// OnFormInquiry hooks.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Tracks the mouse button state on the grid view, so a double click drills down only when
        /// the left button caused it.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Criteria from the last accepted advanced search, or null after a basic search; the
        /// listing-style data source is built with it.
        /// </summary>
        private CreditNoteAdvanceCriteria myAdvancedCriteria;
        /// <summary>
        /// Access checker for the login session; the listener registered on its AccessRight in the
        /// constructor calls RefreshDesignReport.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the form in a fixed order. The combo items are filled before LoadCriteria sets
        /// their indexes, and myDBSetting is stored before LoadCriteria and InitUserControls use
        /// it. InitUserControls needs the criteria that LoadCriteria produced, and
        /// RefreshDesignReport needs myUserAuthentication and the initialised location selector, so
        /// moving any of these calls earlier would touch unset state.
        /// </summary>
        public FormCreditNotePrintListing(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "CreditNoteListing");
            this.creditNoteGrid1.Initialize(dbSetting);
            // Each combo is refilled from its enum's localized strings. The handlers cast
            // SelectedIndex straight to the enum, so item position n must stand for enum value n.
            this.cbEditGroupBy.Properties.Items.Clear();
            this.cbEditSortBy.Properties.Items.Clear();
            this.cbEditReportType.Properties.Items.Clear();
            this.cbCancelledStatus.Properties.Items.Clear();
            this.cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            this.cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbEditReportType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditNoteListingReportTypeOption)));
            this.cbCancelledStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myCommand = CreditNoteListingReport.Create(dbSetting);
            // The table is bound to the grid while it is still empty; each search fills it later.
            this.myDataTable = new DataTable();
            this.creditNoteGrid1.DataSource = this.myDataTable;
            // Setting the combo indexes inside LoadCriteria fires their SelectedIndexChanged
            // handlers. myReportingCriteria is assigned before those indexes are set, so the
            // handlers find a criteria object to write to.
            this.LoadCriteria();
            // Ties the search-result control to the grid view and names ToBeUpdate as the column
            // it works on, the same name the grid's tick column uses.
            this.ucSearchResult1.Initialize(this.creditNoteGrid1.GridView, "ToBeUpdate");
            this.Tag = EnterKeyMessageFilter.NoFilter;
            this.InitUserControls();
            this.RefreshDesignReport();
            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.creditNoteGrid1.GridView);
            // Double clicks go through GridView_DoubleClick, which reads the mouse helper
            // initialised just above.
            this.creditNoteGrid1.GridView.DoubleClick += new EventHandler(this.GridView_DoubleClick);
            // Passing the form as the second argument ties the listener to this form, and
            // RefreshDesignReport reruns whenever the access-right object raises it.
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Credit_Note.htm#sal018");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, string.Empty, 0L, 0L, Localizer.GetString((Enum) CreditNoteString.OpenedPrintCreditNoteListingWindow, new object[] { this.myUserAuthentication.LoginUserID }), string.Empty);
        }

        /// <summary>
        /// Adds the boolean ToBeUpdate column that marks ticked rows. It defaults to false for new
        /// rows and also allows nulls. Callers check IndexOf first, so the column is added only
        /// once; in ADO.NET, adding a second column with the same name throws. The grid's
        /// TickColumnFieldName and every Select filter in this form use this name.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn refColumn = new DataColumn();
            refColumn.DataType = typeof(bool);
            refColumn.AllowDBNull = true;
            refColumn.Caption = "Check";
            refColumn.ColumnName = "ToBeUpdate";
            refColumn.DefaultValue = false;
            this.myDataTable.Columns.Add(refColumn);
        }

        /// <summary>
        /// Shows the advanced search dialog and refills myDataTable from the advanced criteria only
        /// when the dialog returns OK. The KeepSearchResult flag is copied from the result control
        /// before the dialog opens and copied back after OK. The grid is unbound during the fill.
        /// The finally block rebinds it, ticks all rows and restores the cursor even when the
        /// search fails. An AppException is shown as a message and the OnFormInquiry hook still
        /// runs; any other exception skips the hook and propagates.
        /// </summary>
        private void AdvancedSearch()
        {
            if (this.myCriteria == null)
            {
                this.myCriteria = new CreditNoteAdvanceCriteria(this.myDBSetting);
            }
            this.myCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
            using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch search = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(this.myCriteria, this.myDBSetting))
            {
                if (search.ShowDialog(this) == DialogResult.OK)
                {
                    // Recorded so the listing-style report data source uses these criteria; the
                    // next basic search sets it back to null.
                    this.myAdvancedCriteria = this.myCriteria;
                    // The tick column is added before the fill when it is missing, so the table
                    // always has it when the grid is rebound in finally.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        this.AddNewColumn();
                    }
                    this.memoEdit_Criteria.Lines = this.myCriteria.BuildReadableTextArray();
                    this.ucSearchResult1.KeepSearchResult = this.myCriteria.KeepSearchResult;
                    Cursor current = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    // Starting a new search invalidates the report cache, because an empty key
                    // list cannot match any non-empty tick set.
                    this.oldDocKeyList = new ArrayList();
                    // Marks a fill in progress. This method does not check the flag itself, but
                    // BasicSearch returns early while it is set.
                    this.myInSearch = true;
                    this.creditNoteGrid1.DataSource = null;
                    try
                    {
                        string columnString = this.creditNoteGrid1.BuildSQLColumnList(false);
                        this.myCommand.AdvanceSearch(this.myCriteria, columnString, this.myDataTable, "ToBeUpdate");
                        CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        this.creditNoteGrid1.DataSource = this.myDataTable;
                        this.ucSearchResult1.CheckAll();
                        this.myInSearch = false;
                        Cursor.Current = current;
                    }
                    // The hook receives the same table object the grid shows, so changes a script
                    // makes to it appear in the grid.
                    FormInquiryEventArgs e = new FormInquiryEventArgs(this, this.myDataTable);
                    // RunMethod is given the exact parameter type, so the script method is matched
                    // by name and signature.
                    this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        /// <summary>
        /// Refills myDataTable from the persisted reporting criteria. isSearchAll is passed to
        /// BuildSQLColumnList: ReloadAllColumns passes true and the inquiry button passes
        /// myLoadAllColumns. The myInSearch guard makes a call that arrives during a fill do
        /// nothing, and the script hook does not run either. There is no catch block. If the search
        /// throws, finally only clears myInSearch, the grid is left unbound and the exception
        /// reaches the caller.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // Cleared before the guard, so even a call that skips the search invalidates the
            // report cache.
            this.oldDocKeyList = new ArrayList();
            if (!this.myInSearch)
            {
                this.myInSearch = true;
                // Pending grid edits, including tick changes, are committed before the grid is
                // unbound and the table refilled.
                this.creditNoteGrid1.EndEdit();
                this.creditNoteGrid1.DataSource = null;
                try
                {
                    this.creditNoteGrid1.GridControl.MainView.UpdateCurrentRow();
                    // Copies the result control's KeepSearchResult choice into the criteria, which
                    // SaveCriteria later persists.
                    this.myReportingCriteria.KeepSearchResult = this.ucSearchResult1.KeepSearchResult;
                    string columnString = this.creditNoteGrid1.BuildSQLColumnList(isSearchAll);
                    this.myCommand.DocumentListingBasicSearch(this.myReportingCriteria, columnString, this.myDataTable, "ToBeUpdate");
                    // Checked after the fill, so the column is added only when the refilled table
                    // does not already contain it.
                    if (this.myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    {
                        this.AddNewColumn();
                    }
                    CommonFunction.GenerateMonthYear(this.myDataTable, "DocDate");
                    this.creditNoteGrid1.DataSource = this.myDataTable;
                    // A basic search drops the advanced criteria, so the next listing report is
                    // built from the basic criteria alone.
                    this.myAdvancedCriteria = null;
                }
                finally
                {
                    this.myInSearch = false;
                }
                FormInquiryEventArgs e = new FormInquiryEventArgs(this, this.myDataTable);
                this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Opens the report designer for the document-style report, the same report type name the
        /// print and preview buttons get when report type index 0 is chosen.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Credit Note Document", this.myDBSetting);
        }

        /// <summary>
        /// Opens the report designer for the listing-style report, the name the buttons get when
        /// report type index 1 is chosen.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Credit Note Listing", this.myDBSetting);
        }

        /// <summary>
        /// The null check skips the write while no criteria object exists. The index is cast
        /// straight to CancelledDocumentOption.
        /// </summary>
        private void cbCancelledStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption) this.cbCancelledStatus.SelectedIndex;
            }
        }

        /// <summary>
        /// Same pattern for group by. A change here alters oldGroupBy's comparison, so the next
        /// listing preview or print refetches.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.GroupBy = (ListingGroupByOption) this.cbEditGroupBy.SelectedIndex;
            }
        }

        /// <summary>
        /// Switches both buttons between the two report styles. Index 0 selects batch document
        /// printing with the Credit Note Document report, and index 1 selects the listing with the
        /// Credit Note Listing report. Any other index, including -1 when nothing is selected,
        /// changes nothing. Unlike the other handlers it has no null check, so it depends on
        /// LoadCriteria having assigned myReportingCriteria before setting this index.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbEditReportType.SelectedIndex == 0)
            {
                this.myReportingCriteria.ReportTypeOption = CreditNoteListingReportTypeOption.BatchPrintCreditNote;
                this.printButton1.ReportType = "Credit Note Document";
                this.printButton1.SetDBSetting(this.myDBSetting);
                this.previewButton1.ReportType = "Credit Note Document";
                this.previewButton1.SetDBSetting(this.myDBSetting);
            }
            else if (this.cbEditReportType.SelectedIndex == 1)
            {
                this.myReportingCriteria.ReportTypeOption = CreditNoteListingReportTypeOption.PrintCreditNoteListing;
                this.printButton1.ReportType = "Credit Note Listing";
                this.printButton1.SetDBSetting(this.myDBSetting);
                this.previewButton1.ReportType = "Credit Note Listing";
                this.previewButton1.SetDBSetting(this.myDBSetting);
            }
        }

        /// <summary>
        /// Writes the sort choice into the criteria, then mirrors it onto the grid. Index 1 sorts
        /// by DocDate ascending and clears any DocNo sort; index 0 does the reverse. With empty
        /// combo text or any other index, the grid sort is left alone. sbtnInquiry_Click_1 applies
        /// the same mapping after each search.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                // Writes only on a change, so reselecting the same option leaves the criteria
                // untouched.
                if (this.myReportingCriteria.SortBy != ((ListingSortByOption) this.cbEditSortBy.SelectedIndex))
                {
                    this.myReportingCriteria.SortBy = (ListingSortByOption) this.cbEditSortBy.SelectedIndex;
                }
                if (this.cbEditSortBy.Text != "")
                {
                    if (this.cbEditSortBy.SelectedIndex == 1)
                    {
                        this.creditNoteGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                        this.creditNoteGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                    }
                    else if (this.cbEditSortBy.SelectedIndex == 0)
                    {
                        this.creditNoteGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                        this.creditNoteGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the show-criteria check box into the criteria. The listing cache test compares
        /// this value, so toggling it forces a listing refetch.
        /// </summary>
        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (this.myReportingCriteria != null)
            {
                this.myReportingCriteria.IsShowCriteria = this.chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Handler for the report's check-before-export event, attached by the document-style
        /// preview. When the printed-document access option is on, each ticked row whose CN print
        /// count is above zero needs the printed-export right, and the row's DocNo is shown in the
        /// confirmation. The first refusal returns false and ends the loop. With the option off, or
        /// with no ticked rows, it returns true.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in this.myDataTable.Select("ToBeUpdate = True"))
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CN", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_EXPORT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_ExportPrintedDocument, new object[] { row["DocNo"].ToString() })))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Counterpart of CheckBeforeExport for printing from the preview window, using the
        /// printed-print right and message. Example: A is ticked and never printed, B is ticked and
        /// printed once. A passes the count test without any access call, and only B triggers the
        /// access check and can make the result false.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (DataRow row in this.myDataTable.Select("ToBeUpdate = True"))
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CN", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_PrintPrintedDocument, new object[] { row["DocNo"].ToString() })))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Draws the grid's group panel text through the shared helper, using this form's settings.
        /// </summary>
        private void creditNoteGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(sender, e, true, this.myDBSetting);
        }

        /// <summary>
        /// Saves the criteria on every Dispose call, whether disposing is true or false, and before
        /// components are released, so the next window opens with the last choices.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.SaveCriteria();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Function-key shortcuts: F9 runs the inquiry, F8 previews, F7 prints and F6 shows or
        /// hides the options. KeyPreview is set in InitializeComponent, so the form sees these keys
        /// before the focused control does. Each key clicks its button only when that button is
        /// enabled, so a disabled button cannot be triggered from the keyboard.
        /// </summary>
        private void FormCNPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F6) && this.sbtnToggleOptions.Enabled)
            {
                this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Runs when the form loads. It applies the module-dependent layout once, registers for
        /// later module changes, and then runs the OnFormInitialize hook with the layout already in
        /// place.
        /// </summary>
        private void FormCNPrintSearch_Load(object sender, EventArgs e)
        {
            this.SetModuleFeature();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);
            this.FormInitialize();
        }

        /// <summary>
        /// Hands the form to scripts through FormInitializeEventArgs; the script method is matched
        /// by name and parameter type.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Opens the credit note behind the focused row of whichever view has focus, which may be a
        /// detail view rather than the main one. GetDataRow yields null for a group row or when no
        /// row is focused, and then nothing opens.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView gridView = (ColumnView) this.creditNoteGrid1.GridControl.FocusedView;
            DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (dataRow != null)
            {
                string documentType = "CN";
                long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(this.myDBSetting, documentType, docKey);
            }
        }

        /// <summary>
        /// Drills down only when all three conditions hold: the left button was down, the click hit
        /// a data row, and the user has the drill-down right. Clicks on headers, on blank space or
        /// with another button do nothing.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (this.myMouseDownHelper.IsLeftMouseDown && GridViewUtils.GetGridHitInfo((GridView) sender).InRow && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// Designer layout. Besides placing controls, it wires every event handler and sets the
        /// grid's tick column to ToBeUpdate. It also turns on KeyPreview for the function keys and
        /// makes sbtnClose the cancel button, so Escape closes the form. The location selector
        /// starts as single-location here, and InitUserControls switches it to multi-location.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCreditNotePrintListing));
            this.panelCriteria = new PanelControl();
            this.gbReportOption = new GroupControl();
            this.label8 = new Label();
            this.label7 = new Label();
            this.cbEditGroupBy = new ComboBoxEdit();
            this.cbEditSortBy = new ComboBoxEdit();
            this.chkEditShowCriteria = new CheckEdit();
            this.cbEditReportType = new ComboBoxEdit();
            this.label9 = new Label();
            this.groupBox_SearchCriteria = new GroupControl();
            this.ucLocationSelector1 = new UCLocationSelector();
            this.lblSalesLocation = new Label();
            this.ucCreditNoteSelector1 = new UCCreditNoteSelector();
            this.lblArea = new Label();
            this.ucAreaSelector1 = new UCAreaSelector();
            this.lblCancelled = new Label();
            this.ucCurrencySelector1 = new UCCurrencySelector();
            this.label6 = new Label();
            this.lblCurrency = new Label();
            this.label5 = new Label();
            this.ucSalesAgentSelector1 = new UCSalesAgentSelector();
            this.label1 = new Label();
            this.ucDebtorSelector1 = new UCDebtorSelector();
            this.simpleButtonAdvanceSearch = new SimpleButton();
            this.label11 = new Label();
            this.ucDebtorTypeSelector1 = new UCDebtorTypeSelector();
            this.label3 = new Label();
            this.ucDateSelector1 = new UCDateSelector();
            this.cbCancelledStatus = new ComboBoxEdit();
            this.tabControl1 = new XtraTabControl();
            this.tabPage1 = new XtraTabPage();
            this.creditNoteGrid1 = new CreditNoteGrid();
            this.ucSearchResult1 = new UCSearchResult();
            this.tabPage2 = new XtraTabPage();
            this.memoEdit_Criteria = new MemoEdit();
            this.panel_Center = new PanelControl();
            this.panelCenter = new PanelControl();
            this.printButton1 = new PrintButton();
            this.previewButton1 = new PreviewButton();
            this.sbtnToggleOptions = new SimpleButton();
            this.sbtnClose = new SimpleButton();
            this.sbtnInquiry = new SimpleButton();
            this.barManager1 = new BarManager();
            this.bar2 = new Bar();
            this.barSubItem1 = new BarSubItem();
            this.barBtnDesignDocumentStyleReport = new BarButtonItem();
            this.barBtnDesignListingStyleReport = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.panelHeader1 = new PanelHeader();
            this.panelCriteria.BeginInit();
            this.panelCriteria.SuspendLayout();
            this.gbReportOption.BeginInit();
            this.gbReportOption.SuspendLayout();
            this.cbEditGroupBy.Properties.BeginInit();
            this.cbEditSortBy.Properties.BeginInit();
            this.chkEditShowCriteria.Properties.BeginInit();
            this.cbEditReportType.Properties.BeginInit();
            this.groupBox_SearchCriteria.BeginInit();
            this.groupBox_SearchCriteria.SuspendLayout();
            this.cbCancelledStatus.Properties.BeginInit();
            this.tabControl1.BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.memoEdit_Criteria.Properties.BeginInit();
            this.panel_Center.BeginInit();
            this.panel_Center.SuspendLayout();
            this.panelCenter.BeginInit();
            this.panelCenter.SuspendLayout();
            this.barManager1.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReportOption);
            this.panelCriteria.Controls.Add(this.cbEditReportType);
            this.panelCriteria.Controls.Add(this.label9);
            this.panelCriteria.Controls.Add(this.groupBox_SearchCriteria);
            this.panelCriteria.Name = "panelCriteria";
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Controls.Add(this.label8);
            this.gbReportOption.Controls.Add(this.label7);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Name = "gbReportOption";
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = Color.Transparent;
            this.label8.Name = "label8";
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = Color.Transparent;
            this.label7.Name = "label7";
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.AccessibleDescription = resources.GetString("cbEditGroupBy.Properties.AccessibleDescription");
            this.cbEditGroupBy.Properties.AccessibleName = resources.GetString("cbEditGroupBy.Properties.AccessibleName");
            this.cbEditGroupBy.Properties.AutoHeight = (bool) resources.GetObject("cbEditGroupBy.Properties.AutoHeight");
            this.cbEditGroupBy.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("cbEditGroupBy.Properties.Buttons")) });
            this.cbEditGroupBy.Properties.DropDownRows = 10;
            this.cbEditGroupBy.Properties.NullValuePrompt = resources.GetString("cbEditGroupBy.Properties.NullValuePrompt");
            this.cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("cbEditGroupBy.Properties.NullValuePromptShowForEmptyValue");
            this.cbEditGroupBy.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.AccessibleDescription = resources.GetString("cbEditSortBy.Properties.AccessibleDescription");
            this.cbEditSortBy.Properties.AccessibleName = resources.GetString("cbEditSortBy.Properties.AccessibleName");
            this.cbEditSortBy.Properties.AutoHeight = (bool) resources.GetObject("cbEditSortBy.Properties.AutoHeight");
            this.cbEditSortBy.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("cbEditSortBy.Properties.Buttons")) });
            this.cbEditSortBy.Properties.NullValuePrompt = resources.GetString("cbEditSortBy.Properties.NullValuePrompt");
            this.cbEditSortBy.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("cbEditSortBy.Properties.NullValuePromptShowForEmptyValue");
            this.cbEditSortBy.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.AccessibleDescription = resources.GetString("chkEditShowCriteria.Properties.AccessibleDescription");
            this.chkEditShowCriteria.Properties.AccessibleName = resources.GetString("chkEditShowCriteria.Properties.AccessibleName");
            this.chkEditShowCriteria.Properties.Appearance.BackColor = (Color) resources.GetObject("chkEditShowCriteria.Properties.Appearance.BackColor");
            this.chkEditShowCriteria.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("chkEditShowCriteria.Properties.Appearance.GradientMode");
            this.chkEditShowCriteria.Properties.Appearance.Image = (Image) resources.GetObject("chkEditShowCriteria.Properties.Appearance.Image");
            this.chkEditShowCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditShowCriteria.Properties.AutoHeight = (bool) resources.GetObject("chkEditShowCriteria.Properties.AutoHeight");
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueChecked");
            this.chkEditShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkEditShowCriteria.Properties.DisplayValueGrayed");
            this.chkEditShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkEditShowCriteria.Properties.DisplayValueUnchecked");
            this.chkEditShowCriteria.CheckedChanged += new EventHandler(this.chkEditShowCriteria_CheckedChanged);
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.AccessibleDescription = resources.GetString("cbEditReportType.Properties.AccessibleDescription");
            this.cbEditReportType.Properties.AccessibleName = resources.GetString("cbEditReportType.Properties.AccessibleName");
            this.cbEditReportType.Properties.AutoHeight = (bool) resources.GetObject("cbEditReportType.Properties.AutoHeight");
            this.cbEditReportType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("cbEditReportType.Properties.Buttons")) });
            this.cbEditReportType.Properties.NullValuePrompt = resources.GetString("cbEditReportType.Properties.NullValuePrompt");
            this.cbEditReportType.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("cbEditReportType.Properties.NullValuePromptShowForEmptyValue");
            this.cbEditReportType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new EventHandler(this.cbEditReportType_SelectedIndexChanged);
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = Color.Transparent;
            this.label9.Name = "label9";
            resources.ApplyResources(this.groupBox_SearchCriteria, "groupBox_SearchCriteria");
            this.groupBox_SearchCriteria.Controls.Add(this.ucLocationSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblSalesLocation);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCreditNoteSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblArea);
            this.groupBox_SearchCriteria.Controls.Add(this.ucAreaSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCancelled);
            this.groupBox_SearchCriteria.Controls.Add(this.ucCurrencySelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label6);
            this.groupBox_SearchCriteria.Controls.Add(this.lblCurrency);
            this.groupBox_SearchCriteria.Controls.Add(this.label5);
            this.groupBox_SearchCriteria.Controls.Add(this.ucSalesAgentSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label1);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.simpleButtonAdvanceSearch);
            this.groupBox_SearchCriteria.Controls.Add(this.label11);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDebtorTypeSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.label3);
            this.groupBox_SearchCriteria.Controls.Add(this.ucDateSelector1);
            this.groupBox_SearchCriteria.Controls.Add(this.cbCancelledStatus);
            this.groupBox_SearchCriteria.Name = "groupBox_SearchCriteria";
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = UCLocationType.SingleLocationFilter;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
            this.lblSalesLocation.BackColor = Color.Transparent;
            this.lblSalesLocation.Name = "lblSalesLocation";
            resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
            this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.BackColor = Color.Transparent;
            this.lblArea.Name = "lblArea";
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = Color.Transparent;
            this.lblCancelled.Name = "lblCancelled";
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = Color.Transparent;
            this.label6.Name = "label6";
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.BackColor = Color.Transparent;
            this.lblCurrency.Name = "lblCurrency";
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = Color.Transparent;
            this.label5.Name = "label5";
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new EventHandler(this.simpleButtonAdvanceSearch_Click_1);
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = Color.Transparent;
            this.label11.Name = "label11";
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.Name = "label3";
            resources.ApplyResources(this.ucDateSelector1, "ucDateSelector1");
            this.ucDateSelector1.Name = "ucDateSelector1";
            resources.ApplyResources(this.cbCancelledStatus, "cbCancelledStatus");
            this.cbCancelledStatus.Name = "cbCancelledStatus";
            this.cbCancelledStatus.Properties.AccessibleDescription = resources.GetString("cbCancelledStatus.Properties.AccessibleDescription");
            this.cbCancelledStatus.Properties.AccessibleName = resources.GetString("cbCancelledStatus.Properties.AccessibleName");
            this.cbCancelledStatus.Properties.AutoHeight = (bool) resources.GetObject("cbCancelledStatus.Properties.AutoHeight");
            this.cbCancelledStatus.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines) resources.GetObject("cbCancelledStatus.Properties.Buttons")) });
            this.cbCancelledStatus.Properties.NullValuePrompt = resources.GetString("cbCancelledStatus.Properties.NullValuePrompt");
            this.cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("cbCancelledStatus.Properties.NullValuePromptShowForEmptyValue");
            this.cbCancelledStatus.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cbCancelledStatus.SelectedIndexChanged += new EventHandler(this.cbCancelledStatus_SelectedIndexChanged);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage1;
            this.tabControl1.TabPages.AddRange(new XtraTabPage[] { this.tabPage1, this.tabPage2 });
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.creditNoteGrid1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.creditNoteGrid1, "creditNoteGrid1");
            this.creditNoteGrid1.Name = "creditNoteGrid1";
            this.creditNoteGrid1.ShowTickColumn = true;
            this.creditNoteGrid1.ShowTransferColumnsInCustomizationForm = false;
            this.creditNoteGrid1.TickColumnFieldName = "ToBeUpdate";
            this.creditNoteGrid1.ReloadAllColumnsEvent += new EventHandler(this.ReloadAllColumns);
            this.creditNoteGrid1.DrawGroupPanelEvent += new CustomDrawEventHandler(this.creditNoteGrid1_DrawGroupPanelEvent);
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = (Color) resources.GetObject("ucSearchResult1.Appearance.BackColor");
            this.ucSearchResult1.Appearance.BackColor2 = (Color) resources.GetObject("ucSearchResult1.Appearance.BackColor2");
            this.ucSearchResult1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("ucSearchResult1.Appearance.GradientMode");
            this.ucSearchResult1.Appearance.Image = (Image) resources.GetObject("ucSearchResult1.Appearance.Image");
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.AccessibleDescription = resources.GetString("memoEdit_Criteria.Properties.AccessibleDescription");
            this.memoEdit_Criteria.Properties.AccessibleName = resources.GetString("memoEdit_Criteria.Properties.AccessibleName");
            this.memoEdit_Criteria.Properties.Appearance.Font = (Font) resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font");
            this.memoEdit_Criteria.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("memoEdit_Criteria.Properties.Appearance.GradientMode");
            this.memoEdit_Criteria.Properties.Appearance.Image = (Image) resources.GetObject("memoEdit_Criteria.Properties.Appearance.Image");
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.NullValuePrompt = resources.GetString("memoEdit_Criteria.Properties.NullValuePrompt");
            this.memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("memoEdit_Criteria.Properties.NullValuePromptShowForEmptyValue");
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            resources.ApplyResources(this.panel_Center, "panel_Center");
            this.panel_Center.BorderStyle = BorderStyles.NoBorder;
            this.panel_Center.Controls.Add(this.tabControl1);
            this.panel_Center.Name = "panel_Center";
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.BorderStyle = BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.sbtnClose);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            this.panelCenter.Name = "panelCenter";
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new PrintEventHandler(this.printButton1_Print_1);
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new PrintEventHandler(this.previewButton1_Preview_1);
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new EventHandler(this.sbtnToggleOptions_Click_1);
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new EventHandler(this.sbtnClose_Click_1);
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new EventHandler(this.sbtnInquiry_Click_1);
            this.barManager1.Bars.AddRange(new Bar[] { this.bar2 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] { this.barSubItem1, this.barBtnDesignDocumentStyleReport, this.barBtnDesignListingStyleReport });
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 3;
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barSubItem1, true) });
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barBtnDesignDocumentStyleReport), new LinkPersistInfo(this.barBtnDesignListingStyleReport) });
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 1;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 2;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("barDockControlTop.Appearance.GradientMode");
            this.barDockControlTop.Appearance.Image = (Image) resources.GetObject("barDockControlTop.Appearance.Image");
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("barDockControlBottom.Appearance.GradientMode");
            this.barDockControlBottom.Appearance.Image = (Image) resources.GetObject("barDockControlBottom.Appearance.Image");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("barDockControlLeft.Appearance.GradientMode");
            this.barDockControlLeft.Appearance.Image = (Image) resources.GetObject("barDockControlLeft.Appearance.Image");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("barDockControlRight.Appearance.GradientMode");
            this.barDockControlRight.Appearance.Image = (Image) resources.GetObject("barDockControlRight.Appearance.Image");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Credit_Note.htm#sal018";
            this.panelHeader1.Name = "panelHeader1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnClose;
            base.Controls.Add(this.panel_Center);
            base.Controls.Add(this.panelCenter);
            base.Controls.Add(this.panelCriteria);
            base.Controls.Add(this.panelHeader1);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.KeyPreview = true;
            base.Name = "FormCreditNotePrintListing";
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.Load += new EventHandler(this.FormCNPrintSearch_Load);
            this.panelCriteria.EndInit();
            this.panelCriteria.ResumeLayout(false);
            this.panelCriteria.PerformLayout();
            this.gbReportOption.EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            this.cbEditGroupBy.Properties.EndInit();
            this.cbEditSortBy.Properties.EndInit();
            this.chkEditShowCriteria.Properties.EndInit();
            this.cbEditReportType.Properties.EndInit();
            this.groupBox_SearchCriteria.EndInit();
            this.groupBox_SearchCriteria.ResumeLayout(false);
            this.groupBox_SearchCriteria.PerformLayout();
            this.cbCancelledStatus.Properties.EndInit();
            this.tabControl1.EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.memoEdit_Criteria.Properties.EndInit();
            this.panel_Center.EndInit();
            this.panel_Center.ResumeLayout(false);
            this.panelCenter.EndInit();
            this.panelCenter.ResumeLayout(false);
            this.barManager1.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Hands each filter selector the matching filter object from myReportingCriteria, so the
        /// selectors and the persisted criteria share those objects. It must run after LoadCriteria
        /// has created the criteria.
        /// </summary>
        private void InitUserControls()
        {
            this.ucCurrencySelector1.Initialize(this.myDBSetting, this.myReportingCriteria.CurrencyFilter);
            this.ucDateSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DateFilter);
            this.ucDebtorSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DebtorFilter);
            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.AgentFilter);
            this.ucCreditNoteSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DocumentFilter);
            this.ucAreaSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.AreaFilter);
            this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.DebtorTypeFilter);
            this.ucLocationSelector1.Initialize(this.myDBSetting, this.myReportingCriteria.SalesLocationFilter);
            // Set after Initialize, replacing the single-location type set in the designer.
            this.ucLocationSelector1.LocationType = UCLocationType.MultiLocationFilter;
        }

        /// <summary>
        /// Module listener callback. It queues SetModuleFeature with BeginInvoke instead of calling
        /// it directly, so the layout change runs on the form's UI thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            base.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Loads the criteria saved under the same file name SaveCriteria writes, or starts from a
        /// new default object when nothing is returned. Each stored enum is cast to int and used as
        /// a combo index, so enum value n selects item n. Setting the indexes fires the change
        /// handlers, which write the same values back and set the print and preview report types.
        /// </summary>
        private void LoadCriteria()
        {
            this.myReportingCriteria = (CreditNoteReportingCriteria) CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(this.myDBSetting, "CreditNoteDocumentListingReport.setting");
            if (this.myReportingCriteria == null)
            {
                this.myReportingCriteria = new CreditNoteReportingCriteria();
            }
            this.cbEditGroupBy.SelectedIndex = (int) this.myReportingCriteria.GroupBy;
            this.cbEditSortBy.SelectedIndex = (int) this.myReportingCriteria.SortBy;
            this.ucSearchResult1.KeepSearchResult = this.myReportingCriteria.KeepSearchResult;
            this.cbEditReportType.SelectedIndex = (int) this.myReportingCriteria.ReportTypeOption;
            this.chkEditShowCriteria.Checked = this.myReportingCriteria.IsShowCriteria;
            this.cbCancelledStatus.SelectedIndex = (int) this.myReportingCriteria.IsPrintCancelled;
        }

        /// <summary>
        /// Grid request to load all columns. It turns myLoadAllColumns on for the rest of the
        /// form's life and reruns the basic search with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            this.BasicSearch(true);
        }

        private void sbtnClose_Click_1(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Runs the basic search once a report type is chosen. It logs the inquiry with the
        /// readable criteria, reapplies the sort-by choice to the grid and ticks all rows. It also
        /// shows the criteria text on the second tab and enables the options toggle when the grid
        /// has a data source. If BasicSearch throws, none of the later steps run.
        /// </summary>
        private void sbtnInquiry_Click_1(object sender, EventArgs e)
        {
            // Empty report type text means no report style is chosen. The search is refused
            // because preview and print branch on that index.
            if (this.cbEditReportType.Text == "")
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString((Enum) CreditNoteStringId.InfoMessage_ReportTypeDoesNotSelected, new object[0]));
            }
            else
            {
                this.BasicSearch(this.myLoadAllColumns);
                // Logged after BasicSearch returns, even when the search was skipped because one
                // was already running.
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, string.Empty, 0L, 0L, Localizer.GetString((Enum) CreditNoteString.InquiredPrintCreditNoteListing, new object[] { this.myUserAuthentication.LoginUserID }), this.myReportingCriteria.ReadableText);
                if (this.cbEditSortBy.Text != "")
                {
                    if (this.cbEditSortBy.SelectedIndex == 1)
                    {
                        this.creditNoteGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                        this.creditNoteGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                    }
                    else if (this.cbEditSortBy.SelectedIndex == 0)
                    {
                        this.creditNoteGrid1.GridView.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                        this.creditNoteGrid1.GridView.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                    }
                }
                this.ucSearchResult1.CheckAll();
                // Shows the basic criteria text on the criteria tab, replacing any advanced
                // criteria text shown there before.
                this.memoEdit_Criteria.Lines = this.myReportingCriteria.ReadableTextArray;
                this.sbtnToggleOptions.Enabled = this.creditNoteGrid1.DataSource != null;
            }
        }

        /// <summary>
        /// Shows or hides the criteria panel and relabels the button with the action it now offers:
        /// Hide while the panel is visible, Show while it is hidden.
        /// </summary>
        private void sbtnToggleOptions_Click_1(object sender, EventArgs e)
        {
            this.panelCriteria.Visible = !this.panelCriteria.Visible;
            if (this.panelCriteria.Visible)
            {
                this.sbtnToggleOptions.Text = Localizer.GetString((Enum) CreditNoteStringId.Code_HideOptions, new object[0]);
            }
            else
            {
                this.sbtnToggleOptions.Text = Localizer.GetString((Enum) CreditNoteStringId.Code_ShowOptions, new object[0]);
            }
        }

        private void simpleButtonAdvanceSearch_Click_1(object sender, EventArgs e)
        {
            this.AdvancedSearch();
        }

        /// <summary>
        /// Previews the ticked credit notes in the chosen style. With nothing ticked it shows a
        /// message and sets DialogResult to None, so the click does not close the form. Document
        /// style needs the preview right and asks again for each ticked note already printed. It
        /// then reuses or refetches the cached data source and attaches the print and export
        /// checks. Listing style needs the listing preview right and caches on the keys plus the
        /// group, sort and show-criteria options.
        /// </summary>
        private void previewButton1_Preview_1(object sender, PrintEventArgs e)
        {
            long[] selectedDocKeys = this.GetSelectedDocKeys();
            if (selectedDocKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum) CreditNoteStringId.ErrorMessage_CreditNoteDoesNotSelected, new object[0]));
                base.DialogResult = DialogResult.None;
            }
            else
            {
                Cursor previousCursor;
                bool mustRefetch;
                DataRow[] checkedRows;
                // Only indexes 0 and 1 do anything; with any other report type index the click
                // ends here without a message.
                if (this.cbEditReportType.SelectedIndex == 0)
                {
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PREVIEW", this))
                    {
                        return;
                    }
                    // Same already-printed loop as CheckBeforePrint, but with the preview right
                    // and message; the first refusal ends the preview before the cursor changes.
                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (DataRow row in this.myDataTable.Select("ToBeUpdate = True"))
                        {
                            if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CN", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PREVIEW", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_PreviewPrintedDocument, new object[] { row["DocNo"].ToString() })))
                            {
                                return;
                            }
                        }
                    }
                    previousCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    mustRefetch = false;
                    checkedRows = this.myDataTable.Select("ToBeUpdate = TRUE");
                    // The cached document data source is reused only when the last fetch was
                    // document-style (oldReportType 0) and the ticked rows match oldDocKeyList. A
                    // match means the same count, with every ticked DocKey, compared as a string,
                    // already in the list. Any other case sets mustRefetch and refetches. This includes
                    // the first preview after a search, because every search empties the list.
                    if ((checkedRows.Length == this.oldDocKeyList.Count) && (this.oldReportType == 0))
                    {
                        foreach (DataRow checkedRow in checkedRows)
                        {
                            if (!this.oldDocKeyList.Contains(checkedRow["DocKey"].ToString()))
                            {
                                mustRefetch = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mustRefetch = true;
                    }
                    if (mustRefetch)
                    {
                        // The key list is rebuilt from the same checkedRows used in the test above,
                        // so the next test compares like with like. oldReportType records which
                        // kind of data oldDataSource now holds, because preview and print share
                        // this cache.
                        this.oldDataSource = this.myCommand.GetReportDataSource(selectedDocKeys, this.CreditNoteReportingCriteria);
                        this.oldDocKeyList = new ArrayList();
                        foreach (DataRow checkedRow in checkedRows)
                        {
                            this.oldDocKeyList.Add(checkedRow["DocKey"].ToString());
                        }
                        this.oldReportType = 0;
                    }
                    ReportInfo info = new ReportInfo(Localizer.GetString((Enum) CreditNoteString.BatchPrintCreditNote, new object[0]), "INV_SALES_CN_DOC_REPORT_PRINT", "INV_SALES_CN_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                    info.UpdatePrintCountTableName = "CN";
                    // Attaching these handlers makes printing or exporting from inside the preview
                    // run CheckBeforePrint or CheckBeforeExport, after this method's own check.
                    info.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
                    info.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
                    ReportTool.PreviewReport(this.previewButton1.ReportType, this.oldDataSource, this.myDBSetting, e.DefaultReport, false, this.myCommand.GetBasicReportOption(), info);
                    Cursor.Current = previousCursor;
                }
                else if (this.cbEditReportType.SelectedIndex == 1)
                {
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_LISTING_REPORT_PREVIEW", this))
                    {
                        return;
                    }
                    Cursor previousListingCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    bool mustRefetchListing = false;
                    DataRow[] checkedListingRows = this.myDataTable.Select("ToBeUpdate = TRUE");
                    // The listing cache is reused only when the tick count matches, oldReportType
                    // is 1, and the group by, sort by and show-criteria values all equal those of
                    // the last listing fetch. Example: after a listing preview of keys 5 and 9,
                    // changing only the group by combo fails this test and forces a refetch, even
                    // with the same ticks.
                    if (((checkedListingRows.Length == this.oldDocKeyList.Count) && (this.oldGroupBy == this.myReportingCriteria.GroupBy)) && ((this.oldSortBy == this.myReportingCriteria.SortBy) && (this.oldReportType == 1)) && (this.oldShowCriteria == this.myReportingCriteria.IsShowCriteria))
                    {
                        foreach (DataRow checkedRow in checkedListingRows)
                        {
                            if (!this.oldDocKeyList.Contains(checkedRow["DocKey"].ToString()))
                            {
                                mustRefetchListing = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mustRefetchListing = true;
                    }
                    if (mustRefetchListing)
                    {
                        // The options are stored together with the new key list and oldReportType
                        // 1, so the next test compares against what this data source was built
                        // from.
                        this.oldGroupBy = this.myReportingCriteria.GroupBy;
                        this.oldSortBy = this.myReportingCriteria.SortBy;
                        this.oldShowCriteria = this.myReportingCriteria.IsShowCriteria;
                        // Passes myAdvancedCriteria, which is null after a basic search and holds
                        // the dialog's criteria after an advanced one.
                        this.oldDataSource = this.myCommand.GetDocumentListingReportDataSource(selectedDocKeys, this.CreditNoteReportingCriteria, this.myAdvancedCriteria);
                        this.oldDocKeyList = new ArrayList();
                        foreach (DataRow checkedRow in checkedListingRows)
                        {
                            this.oldDocKeyList.Add(checkedRow["DocKey"].ToString());
                        }
                        this.oldReportType = 1;
                    }
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString((Enum) CreditNoteString.PrintCreditNoteListing, new object[0]), "INV_SALES_CN_LISTING_REPORT_PRINT", "INV_SALES_CN_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                    ReportTool.PreviewReport(this.previewButton1.ReportType, this.oldDataSource, this.myDBSetting, e.DefaultReport, false, this.myCommand.GetBasicReportOption(), reportInfo);
                    Cursor.Current = previousListingCursor;
                }
            }
        }

        /// <summary>
        /// Prints the ticked credit notes directly. It follows the same selection check, cache test
        /// and refetch as the preview handler, so either button can reuse a data source the other
        /// one fetched. It checks the print rights instead of the preview rights and calls
        /// PrintReport without attaching check-before handlers to the ReportInfo.
        /// </summary>
        private void printButton1_Print_1(object sender, PrintEventArgs e)
        {
            long[] selectedDocKeys = this.GetSelectedDocKeys();
            if (selectedDocKeys.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString((Enum) CreditNoteStringId.ErrorMessage_CreditNoteDoesNotSelected, new object[0]));
                base.DialogResult = DialogResult.None;
            }
            else
            {
                Cursor previousCursor;
                bool mustRefetch;
                DataRow[] checkedRows;
                if (this.cbEditReportType.SelectedIndex == 0)
                {
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PRINT", this))
                    {
                        return;
                    }
                    // The confirmation for each already-printed note happens here, before printing
                    // starts; the first refusal cancels the whole print.
                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (DataRow row in this.myDataTable.Select("ToBeUpdate = True"))
                        {
                            if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CN", CYDETOR.Data.Convert.ToInt64(row["DocKey"])) > 0) && !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", this, Localizer.GetString(InvoicingStringId.ConfirmMessage_PrintPrintedDocument, new object[] { row["DocNo"].ToString() })))
                            {
                                return;
                            }
                        }
                    }
                    previousCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    mustRefetch = false;
                    checkedRows = this.myDataTable.Select("ToBeUpdate = TRUE");
                    // Example: a document-style preview fetched keys 5 and 9. Printing the same
                    // two ticks finds count 2, oldReportType 0 and both keys in the list, so the
                    // preview's data source is printed without a new fetch.
                    if ((checkedRows.Length == this.oldDocKeyList.Count) && (this.oldReportType == 0))
                    {
                        foreach (DataRow checkedRow in checkedRows)
                        {
                            if (!this.oldDocKeyList.Contains(checkedRow["DocKey"].ToString()))
                            {
                                mustRefetch = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mustRefetch = true;
                    }
                    if (mustRefetch)
                    {
                        this.oldDataSource = this.myCommand.GetReportDataSource(selectedDocKeys, this.CreditNoteReportingCriteria);
                        this.oldDocKeyList = new ArrayList();
                        foreach (DataRow checkedRow in checkedRows)
                        {
                            this.oldDocKeyList.Add(checkedRow["DocKey"].ToString());
                        }
                        this.oldReportType = 0;
                    }
                    ReportInfo info = new ReportInfo(Localizer.GetString((Enum) CreditNoteString.BatchPrintCreditNote, new object[0]), "INV_SALES_CN_DOC_REPORT_PRINT", "INV_SALES_CN_DOC_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                    // Print counts are updated against the CN table, as in the document-style
                    // preview.
                    info.UpdatePrintCountTableName = "CN";
                    ReportTool.PrintReport(this.printButton1.ReportType, this.oldDataSource, this.myDBSetting, e.DefaultReport, this.myCommand.GetBasicReportOption(), info);
                    Cursor.Current = previousCursor;
                }
                else if (this.cbEditReportType.SelectedIndex == 1)
                {
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_LISTING_REPORT_PRINT", this))
                    {
                        return;
                    }
                    Cursor previousListingCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    bool mustRefetchListing = false;
                    DataRow[] checkedListingRows = this.myDataTable.Select("ToBeUpdate = TRUE");
                    // Same listing cache test as in the preview, so a listing fetched by the
                    // preview is reused here when nothing has changed.
                    if (((checkedListingRows.Length == this.oldDocKeyList.Count) && (this.oldGroupBy == this.myReportingCriteria.GroupBy)) && ((this.oldSortBy == this.myReportingCriteria.SortBy) && (this.oldReportType == 1)) && (this.oldShowCriteria == this.myReportingCriteria.IsShowCriteria))
                    {
                        foreach (DataRow checkedRow in checkedListingRows)
                        {
                            if (!this.oldDocKeyList.Contains(checkedRow["DocKey"].ToString()))
                            {
                                mustRefetchListing = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        mustRefetchListing = true;
                    }
                    if (mustRefetchListing)
                    {
                        this.oldGroupBy = this.myReportingCriteria.GroupBy;
                        this.oldSortBy = this.myReportingCriteria.SortBy;
                        this.oldShowCriteria = this.myReportingCriteria.IsShowCriteria;
                        this.oldDataSource = this.myCommand.GetDocumentListingReportDataSource(selectedDocKeys, this.CreditNoteReportingCriteria, this.myAdvancedCriteria);
                        this.oldDocKeyList = new ArrayList();
                        foreach (DataRow checkedRow in checkedListingRows)
                        {
                            this.oldDocKeyList.Add(checkedRow["DocKey"].ToString());
                        }
                        this.oldReportType = 1;
                    }
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString((Enum) CreditNoteString.PrintCreditNoteListing, new object[0]), "INV_SALES_CN_LISTING_REPORT_PRINT", "INV_SALES_CN_LISTING_REPORT_EXPORT", this.myReportingCriteria.ReadableText);
                    ReportTool.PrintReport(this.printButton1.ReportType, this.oldDataSource, this.myDBSetting, e.DefaultReport, this.myCommand.GetBasicReportOption(), reportInfo);
                    Cursor.Current = previousListingCursor;
                }
            }
        }

        /// <summary>
        /// Writes the whole myReportingCriteria object, which holds the filter objects handed to
        /// the selectors, to the settings file that LoadCriteria reads.
        /// </summary>
        private void SaveCriteria()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myReportingCriteria, "CreditNoteDocumentListingReport.setting");
        }

        /// <summary>
        /// Lays out the search criteria group for the enabled modules. The four branches cover
        /// every combination of multi-currency and multi-location, so exactly one of them runs.
        /// Visible rows are stacked about 22 design units apart from y 132. When rows are hidden,
        /// the area, cancelled and advance search controls move up and the group and panel get
        /// shorter. Every design coordinate is scaled by AutoScaleDimensions divided by 96.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            // Neither module: the currency and location rows are hidden, area moves to the first
            // row and cancelled to the second, and the group and panel are 180 and 220 design
            // units high.
            if (!controller.MultiCurrency.Enable && !controller.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;
                // Example: with AutoScaleDimensions of 120 by 120, X = round(120 / 96 * 8) = 10
                // and Y = round(120 / 96 * 132) = 165. At 96 by 96 the design values are used
                // unchanged.
                int lblAreaX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblAreaY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 132f)));
                this.lblArea.Location = new System.Drawing.Point(lblAreaX, lblAreaY);
                int ucAreaSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucAreaSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 130f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucAreaSelector1X, ucAreaSelector1Y);
                int lblCancelledX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCancelledY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 154f)));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledX, lblCancelledY);
                int cbCancelledStatusX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int cbCancelledStatusY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 152f)));
                this.cbCancelledStatus.Location = new System.Drawing.Point(cbCancelledStatusX, cbCancelledStatusY);
                // The advance search button shares the cancelled status row, at design x 382.
                int simpleButtonAdvanceSearchX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 382f)));
                int simpleButtonAdvanceSearchY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 152f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchX, simpleButtonAdvanceSearchY);
                int groupBox_SearchCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 506f)));
                int groupBox_SearchCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 180f)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteriaWidth, groupBox_SearchCriteriaHeight);
                int panelCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 792f)));
                int panelCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 220f)));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaWidth, panelCriteriaHeight);
            }
            else if (controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblSalesLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;
                int lblCurrencyX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCurrencyY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 132f)));
                this.lblCurrency.Location = new System.Drawing.Point(lblCurrencyX, lblCurrencyY);
                int ucCurrencySelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucCurrencySelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 130f)));
                this.ucCurrencySelector1.Location = new System.Drawing.Point(ucCurrencySelector1X, ucCurrencySelector1Y);
                int lblAreaX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblAreaY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 154f)));
                this.lblArea.Location = new System.Drawing.Point(lblAreaX, lblAreaY);
                int ucAreaSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucAreaSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 152f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucAreaSelector1X, ucAreaSelector1Y);
                int lblSalesLocationX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblSalesLocationY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 176f)));
                this.lblSalesLocation.Location = new System.Drawing.Point(lblSalesLocationX, lblSalesLocationY);
                int ucLocationSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucLocationSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 174f)));
                this.ucLocationSelector1.Location = new System.Drawing.Point(ucLocationSelector1X, ucLocationSelector1Y);
                int lblCancelledX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCancelledY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 200f)));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledX, lblCancelledY);
                int cbCancelledStatusX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int cbCancelledStatusY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 198f)));
                this.cbCancelledStatus.Location = new System.Drawing.Point(cbCancelledStatusX, cbCancelledStatusY);
                int simpleButtonAdvanceSearchX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 382f)));
                int simpleButtonAdvanceSearchY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 196f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchX, simpleButtonAdvanceSearchY);
                int groupBox_SearchCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 506f)));
                int groupBox_SearchCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 224f)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteriaWidth, groupBox_SearchCriteriaHeight);
                int panelCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 792f)));
                int panelCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 266f)));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaWidth, panelCriteriaHeight);
            }
            else if (controller.MultiCurrency.Enable && !controller.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.lblSalesLocation.Visible = false;
                this.ucLocationSelector1.Visible = false;
                int lblCurrencyX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCurrencyY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 132f)));
                this.lblCurrency.Location = new System.Drawing.Point(lblCurrencyX, lblCurrencyY);
                int ucCurrencySelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucCurrencySelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 130f)));
                this.ucCurrencySelector1.Location = new System.Drawing.Point(ucCurrencySelector1X, ucCurrencySelector1Y);
                int lblAreaX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblAreaY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 154f)));
                this.lblArea.Location = new System.Drawing.Point(lblAreaX, lblAreaY);
                int ucAreaSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucAreaSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 152f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucAreaSelector1X, ucAreaSelector1Y);
                int lblCancelledX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCancelledY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 176f)));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledX, lblCancelledY);
                int cbCancelledStatusX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int cbCancelledStatusY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 174f)));
                this.cbCancelledStatus.Location = new System.Drawing.Point(cbCancelledStatusX, cbCancelledStatusY);
                int simpleButtonAdvanceSearchX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 382f)));
                int simpleButtonAdvanceSearchY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 172f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchX, simpleButtonAdvanceSearchY);
                int groupBox_SearchCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 506f)));
                int groupBox_SearchCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 200f)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteriaWidth, groupBox_SearchCriteriaHeight);
                int panelCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 792f)));
                int panelCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 240f)));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaWidth, panelCriteriaHeight);
            }
            else if (!controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)
            {
                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.lblSalesLocation.Visible = true;
                this.ucLocationSelector1.Visible = true;
                int lblAreaX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblAreaY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 132f)));
                this.lblArea.Location = new System.Drawing.Point(lblAreaX, lblAreaY);
                int ucAreaSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucAreaSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 130f)));
                this.ucAreaSelector1.Location = new System.Drawing.Point(ucAreaSelector1X, ucAreaSelector1Y);
                int lblSalesLocationX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblSalesLocationY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 154f)));
                this.lblSalesLocation.Location = new System.Drawing.Point(lblSalesLocationX, lblSalesLocationY);
                int ucLocationSelector1X = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int ucLocationSelector1Y = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 152f)));
                this.ucLocationSelector1.Location = new System.Drawing.Point(ucLocationSelector1X, ucLocationSelector1Y);
                int lblCancelledX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 8f)));
                int lblCancelledY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 176f)));
                this.lblCancelled.Location = new System.Drawing.Point(lblCancelledX, lblCancelledY);
                int cbCancelledStatusX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 132f)));
                int cbCancelledStatusY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 174f)));
                this.cbCancelledStatus.Location = new System.Drawing.Point(cbCancelledStatusX, cbCancelledStatusY);
                int simpleButtonAdvanceSearchX = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 382f)));
                int simpleButtonAdvanceSearchY = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 172f)));
                this.simpleButtonAdvanceSearch.Location = new System.Drawing.Point(simpleButtonAdvanceSearchX, simpleButtonAdvanceSearchY);
                int groupBox_SearchCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 506f)));
                int groupBox_SearchCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 200f)));
                this.groupBox_SearchCriteria.Size = new System.Drawing.Size(groupBox_SearchCriteriaWidth, groupBox_SearchCriteriaHeight);
                int panelCriteriaWidth = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Width / 96f * 792f)));
                int panelCriteriaHeight = System.Convert.ToInt32(System.Math.Round((double) (base.AutoScaleDimensions.Height / 96f * 240f)));
                this.panelCriteria.Size = new System.Drawing.Size(panelCriteriaWidth, panelCriteriaHeight);
            }
        }

        public long[] GetSelectedDocKeys()
        {
            GridViewUtils.UpdateData(this.creditNoteGrid1.GridView);
            long[] selectedDocKeys = new long[0];
            // Returns an empty array, never null, when no row is ticked, whichever row has focus.
            // Callers then show the not-selected message.
            // UpdateData runs first so a tick still being edited is counted.
            if (this.myDataTable.Select("ToBeUpdate = True").Length != 0)
            {
                selectedDocKeys = DataTableHelper.GetSelectedKeyArray("ToBeUpdate", "DocKey", this.myDataTable);
            }
            return selectedDocKeys;
        }

        /// <summary>
        /// Lists the DocNo of each ticked row in table order. Deleted rows and rows with a null
        /// tick are skipped, so a null counts as unticked instead of reaching ToBoolean. EndEdit
        /// commits the grid's pending edit first.
        /// </summary>
        public string[] GetSelectedDocNos()
        {
            this.creditNoteGrid1.EndEdit();
            List<string> list = new List<string>();
            foreach (DataRow row in this.myDataTable.Rows)
            {
                if (((row.RowState != DataRowState.Deleted) && !row.IsNull("ToBeUpdate")) && System.Convert.ToBoolean(row["ToBeUpdate"]))
                {
                    list.Add(row["DocNo"].ToString());
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Shows the two report designer menu items only to users with the report tool right, then
        /// applies the location restriction. When filtering by user location is on, the selector is
        /// fixed to a range from and to the user's main location and disabled. Otherwise the else
        /// branch only re-enables it and does not change its filter. It runs from the constructor
        /// and again from the access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool accessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignDocumentStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
            this.barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
            if (this.ucLocationSelector1 != null)
            {
                this.myFilterByLocation = SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
                if (this.myFilterByLocation)
                {
                    this.ucLocationSelector1.Filter.Type = FilterType.Range;
                    this.ucLocationSelector1.Filter.From = this.myUserAuthentication.MainLocation;
                    this.ucLocationSelector1.Filter.To = this.myUserAuthentication.MainLocation;
                    this.ucLocationSelector1.ApplyFilter();
                    this.ucLocationSelector1.Enabled = false;
                }
                else
                {
                    this.ucLocationSelector1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the live criteria object, not a copy, so changes made through it affect the next
        /// search and are saved on Dispose.
        /// </summary>
        public CreditNoteReportingCriteria CreditNoteReportingCriteria
        {
            get
            {
                return this.myReportingCriteria;
            }
        }

        /// <summary>
        /// The same table the grid is bound to; rows added or changed through it show in the grid
        /// and in the ticked selection.
        /// </summary>
        public DataTable MasterDataTable
        {
            get
            {
                return this.myDataTable;
            }
        }

        /// <summary>
        /// Base of the script event arguments. As a nested class it can read the form's private
        /// fields. It hands out the live command, settings, grid control and panels rather than
        /// copies, so a script can add controls or change the grid directly.
        /// </summary>
        public class FormEventArgs
        {
            private FormCreditNotePrintListing myForm;

            public FormEventArgs(FormCreditNotePrintListing form)
            {
                this.myForm = form;
            }

            public CreditNoteListingReport Command
            {
                get
                {
                    return this.myForm.myCommand;
                }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return this.myForm.myDBSetting;
                }
            }

            public GridControl GridControl
            {
                get
                {
                    return this.myForm.creditNoteGrid1.GridControl;
                }
            }

            public FormCreditNotePrintListing Form
            {
                get
                {
                    return this.myForm;
                }
            }

            /// <summary>
            /// PanelButtons is panelCenter, the strip with the print, preview, options, close and
            /// inquiry buttons. panel_Center is a different panel that holds the tab control.
            /// </summary>
            public PanelControl PanelButtons
            {
                get
                {
                    return this.myForm.panelCenter;
                }
            }

            public PanelControl PanelCriteria
            {
                get
                {
                    return this.myForm.panelCriteria;
                }
            }

            /// <summary>
            /// The tab control that holds the grid tab and the criteria text tab.
            /// </summary>
            public XtraTabControl TabControl
            {
                get
                {
                    return this.myForm.tabControl1;
                }
            }
        }

        /// <summary>
        /// Argument for OnFormInitialize, run from the Load handler; it adds nothing to the base.
        /// </summary>
        public class FormInitializeEventArgs : FormCreditNotePrintListing.FormEventArgs
        {
            public FormInitializeEventArgs(FormCreditNotePrintListing form) : base(form)
            {
            }
        }

        /// <summary>
        /// Argument for OnFormInquiry, raised after basic and advanced searches with the result
        /// table.
        /// </summary>
        public class FormInquiryEventArgs : FormCreditNotePrintListing.FormEventArgs
        {
            private DataTable myResultTable;

            /// <summary>
            /// Both callers pass myDataTable itself, so resultTable is the table the grid shows.
            /// </summary>
            public FormInquiryEventArgs(FormCreditNotePrintListing form, DataTable resultTable) : base(form)
            {
                this.myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return this.myResultTable;
                }
            }
        }
    }
}
