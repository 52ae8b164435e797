/*
 * Lets a user filter credit note documents, list them in a grid with a check column, and preview
 * or print the checked ones as either a document-style or a listing-style report. The constructor
 * loads saved criteria from a user setting file, binds the filter selectors to that criteria's
 * filter objects and sets up grid columns and group summaries. The combo and check handlers write
 * straight into the shared myReportingCriteria, which the inquiry, preview and print handlers then
 * read. Every search refills one DataTable whose boolean "ToBeUpdate" column holds the row checks,
 * and preview and print turn the checked rows into a key list for the report data source. A script
 * object receives OnFormInitialize on load and OnFormInquiry after each search, and the criteria
 * are saved again on closing and on dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.Data;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    /// <summary>
    /// The nested event-argument classes at the end of the class hand this form's panels, grid and
    /// command to the script object, so script code can change the layout or read the search
    /// result.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAPCNPrintListing : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        public static string myColumnName;
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once in the constructor and refilled by every search, so it keeps its identity
        /// for the whole life of the form. Its boolean "ToBeUpdate" column stores the row checks
        /// that preview and print read, and MasterDataTable hands out this same instance.
        /// </summary>
        private DataTable myDataTable;
        /// <summary>
        /// Runs the basic and advanced searches into myDataTable and builds the report data sources
        /// from a key list plus the reporting criteria.
        /// </summary>
        private APCreditNoteReportCommand myCommand;
        /// <summary>
        /// Created on the first advanced search and then kept, so the advanced dialog reopens with
        /// the values from the previous run.
        /// </summary>
        private APCreditNoteAdvanceCriteria myCriteria;
        /// <summary>
        /// Set while a search fills the table; BasicSearch returns at once when it is already set,
        /// so a second request during a running search does nothing.
        /// </summary>
        private bool myInSearch = false;
        /// <summary>
        /// The basic criteria: loaded from the user setting file, changed by the option handlers,
        /// read by inquiry, preview and print, and saved on close and dispose. Several handlers
        /// test it for null because they can fire before LoadCriteria assigns it.
        /// </summary>
        private APCreditNoteReportingCriteria myReportingCriteria;
        /// <summary>
        /// Becomes true only through ReloadAllColumns and is never set back, so from then on every
        /// inquiry asks for all columns.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Held in a field so that Dispose removes the very delegate instance that the Load handler
        /// registered.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Tracks which mouse button went down on gridView1, so the double-click handler can ignore
        /// anything but a left click.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        /// <summary>
        /// Receives the OnFormInitialize and OnFormInquiry calls; every RunMethod call goes through
        /// this one object.
        /// </summary>
        private ScriptObject myScriptObject = null;
        private UserAuthentication myUserAuthentication;
        #endregion

        #region Constructor and Dispose Method

        /// <summary>
        /// The order matters: LoadCriteria must assign myReportingCriteria before InitUserControls
        /// passes its filter objects to the selectors, and the grid is forced to initialize before
        /// its view goes to the search result control and the UDF setup.
        /// </summary>
        public FormAPCNPrintListing(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            // Init script object
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APCNPrintListingReport");

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = APCreditNoteReportCommand.Create(dbSetting);

            // Both buttons start on the document report type. LoadCriteria later selects report
            // type index 1, and when that changes the selection,
            // cbEditReportType_SelectedIndexChanged moves both buttons to the listing type.
            previewButton1.ReportType = "AP Credit Note Document";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "AP Credit Note Document";
            printButton1.SetDBSetting(myDBSetting);

            // Starts with no columns; the first search supplies the columns, and AddNewColumn adds
            // the check column if the search did not.
            myDataTable = new DataTable();
            LoadCriteria();

            // Forces the grid to build its view before gridView1 is handed to the search result
            // control and the UDF grid setup below.
            this.gridControl1.ForceInitialize();
            // Tells the search result control which field holds the row check; its CheckAll calls
            // after each search act on this column.
            ucSearchResult1.Initialize(gridView1, "ToBeUpdate");

            // UDF (After loaded offline columns)
            new UDFUtil(dbSetting).SetupListingReportGrid(gridView1, "APCN");

            // The layout helper gets ReloadAllColumns as its callback, so when it raises that
            // event a full-column search runs. The local variable is not stored anywhere.
            CustomizeGridLayout customizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));

            // InitUserControls reads the criteria filters, and InitializeSettings fixes the
            // multi-currency column visibility after the UDF and layout setup above has run.
            InitUserControls();
            InitializeSettings();
            InitFormControls();
            RefreshDesignReport();

            // Hooks the helper to gridView1 so gridView1_DoubleClick can ask whether the left
            // button started the click.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(this.gridView1);

            // Re-runs RefreshDesignReport whenever access rights change, so the design-report menu
            // items follow the current rights.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Credit_Note_Entry.htm#ap020");

            // Writes an activity log entry for opening the window, with the login user ID inserted
            // into the localized message.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(APCNString.OpenedPrintAPCNListingWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Registers a display format kind for each numeric and date field and applies them to the
        /// form's controls. It then adds per-group summaries: a count of DocNo and a sum for each
        /// amount field.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("LocalTotal", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("KnockOffAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("UnappliedAmount", "Currency");
            formControlUtil.InitControls(this);

            // The currency format string fills the placeholder of each localized summary format,
            // so group sums use the same decimal setting as the currency fields.
            string currencyFormatString = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).GetCurrencyFormatString(0);
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.CountTotalFormatString, "{0}"));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxTotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalTaxTotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.NetTotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.LocalNetTotalFormatString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "KnockOffAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.KnockOffAmtString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "RefundAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.RefundAmtString, currencyFormatString));
            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "UnappliedAmount", null, Localizer.GetString(GridGroupSummaryItemStringId.UnappliedAmtString, currencyFormatString));
        }

        /// <summary>
        /// Called from both the Closing handler and Dispose, so the criteria are written to the
        /// same setting file on either path.
        /// </summary>
        private void SaveCriteria()
        {
            PersistenceUtil.SaveUserSetting(myReportingCriteria, "APCreditNoteDocumentDetailListingReport.setting");
        }

        /// <summary>
        /// Fills the three combos from the enum strings, so at load time each item's index equals
        /// its enum value, and the integer casts below rely on that. The saved criteria then set
        /// every option, and their dates replace the first-of-month and today defaults.
        /// </summary>
        private void LoadCriteria()
        {
            cbEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingGroupByOption)));
            cbEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;

            // A null result, for example when no setting file has been saved yet, is replaced by a
            // fresh criteria object on the next lines.
            myReportingCriteria = (APCreditNoteReportingCriteria)PersistenceUtil.LoadUserSetting("APCreditNoteDocumentDetailListingReport.setting");

            if (myReportingCriteria == null)
                myReportingCriteria = new APCreditNoteReportingCriteria();

            // These casts assume the item order still matches the enum order. That holds here,
            // because SetModuleFeature has not yet removed or inserted any group-by items.
            cbEditGroupBy.SelectedIndex = (int)myReportingCriteria.GroupBy;
            cbEditSortBy.SelectedIndex = (int)myReportingCriteria.SortBy;
            ucSearchResult1.KeepSearchResult = myReportingCriteria.KeepSearchResult;
            cbCancelledOption.SelectedIndex = (int)myReportingCriteria.IsPrintCancelled;
            // The report type is always set to index 1 at start and is not restored from the saved
            // ReportTypeOption.
            cbEditReportType.SelectedIndex = 1;
            chkEditShowCriteria.Checked = myReportingCriteria.IsShowCriteria;
            chkEditShowTransDesc.Checked = myReportingCriteria.IsShowTransactionDescription;
            chkEditShowProject.Checked = myReportingCriteria.IsShowProject;
            chkEditShowDepartment.Checked = myReportingCriteria.IsShowDepartment;
            chkEditShowControlAccount.Checked = myReportingCriteria.ShowControlAccount;
            dateEditFrom.DateTime = myReportingCriteria.FromDate;
            dateEditTo.DateTime = myReportingCriteria.ToDate;
        }

        /// <summary>
        /// Hands each selector the matching filter object of myReportingCriteria, so it must run
        /// after LoadCriteria has assigned it.
        /// </summary>
        private void InitUserControls()
        {
            ucCurrencySelector1.Initialize(myDBSetting, myReportingCriteria.CurrencyFilter);
            ucCreditorSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorFilter);
            ucapcnSelector1.Initialize(myDBSetting, myReportingCriteria.DocumentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myReportingCriteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myReportingCriteria.CreditorTypeFilter);
        }

        /// <summary>
        /// With multi-currency on, currency code, rate and local net total are shown at positions 7
        /// to 9, while local tax and local total stay hidden but can be added from the
        /// customization form. With it off, all five columns are hidden and left out of the
        /// customization form. The method is called from the constructor and again from
        /// SetModuleFeature.
        /// </summary>
        private void InitializeSettings()
        {
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                // A VisibleIndex of -1 hides a column; a non-negative value places it among the
                // visible columns.
                colCurrencyCode.VisibleIndex = 7;
                colCurrencyRate.VisibleIndex = 8;
                colLocalNetTotal.VisibleIndex = 9;
                colLocalTax.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = true;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = true;
            }
            else
            {
                colCurrencyCode.VisibleIndex = -1;
                colCurrencyRate.VisibleIndex = -1;
                colLocalNetTotal.VisibleIndex = -1;
                colLocalTax.VisibleIndex = -1;
                colLocalTotal.VisibleIndex = -1;

                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = false;
                colLocalTotal.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// Adds the boolean "ToBeUpdate" check column with a default of false. It runs only when a
        /// search left the table without that column. The column allows DBNull, and
        /// repositoryItemCheckEdit1 draws a null as unchecked.
        /// </summary>
        private void AddNewColumn()
        {
            DataColumn dataColumn;
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(bool);
            dataColumn.AllowDBNull = true;
            dataColumn.Caption = "Check";
            dataColumn.ColumnName = "ToBeUpdate";
            dataColumn.DefaultValue = false;
            myDataTable.Columns.Add(dataColumn);
        }

        /// <summary>
        /// Commits any pending grid edit, unbinds the grid, fills myDataTable through the command,
        /// makes sure the check column exists, and then rebinds. The finally block clears the guard
        /// even if the search throws. In that case the grid stays unbound, the exception reaches
        /// the caller, and no OnFormInquiry call is made.
        /// </summary>
        private void BasicSearch(bool isSearchAll)
        {
            // A re-entrant call returns here without searching and without raising the script
            // event.
            if (myInSearch)
                return;
            myInSearch = true;

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            // Unbinding keeps the grid from reacting to row changes while the command refills the
            // table.
            gridControl1.DataSource = null;

            try
            {
                gridControl1.MainView.UpdateCurrentRow();

                myReportingCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;
                // isSearchAll and the view's column set together decide which SQL columns the
                // search requests.
                string sqlColumns = TelroNex.Common.CommonFunction.BuildSQLColumns(isSearchAll, gridView1.Columns.View);
                myCommand.DocumentListingBasicSearch(myReportingCriteria, sqlColumns, myDataTable, "ToBeUpdate");
                if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                    AddNewColumn();

                gridControl1.DataSource = myDataTable;
            }
            finally
            {
                myInSearch = false;
            }

            // Raised only after a search that returned normally, with the filled table, so script
            // code sees the new rows.
            FormInquiryEventArgs e = new FormInquiryEventArgs(this.panelTop, this.panelCenter, this.tabControl1, this.gridControl1, this, myDataTable, myCommand);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Opens the advanced search dialog with the kept criteria. On OK it shows the criteria
        /// text, searches with a wait cursor and checks every resulting row. An AppException
        /// becomes an error message, and any other exception reaches the caller. Cancel leaves the
        /// grid and the table untouched.
        /// </summary>
        private void AdvanceSearch()
        {
            if (myCriteria == null)
                myCriteria = new APCreditNoteAdvanceCriteria(myDBSetting);
            // KeepSearchResult goes from the control into the criteria before the dialog opens,
            // and back into the control after OK, so a change made in the dialog shows on the
            // form.
            myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

            using (FormAdvancedSearch f = new FormAdvancedSearch(myCriteria, myDBSetting))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // Here the check column is added before the search; BasicSearch adds it after
                    // the search.
                    if (myDataTable.Columns.IndexOf("ToBeUpdate") < 0)
                        AddNewColumn();

                    memoEdit_Criteria.Lines = myCriteria.BuildReadableTextArray();
                    ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;

                    Cursor savedCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    myInSearch = true;
                    gridControl1.DataSource = null;
                    try
                    {
                        // The advanced search always passes false for all columns, whatever
                        // myLoadAllColumns holds.
                        myCommand.AdvanceSearch(myCriteria, TelroNex.Common.CommonFunction.BuildSQLColumns(false, gridView1.Columns.View), myDataTable, "ToBeUpdate");
                        gridControl1.DataSource = myDataTable;
                        // Every row starts checked, so an immediate preview or print includes the
                        // whole result.
                        ucSearchResult1.CheckAll();
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(ex.Message);
                    }
                    finally
                    {
                        myInSearch = false;
                        Cursor.Current = savedCursor;
                    }

                    // Runs after the try block even when an AppException was shown, so script code
                    // also gets the event for a failed advanced search.
                    FormInquiryEventArgs e = new FormInquiryEventArgs(this.panelTop, this.panelCenter, this.tabControl1, this.gridControl1, this, myDataTable, myCommand);
                    myScriptObject.RunMethod("OnFormInquiry", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        /// <summary>
        /// Retrieve all selected doc nos as a quoted, comma separated list
        /// </summary>
        private string GenerateDocNosToString()
        {
            // Commits a check box edit still in progress, so the Select below sees the row the
            // user just ticked.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
            // With no checked rows it shows a message, keeps the form open through
            // DialogResult.None, and returns null rather than an empty string.
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_APInvoiceRecordNotSelected));
                this.DialogResult = DialogResult.None;
                return null;
            }


            string strDocNos = "";
            foreach (DataRow row in rows)
            {
                if (strDocNos.Length != 0)
                    strDocNos += ", ";
                // Each DocNo is quoted, with inner single quotes doubled. For example, rows A1 and
                // O'B give 'A1', 'O''B'.
                strDocNos = strDocNos + "'" + row["DocNo"].ToString().Replace("'", "''") + "'";
            }
            return strDocNos;
        }

        /// <summary>
        /// Raised by the layout helper; it turns on all-column loading for later inquiries and
        /// searches again with all columns right away.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            myLoadAllColumns = true;
            BasicSearch(true);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Matches the displayed text against each localized enum name instead of using the index,
        /// because SetModuleFeature removes and re-inserts items and so shifts the indexes. Text
        /// that matches no option leaves GroupBy unchanged.
        /// </summary>
        private void cbEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {

                if(cbEditGroupBy.SelectedItem.ToString()==Localizer.GetString(ListingGroupByOption.None))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.None;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorCode))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorCode;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.CreditorType))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.CreditorType;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Agent))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Agent;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Currency))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Currency;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Area))
                {
                    myReportingCriteria.GroupBy = ListingGroupByOption.Area;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Date))
                {
                	myReportingCriteria.GroupBy = ListingGroupByOption.Date;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Month))
                {
                	myReportingCriteria.GroupBy = ListingGroupByOption.Month;
                }
                else if (cbEditGroupBy.SelectedItem.ToString() == Localizer.GetString(ListingGroupByOption.Year))
                {
                	myReportingCriteria.GroupBy = ListingGroupByOption.Year;
                }
            }
        }

        /// <summary>
        /// Index 0 sorts ascending by DocNo and index 1 by DocDate, and the other of the two
        /// columns is cleared. For example, option 1 sets DocNo to None and DocDate to Ascending.
        /// Any other index clears the sort on both.
        /// </summary>
        private void SortByOption()
        {
            ListingSortByOption option = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            string[] columnNames = new string[] { "DocNo", "DocDate" };
            for (int i = 0; i < columnNames.Length; i++)
            {
                string columnName = columnNames[i];
                gridView1.Columns[columnName].SortOrder = (i == (int)option) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Stores the index as the sort option and applies it to the grid only when some item is
        /// selected, that is, when the text is not empty.
        /// </summary>
        private void cbEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
                return;

            if ((int)myReportingCriteria.SortBy != cbEditSortBy.SelectedIndex)
            {
                myReportingCriteria.SortBy = (ListingSortByOption)cbEditSortBy.SelectedIndex;
            }
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Closing raises the Closing event, whose handler saves the criteria.
            this.Close();
        }

        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            // Hides or shows the criteria panel and changes the button caption to the action that
            // a next click will perform.
            panelTop.Visible = !panelTop.Visible;
            if (panelTop.Visible)
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
            else
                sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
        }

        private void simpleButtonAdvanceSearch_Click(object sender, EventArgs e)
        {
            AdvanceSearch();
        }

        /// <summary>
        /// Copies the dates into the criteria, checks the range, runs a basic search, re-applies
        /// the sort, checks every row, shows the criteria text and logs the inquiry. The dates are
        /// stored before the range check, so a rejected range is still held in the criteria.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            myReportingCriteria.FromDate = dateEditFrom.DateTime;
            myReportingCriteria.ToDate = dateEditTo.DateTime;

            // A cleared editor can hold DBNull. Turning it into null lets the range test below
            // treat an empty To date as having no upper bound.
            if (dateEditFrom.EditValue == DBNull.Value)
                dateEditFrom.EditValue = null;

            if (dateEditTo.EditValue == DBNull.Value)
                dateEditTo.EditValue = null;

            // For example, From on the 15th and To on the 10th shows the error, moves the focus to
            // From, and runs no search.
            if (dateEditTo.EditValue != null && this.dateEditFrom.DateTime > this.dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this,
                    Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));

                this.dateEditFrom.Focus();
                return;
            }

            BasicSearch(myLoadAllColumns);

            // The sort is applied again because the grid was just rebound to the refilled table.
            if (cbEditSortBy.Text != "")
            {
                SortByOption();
            }
            ucSearchResult1.CheckAll();
            memoEdit_Criteria.Lines = this.myReportingCriteria.ReadableTextArray;
            // The options toggle is enabled only when the grid is bound, which is not the case
            // after a search that left the data source null.
            sbtnToggleOptions.Enabled = gridControl1.DataSource != null;
            this.gridControl1.Focus();
            // Logs the inquiry with the readable criteria text as the detail.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(APCNString.InquiredPrintAPCNListing, myUserAuthentication.LoginUserID), memoEdit_Criteria.Text);
        }

        private void cbCancelledOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                // The index maps straight to the enum, because the items were added from the same
                // enum's strings.
                myReportingCriteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
            }
        }

        private void FormAPCreditNoteList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Persists the criteria when the window closes; Dispose saves them again.
            SaveCriteria();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys arrive here before the focused control sees
        /// them. F9 runs an inquiry, F8 a preview, F7 a print and F6 toggles the options, each only
        /// while its button is enabled, through the same click handlers.
        /// </summary>
        private void FormAPCNPrintSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        private void chkEditShowCriteria_CheckedChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria != null)
            {
                myReportingCriteria.IsShowCriteria = chkEditShowCriteria.Checked;
            }
        }

        /// <summary>
        /// Joins the items with ", " and no trailing separator. For example, 10, 25, 31 gives "10,
        /// 25, 31". An empty list gives an empty string, which preview and print treat as nothing
        /// selected.
        /// </summary>
        public static string ArrayToString(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append(list[i]);
                if (i != list.Count - 1)
                    sb.Append(", ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Unlike the handlers above, this one and the next three write without a null test.
        /// LoadCriteria sets their check states only after myReportingCriteria has been assigned.
        /// </summary>
        private void chkEditShowTransDesc_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowTransactionDescription = chkEditShowTransDesc.Checked;
        }

        private void chkEditShowProject_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowProject = chkEditShowProject.Checked;
        }

        private void chkEditShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.IsShowDepartment = chkEditShowDepartment.Checked;
        }

        /// <summary>
        /// Applies the module layout first, then registers for module changes through the stored
        /// delegate that Dispose later removes, and finally raises OnFormInitialize for the script
        /// object.
        /// </summary>
        private void FormAPCNPrintSearch_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            FormInitializeEventArgs args = new FormInitializeEventArgs(this.panelTop, this.panelCenter, this.tabControl1, this.gridControl1, this, myCommand);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Stores the selected index, puts the report type name into the window title, and points
        /// both buttons at the matching report type: index 0 is the document report, and any other
        /// index is the listing report.
        /// </summary>
        private void cbEditReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myReportingCriteria == null)
                return;

            myReportingCriteria.ReportTypeOption = cbEditReportType.SelectedIndex;
            this.Text = Localizer.GetString(ARAPStringId.ShowMsg_PrintAPCreditNote, cbEditReportType.Text);

            if (cbEditReportType.SelectedIndex == 0)
            {
                previewButton1.ReportType = "AP Credit Note Document";
                previewButton1.SetDBSetting(myDBSetting);
                printButton1.ReportType = "AP Credit Note Document";
                printButton1.SetDBSetting(myDBSetting);
            }
            else
            {
                previewButton1.ReportType = "AP Credit Note Listing";
                previewButton1.SetDBSetting(myDBSetting);
                printButton1.ReportType = "AP Credit Note Listing";
                printButton1.SetDBSetting(myDBSetting);
            }
        }

        /// <summary>
        /// Changes only what the cell displays: "T" shows as "Cancelled" and any other value as
        /// empty. A null value is left as it is.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.Value.ToString() == "T")
                e.Value = "Cancelled";
            else
                e.Value = "";
        }

        /// <summary>
        /// Checks the preview right for the selected report type, runs an inquiry first if the grid
        /// was never bound, and gathers the keys of the checked rows. It then previews the document
        /// or listing report with the current criteria. The same right is checked again inside each
        /// branch.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW", this))
                    return;
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_LISTING_REPORT_PREVIEW", this))
                    return;
            }

            // The inquiry this triggers checks every resulting row, so a preview without an
            // earlier search covers the whole result.
            if (gridControl1.DataSource == null)
                this.sbtnInquiry.PerformClick();

            // An empty string here means no row has its check set.
            string docKeyList = this.SelectedDocKeysInString;
            if (docKeyList == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            // This new command supplies only ReportOption; the report data itself comes from
            // myCommand.
            APCreditNoteReportCommand cmd = APCreditNoteReportCommand.Create(myDBSetting);

            ReportInfo reportInfo;
            
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PREVIEW", this))
                    return;

                // ReportInfo carries the print and export right names for the preview window,
                // together with the readable criteria text.
                reportInfo = new ReportInfo(Localizer.GetString(APCNString.BatchPrintAPCN), 
                    "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);

                ReportTool.PreviewReport("AP Credit Note Document", myCommand.GetReportDataSource(docKeyList, this.APCreditNoteReportingCriteria), myDBSetting,
                    e.DefaultReport, false, cmd.ReportOption, reportInfo);
            }
            else
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_LISTING_REPORT_PREVIEW", this))
                    return;

                reportInfo = new ReportInfo(Localizer.GetString(APCNString.PrintAPCNListing), 
                    "AP_CN_LISTING_REPORT_PRINT", "AP_CN_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

                ReportTool.PreviewReport("AP Credit Note Listing", myCommand.GetDocumentListingReportDataSource(docKeyList, this.APCreditNoteReportingCriteria),
                    myDBSetting, e.DefaultReport, false, cmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Mirrors the preview flow with the print rights and PrintReport. Only indexes 0 and 1
        /// lead to a report; any other index passes the checks and prints nothing.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", this))
                    return;
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_LISTING_REPORT_PRINT", this))
                    return;
            }

            if (gridControl1.DataSource == null)
                this.sbtnInquiry.PerformClick();

            string docKeyList = this.SelectedDocKeysInString;
            if (docKeyList == "")
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                this.DialogResult = DialogResult.None;
                return;
            }

            APCreditNoteReportCommand cmd = APCreditNoteReportCommand.Create(myDBSetting);

            if (cbEditReportType.SelectedIndex == 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", this))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.BatchPrintAPCN), 
                    "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", myReportingCriteria.ReadableText);

                ReportTool.PrintReport("AP Credit Note Document", myCommand.GetReportDataSource(docKeyList, this.APCreditNoteReportingCriteria),
                    myDBSetting, e.DefaultReport, cmd.ReportOption, reportInfo);
            }
            else if (cbEditReportType.SelectedIndex == 1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AP_CN_LISTING_REPORT_PRINT", this))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APCNString.PrintAPCNListing), 
                    "AP_CN_LISTING_REPORT_PRINT", "AP_CN_LISTING_REPORT_EXPORT", myReportingCriteria.ReadableText);

                ReportTool.PrintReport("AP Credit Note Listing", myCommand.GetDocumentListingReportDataSource(docKeyList, this.APCreditNoteReportingCriteria),
                    myDBSetting, e.DefaultReport, cmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Re-applies the currency column settings and then places the filter controls. Each
        /// coordinate is a 96-DPI value scaled by AutoScaleDimensions/96; for example, at 120 DPI
        /// the left edge of 128 becomes 160. Without multi-currency, the currency row is hidden and
        /// the Area, Cancelled and Advance Search rows move up by 22 units to close the gap.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            InitializeSettings();

            int leftVal = 0, topVal = 0;

            if (!controller.MultiCurrency.Enable)
            {
                //< change the control and location
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;

                // With AutoScaleDimensions at 96 the factor is exactly 1, so the constants are
                // used as they stand.
                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 4));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 92));
                lblArea.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 128));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 90));
                ucAreaSelector1.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 4));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 114));
                lblCancelled.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 128));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 112));
                cbCancelledOption.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 378));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 112));
                simpleButtonAdvanceSearch.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 100));
                // Both group box sizes are the same in both branches; only the positions of the
                // filter controls differ.
                gbDetailedGL.Size = new Size(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 90));
                gbReportOption.Size = new Size(leftVal, topVal);

                // The Contains tests make each removal or insertion happen only once, so repeated
                // calls from the module listener leave the list stable.
                if (cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }
            else
            {
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 4));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 114));
                lblArea.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 128));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 112));
                ucAreaSelector1.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 4));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 136));
                lblCancelled.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 128));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 134));
                cbCancelledOption.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 378));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 134));
                simpleButtonAdvanceSearch.Location = new System.Drawing.Point(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 100));
                gbDetailedGL.Size = new Size(leftVal, topVal);

                leftVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270));
                topVal = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 90));
                gbReportOption.Size = new Size(leftVal, topVal);

                if (!cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Currency)))
                {
                    cbEditGroupBy.Properties.Items.BeginUpdate();
                    // Re-inserted at position 4 of the current list, which is why the group-by
                    // handler matches by text instead of by index.
                    cbEditGroupBy.Properties.Items.Insert(4, Localizer.GetString(ListingGroupByOption.Currency));
                    cbEditGroupBy.Properties.Items.EndUpdate();
                }
            }

            // Agent is removed whatever the module setting, so grouping by agent is never offered
            // in the combo.
            if (cbEditGroupBy.Properties.Items.Contains(Localizer.GetString(ListingGroupByOption.Agent)))
            {
                cbEditGroupBy.Properties.Items.BeginUpdate();
                cbEditGroupBy.Properties.Items.Remove(Localizer.GetString(ListingGroupByOption.Agent));
                cbEditGroupBy.Properties.Items.EndUpdate();
            }
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature on the form's UI thread and returns without waiting,
        /// so the controls are changed only on the thread that owns them.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }
        #endregion

        private void chkEditShowControlAccount_CheckedChanged(object sender, EventArgs e)
        {
            myReportingCriteria.ShowControlAccount = chkEditShowControlAccount.Checked;
        }

        #region Report Tools
        /// <summary>
        /// Opens the report designer for the document-style report; the listing-style item below
        /// does the same for the listing report.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Credit Note Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AP Credit Note Listing", myDBSetting);
        }

        /// <summary>
        /// Shows both design items only when the TOOLS_RPT_SHOW right is granted. It runs at
        /// construction and again on every access-right change.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool showDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = showDesignReport.ToBarItemVisibility();
            barBtnDesignListingStyleReport.Visibility = showDesignReport.ToBarItemVisibility();
        }
        #endregion

        /// <summary>
        /// Opens the document of the focused row through the dispatcher, using the row's DocKey
        /// under the "PC" alias. When no row is focused, nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView gridView = (ColumnView)gridControl1.FocusedView;
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (row != null)
            {
                string aliasID = "PC";
                long DocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, aliasID, DocKey);
            }
        }

        /// <summary>
        /// Drills down only for a left-button double-click that lands on a data row while the
        /// SYS_BHV_DRILLDOWN right is granted.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) 
                this.GoToDocument();
        }

        private void gridView1_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            // Group panel drawing is delegated to the shared helper, which is passed this form's
            // database setting.
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }

        #region Overrides
        /// <summary>
        /// Saves the criteria and unregisters the module listener before the base dispose. Both
        /// steps run whether disposing is true or false; the listener removal uses the delegate
        /// stored in the Load handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SaveCriteria();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the live table bound to the grid, not a copy, so changes made through it show in
        /// the grid.
        /// </summary>
        public DataTable MasterDataTable
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// Returns null, after showing a message, when nothing is checked; SelectedDocKeysInString
        /// returns an empty string in that case.
        /// </summary>
        public string SelectedDocNosInString
        {
            get
            {
                return GenerateDocNosToString();
            }
        }

        /// <summary>
        /// Builds the comma-separated key list from the rows checked in "ToBeUpdate"; preview and
        /// print pass it to the report data source.
        /// </summary>
        public string SelectedDocKeysInString
        {
            get
            {
                return ArrayToString(new ArrayList(CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable)));
            }
        }

        public string ColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// The same criteria object the handlers edit; preview and print pass it to the report data
        /// sources.
        /// </summary>
        public APCreditNoteReportingCriteria APCreditNoteReportingCriteria
        {
            get { return myReportingCriteria; }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the components registered with it, such as the bar manager; Dispose disposes it
        /// when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCAPCNSelector ucapcnSelector1;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraEditors.CheckEdit chkEditShowControlAccount;
        private DevExpress.XtraEditors.CheckEdit chkEditShowCriteria;
        private DevExpress.XtraEditors.CheckEdit chkEditShowDepartment;
        private DevExpress.XtraEditors.CheckEdit chkEditShowProject;
        private DevExpress.XtraEditors.CheckEdit chkEditShowTransDesc;
        private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditGroupBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditReportType;
        private DevExpress.XtraEditors.ComboBoxEdit cbEditSortBy;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.GroupControl gbDetailedGL;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbReportOption;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Criteria;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panelCenter;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsJournal;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        private DevExpress.XtraGrid.Columns.GridColumn colCNType;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsJournal;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierCNNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnappliedAmount;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblCreditor;
        private System.Windows.Forms.Label lblCreditorType;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;

        /// <summary>
        /// Creates and wires all controls. colCheck binds "ToBeUpdate" and cannot be moved, resized
        /// or customized. colTotal and colLocalTotal bind the fields Total2 and LocalTotal2. The
        /// IsJournal check editor maps "T" and "F". KeyPreview lets the form handle the F-keys, and
        /// CancelButton makes Escape close the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAPCNPrintListing));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierCNNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCNType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsJournal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsJournal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit_Criteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.cbEditReportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.gbDetailedGL = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowControlAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowTransDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucapcnSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPCNSelector();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblCreditor = new System.Windows.Forms.Label();
            this.lblCreditorType = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblArea = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gbReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkEditShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelCenter = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsJournal)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).BeginInit();
            this.gbDetailedGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).BeginInit();
            this.gbReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).BeginInit();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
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
            this.tabPage1.Controls.Add(this.gridControl1);
            this.tabPage1.Controls.Add(this.ucSearchResult1);
            this.tabPage1.Name = "tabPage1";
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit_IsJournal,
            this.repositoryItemTextEdit_Cancelled});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDocNo,
            this.colSupplierCNNo,
            this.colDocDate,
            this.colDocDate2,
            this.colCreditorCode,
            this.colCompanyName,
            this.colDescription,
            this.colTotal,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colTaxDate,
            this.colCancelled,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colCNType,
            this.colIsJournal,
            this.colJournalType,
            this.colKnockOffAmt,
            this.colLocalTax,
            this.colLocalTotal,
            this.colRef,
            this.colRefundAmt,
            this.colUnappliedAmount});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.AllowIncrementalSearch = false;
            this.colCheck.OptionsColumn.AllowMove = false;
            this.colCheck.OptionsColumn.AllowSize = false;
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colSupplierCNNo
            // 
            resources.ApplyResources(this.colSupplierCNNo, "colSupplierCNNo");
            this.colSupplierCNNo.FieldName = "SupplierCNNo";
            this.colSupplierCNNo.Name = "colSupplierCNNo";
            this.colSupplierCNNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(this.colTotal, "colTotal");
            this.colTotal.FieldName = "Total2";
            this.colTotal.Name = "colTotal";
            this.colTotal.OptionsColumn.AllowEdit = false;
            this.colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotal.Summary"))))});
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCNType
            // 
            resources.ApplyResources(this.colCNType, "colCNType");
            this.colCNType.FieldName = "CNType";
            this.colCNType.Name = "colCNType";
            this.colCNType.OptionsColumn.AllowEdit = false;
            // 
            // colIsJournal
            // 
            resources.ApplyResources(this.colIsJournal, "colIsJournal");
            this.colIsJournal.ColumnEdit = this.repositoryItemCheckEdit_IsJournal;
            this.colIsJournal.FieldName = "IsJournal";
            this.colIsJournal.Name = "colIsJournal";
            this.colIsJournal.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit_IsJournal
            // 
            this.repositoryItemCheckEdit_IsJournal.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_IsJournal, "repositoryItemCheckEdit_IsJournal");
            this.repositoryItemCheckEdit_IsJournal.Name = "repositoryItemCheckEdit_IsJournal";
            this.repositoryItemCheckEdit_IsJournal.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_IsJournal.ValueChecked = "T";
            this.repositoryItemCheckEdit_IsJournal.ValueUnchecked = "F";
            // 
            // colJournalType
            // 
            resources.ApplyResources(this.colJournalType, "colJournalType");
            this.colJournalType.FieldName = "JournalType";
            this.colJournalType.Name = "colJournalType";
            this.colJournalType.OptionsColumn.AllowEdit = false;
            // 
            // colKnockOffAmt
            // 
            resources.ApplyResources(this.colKnockOffAmt, "colKnockOffAmt");
            this.colKnockOffAmt.FieldName = "KnockOffAmt";
            this.colKnockOffAmt.Name = "colKnockOffAmt";
            this.colKnockOffAmt.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal2";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            // 
            // colRefundAmt
            // 
            resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
            this.colRefundAmt.FieldName = "RefundAmt";
            this.colRefundAmt.Name = "colRefundAmt";
            this.colRefundAmt.OptionsColumn.AllowEdit = false;
            // 
            // colUnappliedAmount
            // 
            resources.ApplyResources(this.colUnappliedAmount, "colUnappliedAmount");
            this.colUnappliedAmount.FieldName = "UnappliedAmount";
            this.colUnappliedAmount.Name = "colUnappliedAmount";
            this.colUnappliedAmount.OptionsColumn.AllowEdit = false;
            // 
            // ucSearchResult1
            // 
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.KeepSearchResult = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.memoEdit_Criteria);
            this.tabPage2.Name = "tabPage2";
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // memoEdit_Criteria
            // 
            resources.ApplyResources(this.memoEdit_Criteria, "memoEdit_Criteria");
            this.memoEdit_Criteria.Name = "memoEdit_Criteria";
            this.memoEdit_Criteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit_Criteria.Properties.Appearance.Font")));
            this.memoEdit_Criteria.Properties.Appearance.Options.UseFont = true;
            this.memoEdit_Criteria.Properties.ReadOnly = true;
            this.memoEdit_Criteria.UseOptimizedRendering = true;
            // 
            // panelTop
            // 
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.cbEditReportType);
            this.panelTop.Controls.Add(this.label8);
            this.panelTop.Controls.Add(this.gbDetailedGL);
            this.panelTop.Controls.Add(this.gbFilter);
            this.panelTop.Controls.Add(this.gbReportOption);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // cbEditReportType
            // 
            resources.ApplyResources(this.cbEditReportType, "cbEditReportType");
            this.cbEditReportType.Name = "cbEditReportType";
            this.cbEditReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditReportType.Properties.Buttons"))))});
            this.cbEditReportType.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEditReportType.Properties.Items"),
            resources.GetString("cbEditReportType.Properties.Items1")});
            this.cbEditReportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditReportType.SelectedIndexChanged += new System.EventHandler(this.cbEditReportType_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // gbDetailedGL
            // 
            this.gbDetailedGL.Controls.Add(this.chkEditShowControlAccount);
            this.gbDetailedGL.Controls.Add(this.chkEditShowTransDesc);
            this.gbDetailedGL.Controls.Add(this.chkEditShowProject);
            this.gbDetailedGL.Controls.Add(this.chkEditShowDepartment);
            resources.ApplyResources(this.gbDetailedGL, "gbDetailedGL");
            this.gbDetailedGL.Name = "gbDetailedGL";
            // 
            // chkEditShowControlAccount
            // 
            resources.ApplyResources(this.chkEditShowControlAccount, "chkEditShowControlAccount");
            this.chkEditShowControlAccount.Name = "chkEditShowControlAccount";
            this.chkEditShowControlAccount.Properties.Caption = resources.GetString("chkEditShowControlAccount.Properties.Caption");
            this.chkEditShowControlAccount.CheckedChanged += new System.EventHandler(this.chkEditShowControlAccount_CheckedChanged);
            // 
            // chkEditShowTransDesc
            // 
            resources.ApplyResources(this.chkEditShowTransDesc, "chkEditShowTransDesc");
            this.chkEditShowTransDesc.Name = "chkEditShowTransDesc";
            this.chkEditShowTransDesc.Properties.Caption = resources.GetString("chkEditShowTransDesc.Properties.Caption");
            this.chkEditShowTransDesc.CheckedChanged += new System.EventHandler(this.chkEditShowTransDesc_CheckedChanged);
            // 
            // chkEditShowProject
            // 
            resources.ApplyResources(this.chkEditShowProject, "chkEditShowProject");
            this.chkEditShowProject.Name = "chkEditShowProject";
            this.chkEditShowProject.Properties.Caption = resources.GetString("chkEditShowProject.Properties.Caption");
            this.chkEditShowProject.CheckedChanged += new System.EventHandler(this.chkEditShowProject_CheckedChanged);
            // 
            // chkEditShowDepartment
            // 
            resources.ApplyResources(this.chkEditShowDepartment, "chkEditShowDepartment");
            this.chkEditShowDepartment.Name = "chkEditShowDepartment";
            this.chkEditShowDepartment.Properties.Caption = resources.GetString("chkEditShowDepartment.Properties.Caption");
            this.chkEditShowDepartment.CheckedChanged += new System.EventHandler(this.chkEditShowDepartment_CheckedChanged);
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.panel2);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dateEditTo);
            this.panel2.Controls.Add(this.dateEditFrom);
            this.panel2.Controls.Add(this.ucapcnSelector1);
            this.panel2.Controls.Add(this.lblDocNo);
            this.panel2.Controls.Add(this.ucCreditorTypeSelector1);
            this.panel2.Controls.Add(this.ucCreditorSelector1);
            this.panel2.Controls.Add(this.cbCancelledOption);
            this.panel2.Controls.Add(this.lblDate);
            this.panel2.Controls.Add(this.lblCreditor);
            this.panel2.Controls.Add(this.lblCreditorType);
            this.panel2.Controls.Add(this.lblCurrency);
            this.panel2.Controls.Add(this.ucCurrencySelector1);
            this.panel2.Controls.Add(this.lblArea);
            this.panel2.Controls.Add(this.ucAreaSelector1);
            this.panel2.Controls.Add(this.lblCancelled);
            this.panel2.Controls.Add(this.simpleButtonAdvanceSearch);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucapcnSelector1
            // 
            resources.ApplyResources(this.ucapcnSelector1, "ucapcnSelector1");
            this.ucapcnSelector1.Name = "ucapcnSelector1";
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.Name = "lblDocNo";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCancelledOption.SelectedIndexChanged += new System.EventHandler(this.cbCancelledOption_SelectedIndexChanged);
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            // 
            // lblCreditor
            // 
            resources.ApplyResources(this.lblCreditor, "lblCreditor");
            this.lblCreditor.Name = "lblCreditor";
            // 
            // lblCreditorType
            // 
            resources.ApplyResources(this.lblCreditorType, "lblCreditorType");
            this.lblCreditorType.Name = "lblCreditorType";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // lblArea
            // 
            resources.ApplyResources(this.lblArea, "lblArea");
            this.lblArea.Name = "lblArea";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            // 
            // simpleButtonAdvanceSearch
            // 
            resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
            this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
            this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
            // 
            // gbReportOption
            // 
            this.gbReportOption.Controls.Add(this.chkEditShowCriteria);
            this.gbReportOption.Controls.Add(this.cbEditSortBy);
            this.gbReportOption.Controls.Add(this.label18);
            this.gbReportOption.Controls.Add(this.label19);
            this.gbReportOption.Controls.Add(this.cbEditGroupBy);
            resources.ApplyResources(this.gbReportOption, "gbReportOption");
            this.gbReportOption.Name = "gbReportOption";
            // 
            // chkEditShowCriteria
            // 
            resources.ApplyResources(this.chkEditShowCriteria, "chkEditShowCriteria");
            this.chkEditShowCriteria.Name = "chkEditShowCriteria";
            this.chkEditShowCriteria.Properties.Caption = resources.GetString("chkEditShowCriteria.Properties.Caption");
            this.chkEditShowCriteria.CheckedChanged += new System.EventHandler(this.chkEditShowCriteria_CheckedChanged);
            // 
            // cbEditSortBy
            // 
            resources.ApplyResources(this.cbEditSortBy, "cbEditSortBy");
            this.cbEditSortBy.Name = "cbEditSortBy";
            this.cbEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditSortBy.Properties.Buttons"))))});
            this.cbEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditSortBy.SelectedIndexChanged += new System.EventHandler(this.cbEditSortBy_SelectedIndexChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // cbEditGroupBy
            // 
            resources.ApplyResources(this.cbEditGroupBy, "cbEditGroupBy");
            this.cbEditGroupBy.Name = "cbEditGroupBy";
            this.cbEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEditGroupBy.Properties.Buttons"))))});
            this.cbEditGroupBy.Properties.DropDownRows = 9;
            this.cbEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.cbEditGroupBy_SelectedIndexChanged);
            // 
            // panelCenter
            // 
            this.panelCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCenter.Controls.Add(this.printButton1);
            this.panelCenter.Controls.Add(this.previewButton1);
            this.panelCenter.Controls.Add(this.sbtnToggleOptions);
            this.panelCenter.Controls.Add(this.sbtnClose);
            this.panelCenter.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Name = "panelCenter";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 13;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barDesignReport
            // 
            resources.ApplyResources(this.barDesignReport, "barDesignReport");
            this.barDesignReport.Id = 11;
            this.barDesignReport.Name = "barDesignReport";
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 12;
            this.barReportOptions.MergeOrder = 1;
            this.barReportOptions.Name = "barReportOptions";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 1";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 2;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem4,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar4;
            this.barManager1.MaxItemId = 3;
            // 
            // bar4
            // 
            this.bar4.BarName = "Main menu";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true)});
            this.bar4.OptionsBar.MultiLine = true;
            this.bar4.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // barSubItem4
            // 
            resources.ApplyResources(this.barSubItem4, "barSubItem4");
            this.barSubItem4.Id = 0;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem4.MergeOrder = 1;
            this.barSubItem4.Name = "barSubItem4";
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_P_Credit_Note_Entry.htm#ap020";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate2";
            this.colDocDate2.Name = "colDocDate2";
            this.colDocDate2.OptionsColumn.AllowEdit = false;
            // 
            // FormAPCNPrintListing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormAPCNPrintListing";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormAPCreditNoteList_Closing);
            this.Load += new System.EventHandler(this.FormAPCNPrintSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAPCNPrintSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsJournal)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Criteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDetailedGL)).EndInit();
            this.gbDetailedGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowControlAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowTransDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOption)).EndInit();
            this.gbReportOption.ResumeLayout(false);
            this.gbReportOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCenter)).EndInit();
            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Form Events

        /// <summary>
        /// Carries the criteria panel, button panel, tab control, grid, form and command to script
        /// handlers; every property is read-only and returns the reference given to the
        /// constructor.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormAPCNPrintListing myForm;
            private APCreditNoteReportCommand myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormAPCNPrintListing form, APCreditNoteReportCommand cmd)
            {
                myPanelCriteria = pnlCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControl = gridControl;
                myForm = form;
                myCommand = cmd;
            }

            public APCreditNoteReportCommand Command
            {
                get { return myCommand; }
            }

            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get { return myPanelCriteria; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get { return myPanelButtons; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myTabControl; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormAPCNPrintListing Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Raised from the Load handler, before any search, so it carries no result table.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormAPCNPrintListing form, APCreditNoteReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
            }
        }

        /// <summary>
        /// Raised after each search with myDataTable itself as the result table, so script changes
        /// to its rows show in the bound grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlCriteria, DevExpress.XtraEditors.PanelControl pnlButtons,
                DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControl, FormAPCNPrintListing form, DataTable resultTable, APCreditNoteReportCommand cmd)
                : base(pnlCriteria, pnlButtons, tabControl, gridControl, form, cmd)
            {
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get { return myResultTable; }
            }
        }

        #endregion
    }
}
