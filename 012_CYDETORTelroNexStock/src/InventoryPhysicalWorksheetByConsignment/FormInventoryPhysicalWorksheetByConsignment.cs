/*
 * Runs a stock-count worksheet screen whose result grid has one quantity column per ticked
 * consignment debtor and creditor. The constructor creates the helper, script object and
 * access-right listener, then loads saved criteria into the advanced panel (panelCriteria,
 * dateEditTo) or the basic one (pnCriteriaBasic, dateEditTo2), as Criteria.AdvancedOptions
 * chooses. An inquiry copies the controls into myFormHelper.Criteria, the helper fills
 * MasterDataTable, a script hook sees it, and BuildGridColumn adds the account columns. Preview
 * and print use that data and run the inquiry first when none is bound. SetModuleFeature lays the
 * panels out for the enabled licence modules.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.XtraUtils;
#endregion


namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
    /// <summary>
    /// Screen state lives in myFormHelper.Criteria and in the helper's DebtorTable and
    /// CreditorTable tick lists. The controls mirror the criteria, and SaveCriteria writes most of
    /// them back. Preview, print and Design Report also copy a few layout options on their own. A
    /// new option therefore needs a control, a line in SaveCriteria and lines in
    /// InitializeUserControls and InitializeSettings so it loads and saves.
    /// </summary>
    [global::CYDETOR.Application.SingleInstanceThreadForm]
    public class FormInventoryPhysicalWorksheetByConsignment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Fetched once per database setting. It supplies LoginUserID for the activity log,
        /// MainLocation for the location filter, and the AccessRight checks that gate preview,
        /// print and the Design Report menu item. RefreshDesignReport is registered as its
        /// listener.
        /// </summary>
        protected global::CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Passed to the helper, selectors, report tool, licence lookups and activity log, so every
        /// call works against the same database.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Owns the criteria, the debtor and creditor tick tables and the inquiry result. It is set
        /// to null in FormClosed once its settings are saved, so it must not be used after the form
        /// closes.
        /// </summary>
        private InventoryPhysicalWorksheetByConsignmentFormHelper myFormHelper;
        /// <summary>
        /// Set in RefreshDesignReport from a system option policy and passed to FormAdvOptions.
        /// While it is true, the location selector is pinned to the user's main location and
        /// disabled.
        /// </summary>
        private bool myFilterByLocation = false;

        /// <summary>
        /// Script object created for this report's name. The form calls its OnFormInitialize method
        /// on load and its OnFormInquiry method after each inquiry, passing the nested
        /// event-argument classes defined at the end of this class.
        /// </summary>
        private TelroNex.Scripting.ScriptObject myScriptObject;

        /// <summary>
        /// Order matters here. Controls exist only after InitializeComponent. Combo items must be
        /// filled before any SelectedIndex is set. myFormHelper must exist before
        /// InitializeUserControls and InitializeSettings tick checkboxes, because the consignment
        /// CheckedChanged handlers read the helper's tables and call its uncheck methods.
        /// </summary>
        public FormInventoryPhysicalWorksheetByConsignment(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            // Called right after InitializeComponent, before any control is read or changed.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            //Localization
            cbBatchOption.Properties.Items.Clear();
            // Each combo is filled from its enum's localized strings in declaration order, so an
            // item's index equals the enum value. SaveCriteria casts SelectedIndex straight back;
            // for example, index 1 of cbSortBy becomes (InventorySortByOption)1. Adding or
            // reordering items by hand would break that mapping.
            cbBatchOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PrintBatchOption)));
            cbUOMOption.Properties.Items.Clear();
            // Same index-to-enum rule for the UOM option; SaveCriteria reads this index only when
            // the MultiUOM module is enabled.
            cbUOMOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cbGroupBy.Properties.Items.Clear();
            // Group-by choices; cbGroupBy.SelectedIndex is cast to GroupByItemGroupTypeOption in
            // SaveCriteria, preview, print and Design Report.
            cbGroupBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));
            cbSortBy.Properties.Items.Clear();
            // Sort choices. Indexes 0 and 1 also drive the grid sort in sbtnInquiry_Click and
            // cbSortBy_SelectedIndexChanged.
            cbSortBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(InventorySortByOption)));

            // Index 0 is the starting choice for all four combos. InitializeSettings may then
            // replace the UOM and batch indexes with saved values when their modules are enabled.
            cbBatchOption.SelectedIndex = 0;
            cbUOMOption.SelectedIndex = 0;
            cbGroupBy.SelectedIndex = 0;
            cbSortBy.SelectedIndex = 0;

            myDBSetting = dbSetting;

            // GetOrCreate returns the authentication object for this database setting; it must be
            // set before RefreshDesignReport and the activity log read it.
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // Create builds the helper and its criteria for this database. Its
            // Criteria.AdvancedOptions decides which criteria panel InitializeUserControls shows.
            myFormHelper = InventoryPhysicalWorksheetByConsignmentFormHelper.Create(myDBSetting);
            // The name string picks the script object. RunMethod is later called with explicit
            // parameter types, so a script handler must take (object, the matching args type).
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "InventoryPhysicalWorksheetByConsignment");

            // Preview and print buttons get the same report type name that PreviewReport and
            // PrintReport receive in the handlers below, plus the same database setting.
            previewButton1.ReportType = "Inventory Physical Worksheet By Consignment";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Inventory Physical Worksheet By Consignment";
            printButton1.SetDBSetting(myDBSetting);

            // Both date editors start on today, so whichever panel is shown has a date.
            // Criteria.ToDate is then taken from them by GetDateTime, never the other way round.
            DateTime today = DateTime.Today;
            dateEditTo.DateTime = today;
            dateEditTo2.DateTime = today;

            // Design Report stays disabled until an inquiry has produced data; sbtnInquiry_Click
            // enables it together with preview and print.
            barBtnDesignReport.Enabled = false;

            // InitializeUserControls picks the panel and binds the selectors. InitializeSettings
            // then copies saved flags into the advanced controls in either mode and sets ToDate
            // from the current mode's editor. InitializeFormControl registers the date and
            // quantity display fields.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // Runs after the settings are applied. The explicit grid setup below binds
            // gridControl1 and gridControl2 afterwards, because a checkbox whose state did not
            // change during InitializeSettings never raised its CheckedChanged handler.
            myFormHelper.DebtorCreditor();

            // Mirrors chkedtSalesConsignment_CheckedChanged for the starting state. The debtor
            // list and its check-all buttons are visible only while sales consignment is ticked.
            if (chkedtSalesConsignment.Checked == true)
            {
                sbtnCheckAll.Visible = true;
                sbtnUncheckAll.Visible = true;
                gridControl1.Visible = true;
                // ForceInitialize right after binding makes the grid set itself up for the new
                // source at once instead of on first paint.
                this.gridControl1.DataSource = myFormHelper.DebtorTable;
                this.gridControl1.ForceInitialize();
            }
            else
            {
                // When unticked, the debtor list is only hidden here; unlike the handler, no ticks
                // are cleared at start-up.
                sbtnCheckAll.Visible = false;
                sbtnUncheckAll.Visible = false;
                gridControl1.Visible = false;
            }

            // Same rule for the creditor list: shown and bound to CreditorTable only while
            // purchase consignment is ticked.
            if (chkedtPurchaseConsignment.Checked == true)
            {
                sbtnCheckAllP.Visible = true;
                sbtnUncheckAllP.Visible = true;
                gridControl2.Visible = true;
                this.gridControl2.DataSource = myFormHelper.CreditorTable;
                this.gridControl2.ForceInitialize();
            }
            else
            {
                // Hidden creditor list; its tick state is left as loaded.
                sbtnCheckAllP.Visible = false;
                sbtnUncheckAllP.Visible = false;
                gridControl2.Visible = false;
            }

            // Created only for what it does to gvMaster; the instance itself is not kept. The form
            // Name and database setting are passed with the view.
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting,
                this.Name,
                gvMaster);

            // Applies alternating row appearance to the result view.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvMaster);

            // Runs once now so the Design Report item and the location selector match the current
            // rights. It is then registered so it runs again whenever access rights change, with
            // the form passed as the listener's owner.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            //setting help topic
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Consignment2.htm");

            // Writes an opened-window entry to the activity stream. The message is localized with
            // the login user ID; the empty strings and zeros are passed as they stand.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.OpenedInventoryPhysicalWorkSheetByConsignmentWindow, myUserAuthentication.LoginUserID), "");
        }

        #region UserControlsInitialization
        /// <summary>
        /// Shows the panel chosen by Criteria.AdvancedOptions and sets the menu caption to the
        /// other mode, e.g. Basic Options while advanced is on. In advanced mode it also loads the
        /// saved flags. The UOM and batch combos take saved values only when their licence module
        /// is enabled, otherwise index 0. The selectors are bound in both modes.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_BasicOptions);
                this.panelCriteria.Visible = true;
                this.pnCriteriaBasic.Visible = false;
                // Saved flags go into the advanced-panel controls; InitializeSettings repeats
                // these copies so they are filled in basic mode as well.
                this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
                this.chkedtShowByLocation.Checked = myFormHelper.Criteria.ShowByLocation;
                this.chkedtShowByBranch.Checked = myFormHelper.Criteria.ShowByBranch;
                this.chkedtUseDesc2.Checked = myFormHelper.Criteria.UseDesc2;                
                this.chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
                this.chkedtUseCompanyName.Checked = myFormHelper.Criteria.UseCompanyName;
                this.chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
                this.chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
                // Setting the consignment boxes raises their CheckedChanged handlers when the
                // value changes, which shows or hides the account lists.
                this.chkedtSalesConsignment.Checked = myFormHelper.Criteria.SalesConsignment;
                this.chkedtPurchaseConsignment.Checked = myFormHelper.Criteria.PurchaseConsignment;

                // With MultiUOM off the combo is reset to 0 whatever was saved. SaveCriteria then
                // stores ShowMultiUOM instead of reading the combo, so the combo index does not
                // matter.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                    this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
                else
                    this.cbUOMOption.SelectedIndex = 0;

                // With BatchNo off the combo is reset to 0, and SaveCriteria stores PrintAllBatch
                // instead of reading it.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
                    this.cbBatchOption.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
                else
                    this.cbBatchOption.SelectedIndex = 0;
            }
            else
            {
                // Basic mode hides panelCriteria. The advanced controls keep their designer
                // defaults until InitializeSettings fills them next.
                barbtnAdvancedFilter.Caption = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_AdvancedOptions);
                this.panelCriteria.Visible = false;
                this.pnCriteriaBasic.Visible = true;
            }

            //User Control
            ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
            // Group, type and location selectors are bound to the criteria's filter objects, so
            // selections made in them are what the inquiry reads.
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
            // ucItemSelector2 on the basic panel is bound to the same Criteria.ItemCodeFilter as
            // ucItemSelector1 on the advanced panel, so an item filter chosen in one mode is the
            // one used in the other.
            ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
        }
        /// <summary>
        /// Copies the saved flags into the advanced-panel checkboxes in either mode, so they hold
        /// saved values even while hidden. SaveCriteria reads these same controls in basic mode
        /// too. It ends with GetDateTime so ToDate matches the editor of the current mode.
        /// </summary>
        private void InitializeSettings()
        {
            // Provisional ToDate from dateEditTo. GetDateTime at the end replaces it with
            // dateEditTo2 when basic mode is active.
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;

            this.chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            this.chkedtShowByLocation.Checked = myFormHelper.Criteria.ShowByLocation;
            this.chkedtShowByBranch.Checked = myFormHelper.Criteria.ShowByBranch;
            this.chkedtUseDesc2.Checked = myFormHelper.Criteria.UseDesc2;
            this.chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtUseCompanyName.Checked = myFormHelper.Criteria.UseCompanyName;
            this.chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
            this.chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
            // When these values change, the consignment CheckedChanged handlers run and show or
            // hide the account grids. Unticking also clears that list's ticks.
            this.chkedtSalesConsignment.Checked = myFormHelper.Criteria.SalesConsignment;
            this.chkedtPurchaseConsignment.Checked = myFormHelper.Criteria.PurchaseConsignment;

            // Same module rule as in InitializeUserControls: without MultiUOM the saved UOM option
            // is ignored and index 0 shown.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                this.cbUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            else
                this.cbUOMOption.SelectedIndex = 0;

            // Without BatchNo the saved batch option is ignored and index 0 shown.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
                this.cbBatchOption.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            else
                this.cbBatchOption.SelectedIndex = 0;

            // Sets Criteria.ToDate last, from the editor of whichever mode is active.
            GetDateTime();
        }
        /// <summary>
        /// Reads the report date from the active mode's editor and keeps only the date part, so a
        /// value with a time of 14:30 is stored at midnight of that day. SaveCriteria, preview and
        /// print call it so ToDate follows the visible editor.
        /// </summary>
        private void GetDateTime()
        {
            if (myFormHelper.Criteria.AdvancedOptions == true)
                myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            else
                myFormHelper.Criteria.ToDate = dateEditTo2.DateTime.Date;
        }
        #endregion

        #region FormControl
        /// <summary>
        /// Registers display types by field name: ToDate as a date, and Column0 through Column99
        /// plus AvailableQty, Other and TotalQty as quantities, then applies them to the form.
        /// BuildGridColumn numbers its account columns from Column0, so only the first hundred such
        /// names are in this list. It runs in the constructor and again after each inquiry, once
        /// the dynamic columns exist; a new FormControlUtil is made on each call.
        /// </summary>
        private void InitializeFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
            // The report date field gets the date format.
            formControlUtil.AddField("ToDate", "Date");
            // Column0 onward are the per-account quantity fields created by BuildGridColumn, in
            // the same numbering.
            formControlUtil.AddField("Column0", "Quantity");
            formControlUtil.AddField("Column1", "Quantity");
            formControlUtil.AddField("Column2", "Quantity");
            formControlUtil.AddField("Column3", "Quantity");
            formControlUtil.AddField("Column4", "Quantity");
            formControlUtil.AddField("Column5", "Quantity");
            formControlUtil.AddField("Column6", "Quantity");
            formControlUtil.AddField("Column7", "Quantity");
            formControlUtil.AddField("Column8", "Quantity");
            formControlUtil.AddField("Column9", "Quantity");
            formControlUtil.AddField("Column10", "Quantity");
            formControlUtil.AddField("Column11", "Quantity");
            formControlUtil.AddField("Column12", "Quantity");
            formControlUtil.AddField("Column13", "Quantity");
            formControlUtil.AddField("Column14", "Quantity");
            formControlUtil.AddField("Column15", "Quantity");
            formControlUtil.AddField("Column16", "Quantity");
            formControlUtil.AddField("Column17", "Quantity");
            formControlUtil.AddField("Column18", "Quantity");
            formControlUtil.AddField("Column19", "Quantity");
            formControlUtil.AddField("Column20", "Quantity");
            formControlUtil.AddField("Column21", "Quantity");
            formControlUtil.AddField("Column22", "Quantity");
            formControlUtil.AddField("Column23", "Quantity");
            formControlUtil.AddField("Column24", "Quantity");
            formControlUtil.AddField("Column25", "Quantity");
            formControlUtil.AddField("Column26", "Quantity");
            formControlUtil.AddField("Column27", "Quantity");
            formControlUtil.AddField("Column28", "Quantity");
            formControlUtil.AddField("Column29", "Quantity");
            formControlUtil.AddField("Column30", "Quantity");
            formControlUtil.AddField("Column31", "Quantity");
            formControlUtil.AddField("Column32", "Quantity");
            formControlUtil.AddField("Column33", "Quantity");
            formControlUtil.AddField("Column34", "Quantity");
            formControlUtil.AddField("Column35", "Quantity");
            formControlUtil.AddField("Column36", "Quantity");
            formControlUtil.AddField("Column37", "Quantity");
            formControlUtil.AddField("Column38", "Quantity");
            formControlUtil.AddField("Column39", "Quantity");
            formControlUtil.AddField("Column40", "Quantity");
            formControlUtil.AddField("Column41", "Quantity");
            formControlUtil.AddField("Column42", "Quantity");
            formControlUtil.AddField("Column43", "Quantity");
            formControlUtil.AddField("Column44", "Quantity");
            formControlUtil.AddField("Column45", "Quantity");
            formControlUtil.AddField("Column46", "Quantity");
            formControlUtil.AddField("Column47", "Quantity");
            formControlUtil.AddField("Column48", "Quantity");
            formControlUtil.AddField("Column49", "Quantity");
            formControlUtil.AddField("Column50", "Quantity");
            formControlUtil.AddField("Column51", "Quantity");
            formControlUtil.AddField("Column52", "Quantity");
            formControlUtil.AddField("Column53", "Quantity");
            formControlUtil.AddField("Column54", "Quantity");
            formControlUtil.AddField("Column55", "Quantity");
            formControlUtil.AddField("Column56", "Quantity");
            formControlUtil.AddField("Column57", "Quantity");
            formControlUtil.AddField("Column58", "Quantity");
            formControlUtil.AddField("Column59", "Quantity");
            formControlUtil.AddField("Column60", "Quantity");
            formControlUtil.AddField("Column61", "Quantity");
            formControlUtil.AddField("Column62", "Quantity");
            formControlUtil.AddField("Column63", "Quantity");
            formControlUtil.AddField("Column64", "Quantity");
            formControlUtil.AddField("Column65", "Quantity");
            formControlUtil.AddField("Column66", "Quantity");
            formControlUtil.AddField("Column67", "Quantity");
            formControlUtil.AddField("Column68", "Quantity");
            formControlUtil.AddField("Column69", "Quantity");
            formControlUtil.AddField("Column70", "Quantity");
            formControlUtil.AddField("Column71", "Quantity");
            formControlUtil.AddField("Column72", "Quantity");
            formControlUtil.AddField("Column73", "Quantity");
            formControlUtil.AddField("Column74", "Quantity");
            formControlUtil.AddField("Column75", "Quantity");
            formControlUtil.AddField("Column76", "Quantity");
            formControlUtil.AddField("Column77", "Quantity");
            formControlUtil.AddField("Column78", "Quantity");
            formControlUtil.AddField("Column79", "Quantity");
            formControlUtil.AddField("Column80", "Quantity");
            formControlUtil.AddField("Column81", "Quantity");
            formControlUtil.AddField("Column82", "Quantity");
            formControlUtil.AddField("Column83", "Quantity");
            formControlUtil.AddField("Column84", "Quantity");
            formControlUtil.AddField("Column85", "Quantity");
            formControlUtil.AddField("Column86", "Quantity");
            formControlUtil.AddField("Column87", "Quantity");
            formControlUtil.AddField("Column88", "Quantity");
            formControlUtil.AddField("Column89", "Quantity");
            formControlUtil.AddField("Column90", "Quantity");
            formControlUtil.AddField("Column91", "Quantity");
            formControlUtil.AddField("Column92", "Quantity");
            formControlUtil.AddField("Column93", "Quantity");
            formControlUtil.AddField("Column94", "Quantity");
            formControlUtil.AddField("Column95", "Quantity");
            formControlUtil.AddField("Column96", "Quantity");
            formControlUtil.AddField("Column97", "Quantity");
            formControlUtil.AddField("Column98", "Quantity");
            formControlUtil.AddField("Column99", "Quantity");
            // AvailableQty is a designer column in gvMaster. Other and TotalQty are appended by
            // BuildGridColumn after the account columns.
            formControlUtil.AddField("AvailableQty", "Quantity");
            formControlUtil.AddField("Other", "Quantity");
            formControlUtil.AddField("TotalQty", "Quantity");
            // Applies the registrations collected above to this form.
            formControlUtil.InitControls(this);
        }
        #endregion        

        /// <summary>
        /// Copies every criteria control into myFormHelper.Criteria, starting with GetDateTime for
        /// ToDate. It is called before an inquiry, before switching modes and before opening
        /// FormAdvOptions, so the criteria reflect the screen at those points. Combo indexes are
        /// cast straight to their enums, relying on the item order set in the constructor.
        /// </summary>
        private void SaveCriteria()
        {
            GetDateTime();

            // Each checkbox maps one-to-one to a criteria flag of the same meaning.
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            // Show by location is stored as true only when the box is ticked and
            // MultiLocationStock is enabled; a ticked box with the module off stores false.
            myFormHelper.Criteria.ShowByLocation = chkedtShowByLocation.Checked && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable;
            myFormHelper.Criteria.ShowByBranch = chkedtShowByBranch.Checked;
            myFormHelper.Criteria.UseDesc2 = chkedtUseDesc2.Checked;
            myFormHelper.Criteria.IncludeZeroBalance = chkedtIncludeZeroBalance.Checked;
            myFormHelper.Criteria.UseCompanyName = chkedtUseCompanyName.Checked;
            myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
            myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;
            // The two consignment flags are saved as shown; sbtnInquiry_Click has already made
            // sure at least one is ticked.
            myFormHelper.Criteria.SalesConsignment = chkedtSalesConsignment.Checked;
            myFormHelper.Criteria.PurchaseConsignment = chkedtPurchaseConsignment.Checked;
            // The casts assume the constructor's enum-order item lists; a SelectedIndex of -1
            // would be cast as it is.
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cbSortBy.SelectedIndex;

            // Without MultiUOM the UOM option is forced to ShowMultiUOM whatever the hidden combo
            // shows.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                myFormHelper.Criteria.UOMOption = (ShowUOMOption)cbUOMOption.SelectedIndex;
            else
                myFormHelper.Criteria.UOMOption = ShowUOMOption.ShowMultiUOM;

            // Without BatchNo the batch option is forced to PrintAllBatch whatever the hidden
            // combo shows.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
                myFormHelper.Criteria.BatchOption = (PrintBatchOption)cbBatchOption.SelectedIndex;
            else
                myFormHelper.Criteria.BatchOption = PrintBatchOption.PrintAllBatch;
        }

        /// <summary>
        /// Validates, saves criteria, runs the inquiry and rebuilds the result grid. Three checks
        /// stop it early with a message: no date in dateEditTo, neither consignment type ticked, or
        /// no debtor or creditor ticked across both lists. After the inquiry the script hook runs
        /// before the table is bound. Then the columns are laid out, formats reapplied, the sort
        /// set from cbSortBy and the report buttons enabled.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // The current cursor is kept and put back at the end of a completed inquiry.
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // A null EditValue and DBNull.Value both mean the editor is empty; focus moves there
            // so the user can enter a date.
            if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.ErrorMessage_SetReportDate));
                dateEditTo.Focus();
                return;
            }
            // With neither consignment type ticked there are no accounts to split quantities by,
            // so the inquiry stops here.
            if (chkedtSalesConsignment.Checked == false && chkedtPurchaseConsignment.Checked == false)
            {
                CYDETOR.Application.AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.ErrorMessage_CheckBox));
                return;
            }

            // Counts ticked rows in both account tables with the filter ToBeUpdate = True.
            // Unticking a consignment type clears that table's ticks, so a hidden list adds
            // nothing. Example: 0 debtors and 2 creditors ticked passes; 0 and 0 stops with a
            // message.
            DataRow[] ToBeUpdateRows = myFormHelper.DebtorTable.Select("ToBeUpdate = True");
            DataRow[] ToBeUpdateRows2 = myFormHelper.CreditorTable.Select("ToBeUpdate = True");

            if (ToBeUpdateRows.Length == 0 && ToBeUpdateRows2.Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.ErrorMessage_SelectDebtorOrCreditor));
                return;
            }

            // SaveCriteria must run before ReportOptions and Inquire so both see the current
            // controls.
            SaveCriteria();
            // Prepares the helper's report options from the just-saved criteria before the data is
            // fetched.
            myFormHelper.ReportOptions();

            // Inquire is given the date editor of the active mode: dateEditTo for advanced,
            // dateEditTo2 for basic.
            if (myFormHelper.Criteria.AdvancedOptions)
                myFormHelper.Inquire(dateEditTo);
            else
                myFormHelper.Inquire(dateEditTo2);


            // The script receives the form and the result table through FormInquiryEventArgs.
            // RunMethod is given the parameter types object and the args type so it can match a
            // handler with that signature.
            FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.MasterDataTable);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

            // Logs the inquiry with the login user ID in the message and the readable criteria
            // text as detail.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.InquiredInventoryPhysicalWorkSheetByConsignment, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            // Binding comes after the script hook, so anything the script did to the result table
            // is what the grid shows; ForceInitialize sets the grid up for it before the column
            // code below runs.
            this.gctrReport.DataSource = myFormHelper.MasterDataTable;
            this.gctrReport.ForceInitialize();
            // VisibleColumn places the fixed columns, BuildGridColumn removes and recreates the
            // account columns, and InitializeFormControl then applies quantity formats to the
            // recreated ColumnN, Other and TotalQty fields.
            VisibleColumn();
            BuildGridColumn();
            InitializeFormControl();

            // Index 0 sorts by item code and index 1 by item description, each time clearing the
            // other column's sort. Other indexes leave the sort as it is. The same rule runs in
            // cbSortBy_SelectedIndexChanged, so a later combo change resorts without a new
            // inquiry.
            if (cbSortBy.SelectedIndex == 0)
            {
                this.gvMaster.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.gvMaster.Columns["ItemCodeDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSortBy.SelectedIndex == 1)
            {
                this.gvMaster.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.gvMaster.Columns["ItemCodeDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }

            // Print, Design Report, preview and the options toggle become usable only once there
            // is data; the F7, F8 and F6 keys check these Enabled flags.
            printButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton1.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            // The Criteria tab shows the saved criteria as one readable line per entry.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
            Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Preview first runs an inquiry when the grid has never been bound. It then refreshes only
        /// the layout criteria (date, show criteria, group and sort) without a full SaveCriteria.
        /// The preview right is checked after those updates. The report gets the print and export
        /// right codes through ReportInfo, and the cursor is restored in finally even if the report
        /// tool throws.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // PerformClick runs the whole sbtnInquiry_Click path, including its validation
            // messages.
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            // Refreshes ToDate from the active mode's editor in case the date changed since the
            // inquiry.
            GetDateTime();

            // Grouping, sorting and the criteria block affect the report layout, so they are taken
            // from the controls on every preview.
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cbSortBy.SelectedIndex;

            // A denied preview right ends the handler here; the form is passed as owner to
            // IsAccessible.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_IPW_CONSIGNMENT_PREVIEW", this))
                return;

            // The wait cursor is set only after the right check, so a denied user never sees it.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The localized report title, the print and export right codes, and the readable
                // criteria text travel with the report.
                TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(
                    CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.InventoryPhysicalWorksheetByConsignmentReport),
                    "STK_REPORT_IPW_CONSIGNMENT_PRINT",
                    "STK_REPORT_IPW_CONSIGNMENT_EXPORT",
                    myFormHelper.Criteria.ReadableText);

                // The data comes from GetReportDesignerDataSource, not from the grid.
                // e.DefaultReport carries the layout picked on the button, and false is passed as
                // the fifth argument as it stands.
                TelroNex.Report.ReportTool.PreviewReport("Inventory Physical Worksheet By Consignment", myFormHelper.GetReportDesignerDataSource(),
                    myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);

            }
            finally
            {
                // Runs even when PreviewReport throws, so the cursor never stays on the wait shape
                // after a preview.
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same sequence as preview, but gated on the print right and sent to PrintReport instead
        /// of PreviewReport.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // An unbound grid triggers a full inquiry first, with its validation messages.
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            // Date, show criteria, group and sort are refreshed from the controls before printing.
            GetDateTime();

            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cbSortBy.SelectedIndex;

            // Only the print right is checked here; the export right code is passed on in
            // ReportInfo.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_IPW_CONSIGNMENT_PRINT", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Same ReportInfo contents as for preview.
                TelroNex.Report.ReportInfo reportInfo = new TelroNex.Report.ReportInfo(
                    CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.InventoryPhysicalWorksheetByConsignmentReport),
                    "STK_REPORT_IPW_CONSIGNMENT_PRINT",
                    "STK_REPORT_IPW_CONSIGNMENT_EXPORT",
                    myFormHelper.Criteria.ReadableText);

                // Prints with the helper's report option object and the button's default report
                // layout.
                TelroNex.Report.ReportTool.PrintReport("Inventory Physical Worksheet By Consignment", myFormHelper.GetReportDesignerDataSource(),
                    myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);

            }
            finally
            {
                // Cursor restore is in finally, so a failed print still restores it.
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows or hides only the panel of the current mode and sets the button caption to the
        /// next action. For example, when panelCriteria becomes visible the caption reads Hide
        /// Options.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // Advanced mode toggles panelCriteria and leaves pnCriteriaBasic alone.
                panelCriteria.Visible = !panelCriteria.Visible;

                if (panelCriteria.Visible)
                    sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_ShowOptions);
            }
            else
            {
                // Basic mode toggles pnCriteriaBasic instead.
                this.pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;

                if (pnCriteriaBasic.Visible)
                    sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Also reached with Escape, because the designer makes sbtnClose the form's CancelButton.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ticking shows and binds the debtor list. Unticking hides it and clears every debtor tick
        /// through the helper, so the inquiry and BuildGridColumn no longer see debtors picked
        /// earlier, then refreshes the total count.
        /// </summary>
        private void chkedtSalesConsignment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtSalesConsignment.Checked == true)
            {
                sbtnCheckAll.Visible = true;
                sbtnUncheckAll.Visible = true;
                gridControl1.Visible = true;
                // Rebinding on each tick keeps the grid pointed at the helper's current
                // DebtorTable.
                this.gridControl1.DataSource = myFormHelper.DebtorTable;
                this.gridControl1.ForceInitialize();
            }
            else
            {
                sbtnCheckAll.Visible = false;
                sbtnUncheckAll.Visible = false;
                gridControl1.Visible = false;
                // Clears ticks rather than only hiding them, because the inquiry and
                // BuildGridColumn read both tables whatever the checkboxes show.
                myFormHelper.UncheckAllforSalesConsignment();
                UpdateCount();
            }
        }
        /// <summary>
        /// Same as the sales handler, for purchase consignment and the creditor list.
        /// </summary>
        private void chkedtPurchaseConsignment_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtPurchaseConsignment.Checked == true)
            {
                sbtnCheckAllP.Visible = true;
                sbtnUncheckAllP.Visible = true;
                gridControl2.Visible = true;
                this.gridControl2.DataSource = myFormHelper.CreditorTable;
                this.gridControl2.ForceInitialize();
            }
            else
            {
                sbtnCheckAllP.Visible = false;
                sbtnUncheckAllP.Visible = false;
                gridControl2.Visible = false;
                // Creditor ticks are cleared so hidden creditors add no columns and no count.
                myFormHelper.UncheckAllforPurchaseConsignment();
                UpdateCount();
            }            
        }

        /// <summary>
        /// Layout is set for the enabled modules before the script's OnFormInitialize runs, so the
        /// script sees the final layout. The controller listener reruns the layout whenever module
        /// settings change.
        /// </summary>
        private void FormInventoryPhysicalWorksheetByConsignment_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            // The form is passed as the listener's owner; InvokeModuleFeature marshals the call
            // back onto the form's thread.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

            FormInitialize();
        }

         /// <summary>
         /// Hands the form to the script's OnFormInitialize method through FormInitializeEventArgs,
         /// which exposes the panels and tab control.
         /// </summary>
         private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            // Explicit parameter types let RunMethod pick a handler taking (object,
            // FormInitializeEventArgs).
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
        }

        /// <summary>
        /// KeyPreview is true on this form, so these function keys reach it even when a child
        /// control has focus. Each key clicks its button only when that button is enabled; for
        /// example, F8 does nothing before the first inquiry enables preview.
        /// </summary>
        private void FormInventoryPhysicalWorksheetByConsignment_KeyDown(object sender, KeyEventArgs e)
        {
            //Key: F9
            if (e.KeyCode == Keys.F9)
            {
                // F9 runs the inquiry through its button, so validation applies as for a mouse
                // click.
                if (sbtnInquiry.Enabled == true)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                // F8 previews, only once an inquiry has enabled the button.
                if (previewButton1.Enabled == true)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                // F7 prints, under the same enabled rule.
                if (printButton1.Enabled == true)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                // F6 shows or hides the current criteria panel.
                if (sbtnToggleOptions.Enabled == true)
                    sbtnToggleOptions.PerformClick();

            }
        }

        /// <summary>
        /// Ticks every debtor row through the helper, then refreshes the count label.
        /// </summary>
        private void sbtnCheckAll_Click(object sender, EventArgs e)
        {
            myFormHelper.CheckAllforSalesConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Applies the chosen sort to the result grid at once. Index 0 sorts by item code and index
        /// 1 by description, each clearing the other. The stored Criteria.SortBy changes only on
        /// the next save, preview or print.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSortBy.SelectedIndex == 0)
            {
                this.gvMaster.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.gvMaster.Columns["ItemCodeDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (this.cbSortBy.SelectedIndex == 1)
            {
                this.gvMaster.Columns["ItemCode"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.gvMaster.Columns["ItemCodeDescription"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        #region Design Report
        /// <summary>
        /// Copies the date, grouping, sort and show-criteria settings into the criteria, then opens
        /// the report designer through the helper. The item is hidden without the TOOLS_RPT_SHOW
        /// right and disabled until the first inquiry.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
            myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cbGroupBy.SelectedIndex;
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;

            // The designer is opened by the helper with the criteria set just above.
            myFormHelper.DesignReport();
        }
        #endregion

        /// <summary>
        /// Opens the shared report-option dialog on the helper's ReportOption object, then saves
        /// that object whatever the dialog's outcome.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Switches between basic and advanced criteria. SaveCriteria runs first so the mode being
        /// left is stored, date included. The date is then copied to the other mode's editor so
        /// both show the same day. Entering advanced mode reruns SetModuleFeature and rebinds the
        /// four advanced selectors; entering basic mode rebinds ucItemSelector2.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveCriteria();

            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // Leaving advanced mode: the menu item now offers Advanced Options, and the flag
                // is cleared so GetDateTime reads dateEditTo2 from here on.
                barbtnAdvancedFilter.Caption = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_AdvancedOptions);
                this.pnCriteriaBasic.Visible = true;
                this.panelCriteria.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = false;
                // Rebinding picks up the item filter as last set through the advanced selector,
                // since both selectors share Criteria.ItemCodeFilter.
                ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                                
                // Carries the advanced date into the basic editor so the switch does not change
                // the report date.
                dateEditTo2.DateTime = dateEditTo.DateTime;                
            }
            else
            {
                // Entering advanced mode: the menu item now offers Basic Options, and GetDateTime
                // will read dateEditTo.
                barbtnAdvancedFilter.Caption = CYDETOR.Localization.Localizer.GetString(InventoryPhysicalWorkSheetByConsignmentStringId.Code_BasicOptions);
                this.pnCriteriaBasic.Visible = false;
                this.panelCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = true;
                // Relays out the advanced panel for the current modules before it is shown filled.
                SetModuleFeature();
                // The four advanced selectors are rebound to the shared criteria filters so
                // changes made in basic mode show here.
                ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
                ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);

                // Carries the basic date into the advanced editor.
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            // Refreshes the count after the switch; the tick lists themselves are untouched.
            UpdateCount();
        }

        /// <summary>
        /// Saves the current criteria, then opens FormAdvOptions with the helper so the dialog
        /// starts from the screen's values. On OK the results are written into the advanced-panel
        /// controls, which stay hidden in basic mode but are what SaveCriteria reads on the next
        /// inquiry. Cancel leaves the controls unchanged.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();

            using (FormAdvOptions form = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                // Passes the location-pinning flag so the dialog can apply the same location rule
                // as the main form.
                form.SetFilterByLocation(myFilterByLocation);

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Each dialog value is written to the matching hidden control; SaveCriteria
                    // turns them into criteria later.
                    this.chkedtShowByLocation.Checked = form.ShowByLocation;
                    this.chkedtShowByBranch.Checked = form.ShowByBranch;
                    this.chkedtUseDesc2.Checked = form.UseDesc2;
                    this.chkedtIncludeZeroBalance.Checked = form.IncludeZeroBalance;
                    this.chkedtUseCompanyName.Checked = form.UseCompanyName;
                    // When these two change, the consignment CheckedChanged handlers run, and
                    // unticking a type clears its tick list.
                    this.chkedtSalesConsignment.Checked = form.SalesConsignment;
                    this.chkedtPurchaseConsignment.Checked = form.PurchaseConsignment;
                    this.chkedtPrintActiveItem.Checked = form.PrintActiveItem;
                    this.chkedtPrintInactiveItem.Checked = form.PrintInactiveItem;
                    // Combos are set by item rather than index, using the values the dialog
                    // returns.
                    this.cbGroupBy.SelectedItem = form.GroupBy;
                    this.cbSortBy.SelectedItem = form.SortBy;
                    this.chkedtShowCriteria.Checked = form.ShowCriteria;
                    this.cbUOMOption.SelectedItem = form.UOMOption;
                    this.cbBatchOption.SelectedItem = form.BatchOption;
                }
            }
        }

        /// <summary>
        /// Clears every debtor tick through the helper, then refreshes the count.
        /// </summary>
        private void sbtnUncheckAll_Click(object sender, EventArgs e)
        {
            myFormHelper.UncheckAllforSalesConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Ticks every creditor row through the helper, then refreshes the count.
        /// </summary>
        private void sbtnCheckAllP_Click(object sender, EventArgs e)
        {
            myFormHelper.CheckAllforPurchaseConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Clears every creditor tick through the helper, then refreshes the count.
        /// </summary>
        private void sbtnUncheckAllP_Click(object sender, EventArgs e)
        {
            myFormHelper.UncheckAllforPurchaseConsignment();
            UpdateCount();
        }

        /// <summary>
        /// Fires from the tick editor inside the debtor grid; the count refreshes on every toggle.
        /// </summary>
        private void repositoryItemCheckEditToBeUpdate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCount();
        }

        /// <summary>
        /// Same for the creditor grid's tick editor.
        /// </summary>
        private void repositoryItemCheckEditToBeUpdate2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCount();
        }

        /// <summary>
        /// Pushes pending grid edits into the tables with GridViewUtils.UpdateData, so the tick
        /// just clicked is in ToBeUpdate when counted. It then shows the sum of ticked debtors and
        /// creditors; for example, 3 debtors and 2 creditors ticked give the TotalNumber text with
        /// 5.
        /// </summary>
        private void UpdateCount()
        {
            // Both views are updated, since the label counts ticks from both tables together.
            GridViewUtils.UpdateData(gvSales);
            GridViewUtils.UpdateData(gvPurchase);

            // Uses the same ToBeUpdate = True filter as the inquiry check, so the label and the
            // check agree.
            DataRow[] ToBeUpdateRows = myFormHelper.DebtorTable.Select("ToBeUpdate = True");
            DataRow[] ToBeUpdateRows2 = myFormHelper.CreditorTable.Select("ToBeUpdate = True");

            // The count is converted to a string and placed into the localized TotalNumber text.
            String totalStr = CYDETOR.Localization.Localizer.GetString(StockStringId.TotalNumber, Convert.ToString(ToBeUpdateRows.Length + ToBeUpdateRows2.Length));

            lblTotalNo.Text = totalStr;
         }

        /// <summary>
        /// Places the location columns and AvailableQty after the fixed item columns. Six item
        /// columns take indexes 0 to 5, and each enabled module among BatchNo, MultiUOM and
        /// MultiLocationStock adds one slot. Example: BatchNo and MultiUOM on with
        /// MultiLocationStock off gives 8, so AvailableQty gets index 8. With all three on and Show
        /// by location ticked, Location gets 9, its description 10 and AvailableQty 11.
        /// </summary>
        private void VisibleColumn()
        {
            // Six covers ItemCode, its description, ItemGroup, its description, ItemType and its
            // description.
            int visibleCount = 6;

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
                visibleCount++;

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                visibleCount++;

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                visibleCount++;

            // Unticked hides both location columns with -1. Ticked with the module off leaves
            // their indexes unchanged.
            if (chkedtShowByLocation.Checked == false)
            {
                colLocation.VisibleIndex = -1;
                colLocationDescription.VisibleIndex = -1;
            }
            else
                if (chkedtShowByLocation.Checked == true && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    // Each location column takes the next slot and advances the counter, so
                    // AvailableQty lands after them.
                    colLocation.VisibleIndex = visibleCount; visibleCount++;
                    colLocationDescription.VisibleIndex = visibleCount; visibleCount++;
                }            
            // AvailableQty always gets the final counter value, after all optional columns placed
            // here.
            colAvailableQty.VisibleIndex = visibleCount;
        }

        /// <summary>
        /// Rebuilds the per-account quantity columns of gvMaster. Earlier dynamic columns are
        /// removed. Ticked debtors in code order, then ticked creditors in code order, each add
        /// columns named Column0, Column1 and so on. Each column binds by FieldName to the
        /// same-named column of the bound table, and Other and TotalQty close the row. Visible
        /// indexes start at 11, after the eleven designer columns.
        /// </summary>
        private void BuildGridColumn()
        {
            int i;
            // Overwritten before every use; each added column gets its own new instance.
            DevExpress.XtraGrid.Columns.GridColumn gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            // x is the next visible index. 11 equals the number of columns added to gvMaster in
            // InitializeComponent.
            int x = 11;
            DataTable dt = null;
            DataRow[] results;
            DataRow[] results2;

            // Removes every column whose field name contains Column, plus Other and TotalQty. i is
            // decremented after a removal because the next column slides into the same index. None
            // of the eleven designer field names contains the text Column.
            for (i = 0; i < this.gvMaster.Columns.Count; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn column = this.gvMaster.Columns[i];
                if (column.FieldName.IndexOf("Column") >= 0 || column.FieldName.Equals("TotalQty") || column.FieldName.Equals("Other"))
                {
                    this.gvMaster.Columns.Remove(column);
                    i--;
                }
            }

            // Sorted by code so column order is stable from one inquiry to the next; true is
            // written in lower case here but the filter matches as above.
            results = myFormHelper.DebtorTable.Select("ToBeUpdate = true", "DebtorCode ASC");
            results2 = myFormHelper.CreditorTable.Select("ToBeUpdate = true", "CreditorCode ASC");
            // With show by branch, one query fetches branch codes for all ticked accounts at once,
            // rather than one query per account.
            if (myFormHelper.Criteria.ShowByBranch)
            {
                // Builds a quoted, comma-separated code list; debtors D1 and D2 with creditor C1
                // give 'D1','D2','C1' once the trailing comma is cut. Each code goes through
                // StringHelper.ToSingleQuoteString before being wrapped in quotes. With no ticked
                // rows the list stays empty.
                string AccNoList = "";
                foreach (System.Data.DataRow dr in results)
                    AccNoList += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "',";
                foreach (System.Data.DataRow dr in results2)
                    AccNoList += "'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["CreditorCode"].ToString()) + "',";
                // Only the final comma is cut, and only when at least one code was appended.
                if (AccNoList.EndsWith(","))
                    AccNoList = AccNoList.Substring(0, AccNoList.Length - 1);

                // dt is assigned only in this branch. The per-account Select calls below read it
                // only when ShowByBranch is true, the same flag.
                dt = myFormHelper.GetBranchCodeList(AccNoList);
            }

            // columnNo runs across debtors and creditors together, so creditor columns continue
            // numbering after the last debtor column.
            int columnNo = 0;
            foreach (System.Data.DataRow dr in results)
            {
                // By branch, each account gets one column per branch row and then one column for
                // the account itself. Example: debtor D1 with branches B1 and B2, and Desc2 and
                // company name off, yields Column0 D1(B1), Column1 D1(B2) and Column2 D1.
                if (myFormHelper.Criteria.ShowByBranch)
                {
                    // The AccNo filter uses the same quoting helper as the list above, so codes
                    // match what was sent to GetBranchCodeList.
                    DataRow[] results3 = dt.Select("AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "'");
                    for (int j = 0; j < results3.Length; j++)
                    {
                        DataRow dr2 = results3[j];
                        gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                        gridColumn.FieldName = "Column" + (columnNo++);
                        // Caption source: Desc2 when Use Desc2 is ticked, else the name when
                        // UseCompanyName is set, else the code, with the branch code in brackets.
                        // The first test reads the checkbox and the second the saved criteria.
                        if (chkedtUseDesc2.Checked)
                            gridColumn.Caption = dr["Desc2"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        else if (myFormHelper.Criteria.UseCompanyName)
                            gridColumn.Caption = dr["DebtorName"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        else
                            gridColumn.Caption = dr["DebtorCode"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        // x advances with every added column, so branch columns sit in the order
                        // the branch rows were returned.
                        gridColumn.VisibleIndex = x++;
                        this.gvMaster.Columns.Add(gridColumn);
                    }
                    // After its branch columns, the account gets its own column without a branch
                    // suffix.
                    gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    gridColumn.FieldName = "Column" + (columnNo++);
                    if (chkedtUseDesc2.Checked)
                        gridColumn.Caption = dr["Desc2"].ToString();
                    else if (myFormHelper.Criteria.UseCompanyName)
                        gridColumn.Caption = dr["DebtorName"].ToString();
                    else
                        gridColumn.Caption = dr["DebtorCode"].ToString();
                    gridColumn.VisibleIndex = x++;
                    this.gvMaster.Columns.Add(gridColumn);
                }
                else
                {
                    // Without branches each ticked debtor gets a single column. Example: D1 and D2
                    // ticked give Column0 at index 11 and Column1 at index 12.
                    gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    gridColumn.FieldName = "Column" + (columnNo++);
                    if (chkedtUseDesc2.Checked)
                        gridColumn.Caption = dr["Desc2"].ToString();
                    else if (myFormHelper.Criteria.UseCompanyName)
                        gridColumn.Caption = dr["DebtorName"].ToString();
                    else
                        gridColumn.Caption = dr["DebtorCode"].ToString();
                    gridColumn.VisibleIndex = x++;
                    this.gvMaster.Columns.Add(gridColumn);
                }
            }

            // Same pattern for creditors, using CreditorCode and CreditorName. Numbering and
            // visible indexes continue from the debtors; after two debtor columns, creditor C1
            // gets Column2 at index 13.
            foreach (System.Data.DataRow dr in results2)
            {
                if (myFormHelper.Criteria.ShowByBranch)
                {
                    // Branch rows for this creditor come from the same dt as the debtors',
                    // filtered by AccNo.
                    DataRow[] results3 = dt.Select("AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr["CreditorCode"].ToString()) + "'");
                    for (int j = 0; j < results3.Length; j++)
                    {
                        DataRow dr2 = results3[j];
                        gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                        gridColumn.FieldName = "Column" + (columnNo++);
                        if (chkedtUseDesc2.Checked)
                            gridColumn.Caption = dr["Desc2"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        else if (myFormHelper.Criteria.UseCompanyName)
                            gridColumn.Caption = dr["CreditorName"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        else
                            gridColumn.Caption = dr["CreditorCode"].ToString() + "(" + dr2["BranchCode"].ToString() + ")";
                        gridColumn.VisibleIndex = x++;
                        this.gvMaster.Columns.Add(gridColumn);
                    }
                    // The creditor's own column follows its branch columns.
                    gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    gridColumn.FieldName = "Column" + (columnNo++);
                    if (chkedtUseDesc2.Checked)
                        gridColumn.Caption = dr["Desc2"].ToString();
                    else if (myFormHelper.Criteria.UseCompanyName)
                        gridColumn.Caption = dr["CreditorName"].ToString();
                    else
                        gridColumn.Caption = dr["CreditorCode"].ToString();
                    gridColumn.VisibleIndex = x++;
                    this.gvMaster.Columns.Add(gridColumn);
                }
                else
                {
                    gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
                    gridColumn.FieldName = "Column" + (columnNo++);
                    if (chkedtUseDesc2.Checked)
                        gridColumn.Caption = dr["Desc2"].ToString();
                    else if (myFormHelper.Criteria.UseCompanyName)
                        gridColumn.Caption = dr["CreditorName"].ToString();
                    else
                        gridColumn.Caption = dr["CreditorCode"].ToString();
                    gridColumn.VisibleIndex = x++;
                    this.gvMaster.Columns.Add(gridColumn);
                }
            }

            // Other and TotalQty come last. In the example with three account columns, Other is at
            // index 14 and TotalQty at 15.
            gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn.FieldName = "Other";
            gridColumn.Caption = "Other";
            gridColumn.VisibleIndex = x++;
            this.gvMaster.Columns.Add(gridColumn);

            gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            // TotalQty uses its field name as caption, like Other.
            gridColumn.FieldName = "TotalQty";
            gridColumn.Caption = "TotalQty";
            gridColumn.VisibleIndex = x++;
            this.gvMaster.Columns.Add(gridColumn);
        }

        /// <summary>
        /// Lays out the criteria panel for the enabled modules. The eight if-else branches cover
        /// each combination of MultiLocationStock, MultiUOM and BatchNo exactly once. Each sets
        /// group and panel sizes and moves controls so rows of disabled modules leave no gap, then
        /// shows or hides the batch, UOM and location controls and their grid columns. Each
        /// design-time pixel value is scaled by AutoScaleDimensions over 96.
        /// </summary>
        private void SetModuleFeature()
        {
            // One controller snapshot is read up front, so all branch tests see the same three
            // flags.
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            int v = 0;
            int h = 0;

            // All three modules off: the smallest layout, with gbFilter 320 design pixels high and
            // every batch, UOM and location control hidden.
            if (!moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable && !moduleController.BatchNo.Enable)
            {
                // Scaling example: with an AutoScaleDimensions width of 120, 524 becomes
                // round(1.25 × 524) = 655, and with 96 it stays 524. Math.Round sends halves to
                // the even neighbour, so 1.25 × 246 = 307.5 gives 308.
                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 524f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 320f));
                this.gbFilter.Size = new Size(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 130f));
                this.gbOther.Size = new Size(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 536f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 140f));
                // gbReport moves rather than resizes; its top follows the height chosen for
                // gbOther.
                gbReport.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 330f));
                // panelCriteria is sized to hold gbFilter plus a margin, so it grows with the
                // number of module rows.
                panelCriteria.Size = new Size(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                // Without batch or location rows, the item-active row moves up to 116 in gbFilter.
                lblItemActiveOption.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 116f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                chkedtPrintActiveItem.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                chkedtPrintInactiveItem.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                chkedtSalesConsignment.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136f));
                chkedtPurchaseConsignment.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 16f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                // The debtor and creditor list panels sit just below the consignment checkboxes.
                this.panelSales.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                this.panelPurchase.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 18f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 300f));
                // The total label sits below the two lists.
                lblTotalNo.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 30f));
                // With no location checkbox, Show by branch moves to the first row of gbOther at
                // 30.
                chkedtShowByBranch.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 54f));
                this.chkedtUseDesc2.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78f));
                this.chkedtIncludeZeroBalance.Location = new Point(v, h);

                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 102f));
                this.chkedtUseCompanyName.Location = new Point(v, h);

                // Location controls are hidden on the panel, and the grid columns with them.
                ucLocationSelector1.Visible = false;
                lblLocation.Visible = false;
                chkedtShowByLocation.Visible = false;
                // -1 hides the grid column, and ShowInCustomizationForm false keeps it out of the
                // column chooser, so users cannot bring it back.
                colLocation.VisibleIndex = -1;
                colLocationDescription.VisibleIndex = -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = false;
                colLocationDescription.OptionsColumn.ShowInCustomizationForm = false;

                // UOM combo, label and grid column are hidden.
                cbUOMOption.Visible = false;
                lblUOM.Visible = false;
                colUOM.VisibleIndex = -1;
                colUOM.OptionsColumn.ShowInCustomizationForm = false;

                // Batch combo, label and grid column are hidden.
                cbBatchOption.Visible = false;
                lblBatch.Visible = false;
                colBatchNo.VisibleIndex = -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
            }
            else
                if (moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable && moduleController.BatchNo.Enable)
                {
                    // All three on: the tallest layout, with gbFilter 358 high, location at row
                    // 116 and batch at 138. Grid order is BatchNo 6, UOM 7, Location 8 and
                    // description 9.
                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 524f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 358f));
                    this.gbFilter.Size = new Size(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 180f));
                    this.gbOther.Size = new Size(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 536f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 190f));
                    gbReport.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 368f));
                    panelCriteria.Size = new Size(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                    // Location label and selector take the first module row of gbFilter.
                    lblLocation.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 114f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 114f));
                    ucLocationSelector1.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                    // Batch takes the next row under location.
                    lblBatch.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 114f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136f));
                    cbBatchOption.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                    lblItemActiveOption.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 112f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 158f));
                    chkedtPrintActiveItem.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 248f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 158f));
                    chkedtPrintInactiveItem.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 180f));
                    chkedtSalesConsignment.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 248f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 182f));
                    chkedtPurchaseConsignment.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 16f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 202f));
                    this.panelSales.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 202f));
                    this.panelPurchase.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 18f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 340f));
                    lblTotalNo.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 30f));
                    // Show by location takes the first row of gbOther, pushing the other
                    // checkboxes down by 24.
                    chkedtShowByLocation.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 54f));
                    this.chkedtShowByBranch.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78f));
                    this.chkedtUseDesc2.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 102f));
                    this.chkedtIncludeZeroBalance.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 126f));
                    this.chkedtUseCompanyName.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 152f));
                    lblUOM.Location = new Point(v, h);

                    v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 90f));
                    h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 150f));
                    cbUOMOption.Location = new Point(v, h);

                    // Batch, UOM and location controls are all shown and offered in the column
                    // chooser.
                    cbBatchOption.Visible = true;
                    lblBatch.Visible = true;
                    colBatchNo.VisibleIndex = 6;
                    colBatchNo.OptionsColumn.ShowInCustomizationForm = true;

                    cbUOMOption.Visible = true;
                    lblUOM.Visible = true;
                    colUOM.VisibleIndex = 7;
                    colUOM.OptionsColumn.ShowInCustomizationForm = true;

                    ucLocationSelector1.Visible = true;
                    lblLocation.Visible = true;
                    chkedtShowByLocation.Visible = true;
                    colLocation.VisibleIndex = 8;
                    colLocationDescription.VisibleIndex = 9;
                    colLocation.OptionsColumn.ShowInCustomizationForm = true;
                    colLocationDescription.OptionsColumn.ShowInCustomizationForm = true;
                }
                else
                    if (moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable && !moduleController.BatchNo.Enable)
                    {
                        // Location and UOM on, batch off. UOM takes grid index 6 and the batch
                        // controls are hidden. The item-active row moves up to 138, where batch
                        // would have been.
                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 524f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 340f));
                        this.gbFilter.Size = new Size(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 180f));
                        this.gbOther.Size = new Size(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 536f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 190f));
                        gbReport.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 350f));
                        panelCriteria.Size = new Size(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                        lblLocation.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 114f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 114f));
                        ucLocationSelector1.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                        lblItemActiveOption.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 112f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136f));
                        chkedtPrintActiveItem.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 248.0f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                        chkedtPrintInactiveItem.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                        chkedtSalesConsignment.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 248f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 162f));
                        chkedtPurchaseConsignment.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 16f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 182f));
                        this.panelSales.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 182f));
                        this.panelPurchase.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 18f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 320f));
                        lblTotalNo.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 30f));
                        chkedtShowByLocation.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 54f));
                        this.chkedtShowByBranch.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78f));
                        this.chkedtUseDesc2.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 102f));
                        this.chkedtIncludeZeroBalance.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 126f));
                        this.chkedtUseCompanyName.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 152f));
                        lblUOM.Location = new Point(v, h);

                        v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 90f));
                        h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 150f));
                        cbUOMOption.Location = new Point(v, h);

                        cbBatchOption.Visible = false;
                        lblBatch.Visible = false;
                        colBatchNo.VisibleIndex = -1;
                        colBatchNo.OptionsColumn.ShowInCustomizationForm = false;

                        cbUOMOption.Visible = true;
                        lblUOM.Visible = true;
                        // With no batch column, UOM takes index 6 directly after the item columns.
                        colUOM.VisibleIndex = 6;
                        colUOM.OptionsColumn.ShowInCustomizationForm = true;

                        ucLocationSelector1.Visible = true;
                        lblLocation.Visible = true;
                        chkedtShowByLocation.Visible = true;
                        colLocation.VisibleIndex = 8;
                        colLocationDescription.VisibleIndex = 9;
                        colLocation.OptionsColumn.ShowInCustomizationForm = true;
                        colLocationDescription.OptionsColumn.ShowInCustomizationForm = true;
                    }
                    else
                        if (!moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable && !moduleController.BatchNo.Enable)
                        {
                            // UOM only: the layout matches the all-off case except that gbOther
                            // grows to 156 to fit the UOM row at 126, and UOM takes grid index 6.
                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 524f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 320f));
                            this.gbFilter.Size = new Size(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 156f));
                            this.gbOther.Size = new Size(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 536f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 166f));
                            gbReport.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 330f));
                            panelCriteria.Size = new Size(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                            lblItemActiveOption.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 116f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                            chkedtPrintActiveItem.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                            chkedtPrintInactiveItem.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                            chkedtSalesConsignment.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 136f));
                            chkedtPurchaseConsignment.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 16f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                            this.panelSales.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                            this.panelPurchase.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 18f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 300f));
                            lblTotalNo.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 30f));
                            chkedtShowByBranch.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 54f));
                            this.chkedtUseDesc2.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78f));
                            this.chkedtIncludeZeroBalance.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 102f));
                            this.chkedtUseCompanyName.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 126f));
                            lblUOM.Location = new Point(v, h);

                            v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 90f));
                            h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 124f));
                            cbUOMOption.Location = new Point(v, h);

                            cbBatchOption.Visible = false;
                            lblBatch.Visible = false;
                            colBatchNo.VisibleIndex = -1;
                            colBatchNo.OptionsColumn.ShowInCustomizationForm = false;

                            cbUOMOption.Visible = true;
                            lblUOM.Visible = true;
                            colUOM.VisibleIndex = 6;
                            colUOM.OptionsColumn.ShowInCustomizationForm = true;

                            // Location controls are hidden because MultiLocationStock is off in
                            // this branch.
                            ucLocationSelector1.Visible = false;
                            lblLocation.Visible = false;
                            chkedtShowByLocation.Visible = false;
                            colLocation.VisibleIndex = -1;
                            colLocationDescription.VisibleIndex = -1;
                            colLocation.OptionsColumn.ShowInCustomizationForm = false;
                            colLocationDescription.OptionsColumn.ShowInCustomizationForm = false;
                        }
                        else
                            if (!moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable && moduleController.BatchNo.Enable)
                            {
                                // Batch only: the batch row sits at 116 in gbFilter, pushing the
                                // item-active row to 138 and the consignment row to 160; BatchNo
                                // takes grid index 6.
                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 524f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 342f));
                                this.gbFilter.Size = new Size(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 130f));
                                this.gbOther.Size = new Size(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 536f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 140f));
                                gbReport.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 352f));
                                panelCriteria.Size = new Size(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                                lblBatch.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 114f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 116f));
                                cbBatchOption.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                                lblItemActiveOption.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 116f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                                chkedtPrintActiveItem.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 138f));
                                chkedtPrintInactiveItem.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 6f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 160f));
                                chkedtSalesConsignment.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 246f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 158f));
                                chkedtPurchaseConsignment.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 16f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 182f));
                                this.panelSales.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 270f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 182f));
                                this.panelPurchase.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 18f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 322f));
                                lblTotalNo.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 30f));
                                chkedtShowByBranch.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 54f));
                                this.chkedtUseDesc2.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78f));
                                this.chkedtIncludeZeroBalance.Location = new Point(v, h);

                                v = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8f));
                                h = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 102f));
                                this.chkedtUseCompanyName.Location = new Point(v, h);

                                // Batch is the only module shown; UOM and location stay hidden.
                                cbBatchOption.Visible = true;
                                lblBatch.Visible = true;
                                colBatchNo.VisibleIndex = 6;
                                colBatchNo.OptionsColumn.ShowInCustomizationForm = true;

                                cbUOMOption.Visible = false;
                                lblUOM.Visible = false;
                                colUOM.VisibleIndex = -1;
                                colUOM.OptionsColumn.ShowInCustomizationForm = false;

                                ucLocationSelector1.Visible = false;
                                lblLocation.Visible = false;
                                chkedtShowByLocation.Visible = false;
                                colLocation.VisibleIndex = -1;
                                colLocationDescription.VisibleIndex = -1;
                                colLocation.OptionsColumn.ShowInCustomizationForm = false;
                                colLocationDescription.OptionsColumn.ShowInCustomizationForm = false;
                            }
                            else 
                                if (moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable && !moduleController.BatchNo.Enable)
                                {

                                    // Location only. From here on h holds the width and v the
                                    // height, the reverse of the branches above; the scaling is
                                    // the same.
                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 524f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 342f));
                                    gbFilter.Size = new Size(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 150f));
                                    gbOther.Size = new Size(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 536f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                    gbReport.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 352f));
                                    panelCriteria.Size = new Size(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 116f));
                                    lblLocation.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 114f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 114f));
                                    ucLocationSelector1.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                    lblItemActiveOption.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 116f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                    chkedtPrintActiveItem.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                    chkedtPrintInactiveItem.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                    chkedtSalesConsignment.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 158f));
                                    chkedtPurchaseConsignment.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 16f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 182f));
                                    this.panelSales.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 182f));
                                    this.panelPurchase.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 18f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 322f));
                                    lblTotalNo.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 30f));
                                    chkedtShowByLocation.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 54f));
                                    chkedtShowByBranch.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 78f));
                                    chkedtUseDesc2.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 102f));
                                    chkedtIncludeZeroBalance.Location = new Point(h, v);

                                    h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                    v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 126f));
                                    chkedtUseCompanyName.Location = new Point(h, v);

                                    // Batch and UOM hidden; only the location controls remain
                                    // visible.
                                    cbBatchOption.Visible = false;
                                    lblBatch.Visible = false;
                                    colBatchNo.VisibleIndex = -1;
                                    colBatchNo.OptionsColumn.ShowInCustomizationForm = false;

                                    cbUOMOption.Visible = false;
                                    lblUOM.Visible = false;
                                    colUOM.VisibleIndex = -1;
                                    colUOM.OptionsColumn.ShowInCustomizationForm = false;

                                    // Location columns keep indexes 8 and 9 even though no module
                                    // column sits at 6 or 7.
                                    ucLocationSelector1.Visible = true;
                                    lblLocation.Visible = true;
                                    chkedtShowByLocation.Visible = true;
                                    colLocation.VisibleIndex = 8;
                                    colLocationDescription.VisibleIndex = 9;
                                    colLocation.OptionsColumn.ShowInCustomizationForm = true;
                                    colLocationDescription.OptionsColumn.ShowInCustomizationForm = true;
                                }
                                else
                                    if (!moduleController.MultiLocationStock.Enable && moduleController.MultiUOM.Enable && moduleController.BatchNo.Enable)
                                    {
                                        // UOM and batch on, location off: batch at 116 in
                                        // gbFilter, UOM at 126 in gbOther; BatchNo 6 and UOM 7 in
                                        // the grid.
                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 524f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 342f));
                                        this.gbFilter.Size = new Size(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 150f));
                                        this.gbOther.Size = new Size(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 536f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                        gbReport.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 352f));
                                        panelCriteria.Size = new Size(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 116f));
                                        lblBatch.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 114f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 116f));
                                        cbBatchOption.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                        lblItemActiveOption.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 116f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                        chkedtPrintActiveItem.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                        chkedtPrintInactiveItem.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                        chkedtSalesConsignment.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 158f));
                                        chkedtPurchaseConsignment.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 16f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 182f));
                                        this.panelSales.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 182f));
                                        this.panelPurchase.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 18f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 322f));
                                        lblTotalNo.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 30f));
                                        chkedtShowByBranch.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 54f));
                                        chkedtUseDesc2.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 78f));
                                        chkedtIncludeZeroBalance.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 102f));
                                        chkedtUseCompanyName.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 126f));
                                        lblUOM.Location = new Point(h, v);

                                        h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 90f));
                                        v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 124f));
                                        cbUOMOption.Location = new Point(h, v);

                                        // Batch and UOM are shown; location controls are hidden.
                                        cbBatchOption.Visible = true;
                                        lblBatch.Visible = true;
                                        colBatchNo.VisibleIndex = 6;
                                        colBatchNo.OptionsColumn.ShowInCustomizationForm = true;

                                        cbUOMOption.Visible = true;
                                        lblUOM.Visible = true;
                                        colUOM.VisibleIndex = 7;
                                        colUOM.OptionsColumn.ShowInCustomizationForm = true;

                                        ucLocationSelector1.Visible = false;
                                        lblLocation.Visible = false;
                                        chkedtShowByLocation.Visible = false;
                                        colLocation.VisibleIndex = -1;
                                        colLocationDescription.VisibleIndex = -1;
                                        colLocation.OptionsColumn.ShowInCustomizationForm = false;
                                        colLocationDescription.OptionsColumn.ShowInCustomizationForm = false;
                                    }
                                    else
                                        if (moduleController.MultiLocationStock.Enable && !moduleController.MultiUOM.Enable && moduleController.BatchNo.Enable)
                                        {
                                            // Location and batch on, UOM off: location at 116 and
                                            // batch at 138, so the item-active row drops to 160
                                            // and the account lists to 202.
                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 524f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 358f));
                                            this.gbFilter.Size = new Size(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 246f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 150f));
                                            this.gbOther.Size = new Size(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 536f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                            gbReport.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 792f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 368f));
                                            panelCriteria.Size = new Size(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 116f));
                                            lblLocation.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 114f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 114f));
                                            ucLocationSelector1.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 138f));
                                            lblBatch.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 114f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 136f));
                                            cbBatchOption.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 160f));
                                            lblItemActiveOption.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 112f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 158f));
                                            chkedtPrintActiveItem.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 248f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 158f));
                                            chkedtPrintInactiveItem.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 180f));
                                            chkedtSalesConsignment.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 248f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 182f));
                                            chkedtPurchaseConsignment.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 16f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 202f));
                                            this.panelSales.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 270f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 202f));
                                            this.panelPurchase.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 18f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 340f));
                                            lblTotalNo.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 30f));
                                            chkedtShowByLocation.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 54f));
                                            chkedtShowByBranch.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 78f));
                                            chkedtUseDesc2.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 102f));
                                            chkedtIncludeZeroBalance.Location = new Point(h, v);

                                            h = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 8f));
                                            v = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 126f));
                                            chkedtUseCompanyName.Location = new Point(h, v);

                                            cbBatchOption.Visible = true;
                                            lblBatch.Visible = true;
                                            colBatchNo.VisibleIndex = 6;
                                            colBatchNo.OptionsColumn.ShowInCustomizationForm = true;

                                            // UOM combo and label are hidden and location is
                                            // shown, the same end state as the other branches with
                                            // this flag set, in a different statement order.
                                            cbUOMOption.Visible = false;
                                            ucLocationSelector1.Visible = true;
                                            lblLocation.Visible = true;
                                            chkedtShowByLocation.Visible = true;
                                            colLocation.VisibleIndex = 8;
                                            colLocationDescription.VisibleIndex = 9;
                                            colLocation.OptionsColumn.ShowInCustomizationForm = true;
                                            colLocationDescription.OptionsColumn.ShowInCustomizationForm = true;
                                            lblUOM.Visible = false;
                                            colUOM.VisibleIndex = -1;
                                            colUOM.OptionsColumn.ShowInCustomizationForm = false;
                                        }
        }

        /// <summary>
        /// Listener for module changes. BeginInvoke queues SetModuleFeature on the form's thread
        /// and returns without waiting, so controls are touched only on that thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Runs at construction and whenever access rights change. The Design Report item is shown
        /// only with the TOOLS_RPT_SHOW right. When the system option to filter by the user's
        /// location access right is on, the location selector is set to the range MainLocation to
        /// MainLocation, applied and disabled. Otherwise it is re-enabled and keeps whatever range
        /// it last had.
        /// </summary>
        private void RefreshDesignReport()
        {
            // Controls visibility, not Enabled; the inquiry handler still governs Enabled.
            bool enableDr = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(enableDr);

            // Re-read on every call, so the location rule follows the current system option.
            myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            if (myFilterByLocation)
            {
                // A one-value range from and to the main location limits the filter to that
                // location.
                ucLocationSelector1.Filter.Type = TelroNex.SearchFilter.FilterType.ByRange;
                ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                ucLocationSelector1.ApplyFilter();
                // Disabled so the user cannot widen the range while the policy is on.
                ucLocationSelector1.Enabled = false;
            }
            else
                ucLocationSelector1.Enabled = true;
        }

        /// <summary>
        /// Saves the helper's settings once on close. Any exception from SaveSetting is discarded
        /// so closing always finishes. Clearing myFormHelper makes a later call skip the save.
        /// </summary>
        private void FormInventoryPhysicalWorksheetByConsignment_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Container for designer components such as barManager1; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shows the inquiry result. Its eleven designer columns are fixed, and BuildGridColumn
        /// appends the account columns after them.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        /// <summary>
        /// Lists debtors from DebtorTable; its ToBeUpdate tick column feeds the count and the
        /// inquiry.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvSales;
        /// <summary>
        /// Lists creditors from CreditorTable, with the same ToBeUpdate tick column.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        /// <summary>
        /// Tick editor of the debtor grid; its CheckedChanged refreshes the total count.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditToBeUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        private DevExpress.XtraGrid.Columns.GridColumn colCheck2;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditorName;
        /// <summary>
        /// Tick editor of the creditor grid, wired to the same count refresh.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditToBeUpdate2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        /// <summary>
        /// Design Report menu item; visibility follows TOOLS_RPT_SHOW, and it is enabled after the
        /// first inquiry.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barReportOptions;
        /// <summary>
        /// Menu item that switches between basic and advanced criteria; its caption names the mode
        /// it switches to.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCodeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDescription;
        /// <summary>
        /// AvailableQty column, placed after the optional columns by VisibleColumn.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroBalance;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        /// <summary>
        /// Report date of the advanced panel; dateEditTo2 is its twin on the basic panel.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        /// <summary>
        /// Result grid on the first tab; its DataSource stays null until the first inquiry, which
        /// preview and print test.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrReport;
        /// <summary>
        /// Read-only view of the criteria lines on the second tab.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private DevExpress.XtraEditors.CheckEdit chkedtShowByLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtShowByBranch;
        private DevExpress.XtraEditors.CheckEdit chkedtUseDesc2;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPurchaseConsignment;
        private DevExpress.XtraEditors.CheckEdit chkedtSalesConsignment;
        private DevExpress.XtraEditors.ComboBoxEdit cbUOMOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbBatchOption;
        /// <summary>
        /// Debtor list grid, shown only while sales consignment is ticked.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Creditor list grid, shown only while purchase consignment is ticked.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl2;
        /// <summary>
        /// Advanced criteria panel, holding the filter, other and report groups that
        /// SetModuleFeature resizes.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAll;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.SimpleButton sbtnCheckAllP;
        private DevExpress.XtraEditors.SimpleButton sbtnUncheckAllP;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Basic-panel item selector, sharing Criteria.ItemCodeFilter with ucItemSelector1.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector2;
        private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
        /// <summary>
        /// Basic criteria panel, holding only the date, item selector and the button that opens
        /// FormAdvOptions.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
        /// <summary>
        /// Basic-mode report date, read by GetDateTime while AdvancedOptions is false.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        private System.Windows.Forms.Label lblUOM;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblBatch;
        private System.Windows.Forms.Label lblItemActiveOption;
        private DevExpress.XtraEditors.PanelControl panelPurchase;
        private DevExpress.XtraEditors.PanelControl panelSales;
        /// <summary>
        /// Shows the ticked-account total written by UpdateCount.
        /// </summary>
        private System.Windows.Forms.Label lblTotalNo;
        /// <summary>
        /// Header panel that carries the help topic set in the constructor.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit chkedtUseCompanyName;

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires every control, taking text, size and position from the form's
        /// resources. It attaches the handlers this class relies on, sets KeyPreview for the
        /// function keys, makes sbtnClose the cancel button and sets AutoScaleMode to Dpi.
        /// SetModuleFeature later overrides the sizes and positions of the criteria controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInventoryPhysicalWorksheetByConsignment));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtUseCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUOM = new System.Windows.Forms.Label();
            this.chkedtShowByLocation = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowByBranch = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUseDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.lblTotalNo = new System.Windows.Forms.Label();
            this.panelPurchase = new DevExpress.XtraEditors.PanelControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gvPurchase = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditToBeUpdate2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAllP = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAllP = new DevExpress.XtraEditors.SimpleButton();
            this.panelSales = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvSales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditToBeUpdate = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.cbBatchOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.chkedtPurchaseConsignment = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesConsignment = new DevExpress.XtraEditors.CheckEdit();
            this.lblItemActiveOption = new System.Windows.Forms.Label();
            this.lblBatch = new System.Windows.Forms.Label();
            this.lblLocation = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCodeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroupDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            this.ucItemSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPurchase)).BeginInit();
            this.panelPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSales)).BeginInit();
            this.panelSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseConsignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesConsignment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.label10);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbSortBy
            // 
            this.cbSortBy.AllowDrop = true;
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbSortBy.Properties.Appearance.ForeColor")));
            this.cbSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.DropDownRows = 8;
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Name = "label9";
            // 
            // cbGroupBy
            // 
            this.cbGroupBy.AllowDrop = true;
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbGroupBy.Properties.Appearance.ForeColor")));
            this.cbGroupBy.Properties.Appearance.Options.UseForeColor = true;
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.DropDownRows = 8;
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Name = "label10";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtUseCompanyName);
            this.gbOther.Controls.Add(this.cbUOMOption);
            this.gbOther.Controls.Add(this.lblUOM);
            this.gbOther.Controls.Add(this.chkedtShowByLocation);
            this.gbOther.Controls.Add(this.chkedtIncludeZeroBalance);
            this.gbOther.Controls.Add(this.chkedtShowByBranch);
            this.gbOther.Controls.Add(this.chkedtUseDesc2);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtUseCompanyName
            // 
            resources.ApplyResources(this.chkedtUseCompanyName, "chkedtUseCompanyName");
            this.chkedtUseCompanyName.Name = "chkedtUseCompanyName";
            this.chkedtUseCompanyName.Properties.Caption = resources.GetString("chkedtUseCompanyName.Properties.Caption");
            // 
            // cbUOMOption
            // 
            this.cbUOMOption.AllowDrop = true;
            this.cbUOMOption.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))), resources.GetString("cbUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cbUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cbUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cbUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cbUOMOption.Properties.Buttons8"), resources.GetObject("cbUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cbUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cbUOMOption.Properties.Buttons11"))))});
            this.cbUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // lblUOM
            // 
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.Name = "lblUOM";
            // 
            // chkedtShowByLocation
            // 
            resources.ApplyResources(this.chkedtShowByLocation, "chkedtShowByLocation");
            this.chkedtShowByLocation.Name = "chkedtShowByLocation";
            this.chkedtShowByLocation.Properties.Caption = resources.GetString("chkedtShowByLocation.Properties.Caption");
            // 
            // chkedtIncludeZeroBalance
            // 
            resources.ApplyResources(this.chkedtIncludeZeroBalance, "chkedtIncludeZeroBalance");
            this.chkedtIncludeZeroBalance.Name = "chkedtIncludeZeroBalance";
            this.chkedtIncludeZeroBalance.Properties.Caption = resources.GetString("chkedtIncludeZeroBalance.Properties.Caption");
            // 
            // chkedtShowByBranch
            // 
            resources.ApplyResources(this.chkedtShowByBranch, "chkedtShowByBranch");
            this.chkedtShowByBranch.Name = "chkedtShowByBranch";
            this.chkedtShowByBranch.Properties.Caption = resources.GetString("chkedtShowByBranch.Properties.Caption");
            // 
            // chkedtUseDesc2
            // 
            resources.ApplyResources(this.chkedtUseDesc2, "chkedtUseDesc2");
            this.chkedtUseDesc2.Name = "chkedtUseDesc2";
            this.chkedtUseDesc2.Properties.Caption = resources.GetString("chkedtUseDesc2.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.lblTotalNo);
            this.gbFilter.Controls.Add(this.panelPurchase);
            this.gbFilter.Controls.Add(this.panelSales);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.chkedtPrintInactiveItem);
            this.gbFilter.Controls.Add(this.chkedtPrintActiveItem);
            this.gbFilter.Controls.Add(this.cbBatchOption);
            this.gbFilter.Controls.Add(this.ucLocationSelector1);
            this.gbFilter.Controls.Add(this.ucItemTypeSelector1);
            this.gbFilter.Controls.Add(this.ucItemGroupSelector1);
            this.gbFilter.Controls.Add(this.ucItemSelector1);
            this.gbFilter.Controls.Add(this.chkedtPurchaseConsignment);
            this.gbFilter.Controls.Add(this.chkedtSalesConsignment);
            this.gbFilter.Controls.Add(this.lblItemActiveOption);
            this.gbFilter.Controls.Add(this.lblBatch);
            this.gbFilter.Controls.Add(this.lblLocation);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // lblTotalNo
            // 
            resources.ApplyResources(this.lblTotalNo, "lblTotalNo");
            this.lblTotalNo.Name = "lblTotalNo";
            // 
            // panelPurchase
            // 
            this.panelPurchase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPurchase.Controls.Add(this.gridControl2);
            this.panelPurchase.Controls.Add(this.panelControl6);
            resources.ApplyResources(this.panelPurchase, "panelPurchase");
            this.panelPurchase.Name = "panelPurchase";
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gvPurchase;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditToBeUpdate2});
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchase});
            // 
            // gvPurchase
            // 
            this.gvPurchase.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck2,
            this.colCreditorCode,
            this.colCreditorName});
            this.gvPurchase.GridControl = this.gridControl2;
            this.gvPurchase.Name = "gvPurchase";
            this.gvPurchase.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPurchase.OptionsView.ShowGroupPanel = false;
            this.gvPurchase.OptionsView.ShowIndicator = false;
            // 
            // colCheck2
            // 
            this.colCheck2.ColumnEdit = this.repositoryItemCheckEditToBeUpdate2;
            this.colCheck2.FieldName = "ToBeUpdate";
            this.colCheck2.Name = "colCheck2";
            resources.ApplyResources(this.colCheck2, "colCheck2");
            // 
            // repositoryItemCheckEditToBeUpdate2
            // 
            resources.ApplyResources(this.repositoryItemCheckEditToBeUpdate2, "repositoryItemCheckEditToBeUpdate2");
            this.repositoryItemCheckEditToBeUpdate2.Name = "repositoryItemCheckEditToBeUpdate2";
            this.repositoryItemCheckEditToBeUpdate2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEditToBeUpdate2.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditToBeUpdate2_CheckedChanged);
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.FieldName = "CreditorCode";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            // 
            // colCreditorName
            // 
            resources.ApplyResources(this.colCreditorName, "colCreditorName");
            this.colCreditorName.FieldName = "CreditorName";
            this.colCreditorName.Name = "colCreditorName";
            this.colCreditorName.OptionsColumn.AllowEdit = false;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.sbtnUncheckAllP);
            this.panelControl6.Controls.Add(this.sbtnCheckAllP);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // sbtnUncheckAllP
            // 
            resources.ApplyResources(this.sbtnUncheckAllP, "sbtnUncheckAllP");
            this.sbtnUncheckAllP.Name = "sbtnUncheckAllP";
            this.sbtnUncheckAllP.Click += new System.EventHandler(this.sbtnUncheckAllP_Click);
            // 
            // sbtnCheckAllP
            // 
            resources.ApplyResources(this.sbtnCheckAllP, "sbtnCheckAllP");
            this.sbtnCheckAllP.Name = "sbtnCheckAllP";
            this.sbtnCheckAllP.Click += new System.EventHandler(this.sbtnCheckAllP_Click);
            // 
            // panelSales
            // 
            this.panelSales.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSales.Controls.Add(this.gridControl1);
            this.panelSales.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.panelSales, "panelSales");
            this.panelSales.Name = "panelSales";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.MainView = this.gvSales;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditToBeUpdate});
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSales});
            // 
            // gvSales
            // 
            this.gvSales.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCheck,
            this.colDebtorCode,
            this.colDebtorName});
            this.gvSales.GridControl = this.gridControl1;
            this.gvSales.Name = "gvSales";
            this.gvSales.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSales.OptionsView.ShowGroupPanel = false;
            this.gvSales.OptionsView.ShowIndicator = false;
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEditToBeUpdate;
            this.colCheck.FieldName = "ToBeUpdate";
            this.colCheck.Name = "colCheck";
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEditToBeUpdate
            // 
            resources.ApplyResources(this.repositoryItemCheckEditToBeUpdate, "repositoryItemCheckEditToBeUpdate");
            this.repositoryItemCheckEditToBeUpdate.Name = "repositoryItemCheckEditToBeUpdate";
            this.repositoryItemCheckEditToBeUpdate.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            this.repositoryItemCheckEditToBeUpdate.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditToBeUpdate_CheckedChanged);
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnUncheckAll);
            this.panelControl1.Controls.Add(this.sbtnCheckAll);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // sbtnUncheckAll
            // 
            resources.ApplyResources(this.sbtnUncheckAll, "sbtnUncheckAll");
            this.sbtnUncheckAll.Name = "sbtnUncheckAll";
            this.sbtnUncheckAll.Click += new System.EventHandler(this.sbtnUncheckAll_Click);
            // 
            // sbtnCheckAll
            // 
            resources.ApplyResources(this.sbtnCheckAll, "sbtnCheckAll");
            this.sbtnCheckAll.Name = "sbtnCheckAll";
            this.sbtnCheckAll.Click += new System.EventHandler(this.sbtnCheckAll_Click);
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
            // chkedtPrintInactiveItem
            // 
            resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
            this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
            this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
            // 
            // chkedtPrintActiveItem
            // 
            resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
            this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
            this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
            // 
            // cbBatchOption
            // 
            this.cbBatchOption.AllowDrop = true;
            resources.ApplyResources(this.cbBatchOption, "cbBatchOption");
            this.cbBatchOption.Name = "cbBatchOption";
            this.cbBatchOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchOption.Properties.Buttons"))))});
            this.cbBatchOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = default(CYDETOR.TelroNex.FilterUI.UCLocationType);
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // chkedtPurchaseConsignment
            // 
            resources.ApplyResources(this.chkedtPurchaseConsignment, "chkedtPurchaseConsignment");
            this.chkedtPurchaseConsignment.Name = "chkedtPurchaseConsignment";
            this.chkedtPurchaseConsignment.Properties.Caption = resources.GetString("chkedtPurchaseConsignment.Properties.Caption");
            this.chkedtPurchaseConsignment.CheckedChanged += new System.EventHandler(this.chkedtPurchaseConsignment_CheckedChanged);
            // 
            // chkedtSalesConsignment
            // 
            resources.ApplyResources(this.chkedtSalesConsignment, "chkedtSalesConsignment");
            this.chkedtSalesConsignment.Name = "chkedtSalesConsignment";
            this.chkedtSalesConsignment.Properties.Caption = resources.GetString("chkedtSalesConsignment.Properties.Caption");
            this.chkedtSalesConsignment.CheckedChanged += new System.EventHandler(this.chkedtSalesConsignment_CheckedChanged);
            // 
            // lblItemActiveOption
            // 
            resources.ApplyResources(this.lblItemActiveOption, "lblItemActiveOption");
            this.lblItemActiveOption.Name = "lblItemActiveOption";
            // 
            // lblBatch
            // 
            resources.ApplyResources(this.lblBatch, "lblBatch");
            this.lblBatch.Name = "lblBatch";
            // 
            // lblLocation
            // 
            resources.ApplyResources(this.lblLocation, "lblLocation");
            this.lblLocation.Name = "lblLocation";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.printButton1);
            this.panelControl2.Controls.Add(this.previewButton1);
            this.panelControl2.Controls.Add(this.sbtnClose);
            this.panelControl2.Controls.Add(this.sbtnToggleOptions);
            this.panelControl2.Controls.Add(this.sbtnInquiry);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.xtraTabControl1);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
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
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster});
            // 
            // gvMaster
            // 
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemCodeDescription,
            this.colItemGroup,
            this.colItemGroupDescription,
            this.colItemType,
            this.colItemTypeDescription,
            this.colBatchNo,
            this.colUOM,
            this.colLocation,
            this.colLocationDescription,
            this.colAvailableQty});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsView.ColumnAutoWidth = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemCodeDescription
            // 
            resources.ApplyResources(this.colItemCodeDescription, "colItemCodeDescription");
            this.colItemCodeDescription.FieldName = "ItemCodeDescription";
            this.colItemCodeDescription.Name = "colItemCodeDescription";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemGroupDescription
            // 
            resources.ApplyResources(this.colItemGroupDescription, "colItemGroupDescription");
            this.colItemGroupDescription.FieldName = "ItemGroupDescription";
            this.colItemGroupDescription.Name = "colItemGroupDescription";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colItemTypeDescription
            // 
            resources.ApplyResources(this.colItemTypeDescription, "colItemTypeDescription");
            this.colItemTypeDescription.FieldName = "ItemTypeDescription";
            this.colItemTypeDescription.Name = "colItemTypeDescription";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colLocationDescription
            // 
            resources.ApplyResources(this.colLocationDescription, "colLocationDescription");
            this.colLocationDescription.FieldName = "LocationDescription";
            this.colLocationDescription.Name = "colLocationDescription";
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "AvailableQty";
            this.colAvailableQty.Name = "colAvailableQty";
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
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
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
            this.barBtnDesignReport,
            this.barReportOptions,
            this.barbtnAdvancedFilter});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 4;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 2;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
            this.barbtnAdvancedFilter.Id = 3;
            this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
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
            // pnCriteriaBasic
            // 
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dateEditTo2);
            this.groupControl1.Controls.Add(this.ucItemSelector2);
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.label13);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
            this.dateEditTo2.Name = "dateEditTo2";
            this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucItemSelector2
            // 
            resources.ApplyResources(this.ucItemSelector2, "ucItemSelector2");
            this.ucItemSelector2.Name = "ucItemSelector2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Consignment2.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormInventoryPhysicalWorksheetByConsignment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormInventoryPhysicalWorksheetByConsignment";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormInventoryPhysicalWorksheetByConsignment_FormClosed);
            this.Load += new System.EventHandler(this.FormInventoryPhysicalWorksheetByConsignment_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInventoryPhysicalWorksheetByConsignment_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            this.gbOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowByBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPurchase)).EndInit();
            this.panelPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSales)).EndInit();
            this.panelSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditToBeUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseConsignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesConsignment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Base for the arguments passed to the script methods. It keeps a reference to the form
        /// and exposes the database setting, both criteria panels, the button panel and the result
        /// tab control, so a script can reach them.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// The form whose private members the properties below return.
            /// </summary>
            private FormInventoryPhysicalWorksheetByConsignment myForm;

            /// <summary>
            /// Stores the form reference; each property reads the form's current member on each
            /// access.
            /// </summary>
            public FormEventArgs(FormInventoryPhysicalWorksheetByConsignment form)
            {
                myForm = form;
            }

            /// <summary>
            /// The form's database setting, so a script can work against the same database.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    // Reads the form's private field, which is allowed because this class is
                    // nested in the form.
                    return myForm.myDBSetting;
                }
            }

            /// <summary>
            /// The basic criteria panel, pnCriteriaBasic.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteriaBasic
            {
                get
                {
                    return myForm.pnCriteriaBasic;
                }
            }

            /// <summary>
            /// The advanced criteria panel, panelCriteria.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteriaAdvance
            {
                get
                {
                    return myForm.panelCriteria;
                }
            }

            /// <summary>
            /// panelControl2, which holds the Inquiry, Preview, Print, toggle and Close buttons.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return myForm.panelControl2;
                }
            }

            /// <summary>
            /// The tab control holding the result grid and the criteria text.
            /// </summary>
            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myForm.xtraTabControl1;
                }
            }
        }

        /// <summary>
        /// Arguments for OnFormInitialize; adds nothing to the base, so a script gets only the form
        /// parts.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormInventoryPhysicalWorksheetByConsignment form)
                :
                base(form)
            {
            }
        }

        /// <summary>
        /// Arguments for OnFormInquiry, adding the inquiry result. sbtnInquiry_Click passes
        /// MasterDataTable and runs the script before binding that table to gctrReport.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            /// <summary>
            /// The result table handed in by sbtnInquiry_Click.
            /// </summary>
            private System.Data.DataTable myResultDataTable;

            /// <summary>
            /// The form goes to the base class and the result table is kept here.
            /// </summary>
            public FormInquiryEventArgs(FormInventoryPhysicalWorksheetByConsignment form, DataTable resultDataTable)
                : 
                base(form)
            {
                myResultDataTable = resultDataTable;
            }

            /// <summary>
            /// Returns the table given to the constructor.
            /// </summary>
            public System.Data.DataTable ResultDataTable
            {
                get
                {
                    return myResultDataTable;
                }
            }
        }
    }
}
