/*
 * Runs the Profit & Loss Of Document inquiry window: it loads saved criteria from the form helper
 * into one of two criteria panels (advanced or basic), checks and writes the user's choices back
 * into that shared Criteria object, asks the helper to fetch the data, and binds the result to a
 * master grid with a detail view. The constructor must finish InitializeUserControls before
 * InitializeSettings and InitializeFormControl, because those read the same Criteria the helper
 * created. The fields myFromDateEdit and myToDateEdit point at whichever date pair is active; the
 * toolbar toggle swaps them and copies values between panels. Preview and print run an inquiry
 * first when the grid is still empty, and stop if it failed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Common;

using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.FilterUI;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Report;
using DevExpress.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;


namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public partial class FormProfitLossOfDocument : DevExpress.XtraEditors.XtraForm
    {
        #region Class Variables
        /// <summary>
        /// Read once in the constructor; when false the POS selector is never initialized and the
        /// POS checkbox alone cannot satisfy the document-type check in sbtnInquiry_Click.
        /// </summary>
        private bool myIsPOSTableInstalled;

        #endregion

        #region Construction
        public FormProfitLossOfDocument(DBSetting dbSetting)
        {
            // AfterInitializeComponent runs right after the designer code so it works on fully
            // created controls, before any criteria are pushed into them.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            myDecimalSetting = DecimalSetting.GetOrCreate( dbSetting);
            
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            
            // Cached here because the inquiry validation, panel initialization and the
            // advanced-options dialog all branch on it.
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);

            // The helper owns the Criteria object that every control below reads from and writes
            // to, so it must exist before the Initialize calls.
            myFormHelper = ProfitLossOfDocumentFormHelper.Create(myDBSetting);

            previewButton1.ReportType = "Profit & Loss Of Document";
            previewButton1.SetDBSetting(myDBSetting);
            printButton1.ReportType = "Profit & Loss Of Document";
            printButton1.SetDBSetting(myDBSetting);

            // The script object is used after each inquiry to raise OnFormInquiry.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ProfitLossOfDocument");

            // Default range is the first of the current month to today; for example, on the 17th
            // both date pairs run from the 1st to the 17th of that month.
            DateTime dtNow = DateTime.Today;
            DateTime dtMonthFirstDay = new DateTime(dtNow.Year, dtNow.Month, 1);
            dateEditFrom.DateTime = dtMonthFirstDay;
            dateEditTo.DateTime = dtNow;
            dateEditFrom2.DateTime = dtMonthFirstDay;
            dateEditTo2.DateTime = dtNow;

            // Design Report starts disabled and is enabled by a successful inquiry;
            // RefreshDesignReport below and the access-right listener may also update it.
            barBtnDesignReport.Enabled = false;

            // Each combo is cleared and refilled from its enum's localized strings so the list
            // order matches the enum; the casts between SelectedIndex and the enum values
            // elsewhere depend on that match.
            cbCancelledOption.Properties.Items.Clear();
            colEditGroupBy.Properties.Items.Clear();
            colEditGroupBy2.Properties.Items.Clear();
            colEditSortBy.Properties.Items.Clear();
            colEditSortBy2.Properties.Items.Clear();
            cbCancelledOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            colEditGroupBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentGroupByOption)));
            colEditGroupBy2.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentGroupByOption)));
            colEditSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentSortByOption)));
            colEditSortBy2.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentSortByOption)));            

            // Order matters: user controls take the saved criteria first, then settings and field
            // formatting are applied on top.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // Both grid views get saved layout handling keyed by this form's name.
            new CustomizeGridLayout( myDBSetting, this.Name, gvbalance);
            new CustomizeGridLayout(myDBSetting, this.Name, gvsummary);

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvbalance);
            // Right-click on a row selects it before any context menu acts on the focused row.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvbalance);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvsummary);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvbalance);

            RefreshDesignReport();

            // Registers RefreshDesignReport so the design-report button follows later changes to
            // the user's access rights while the form is open.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
            
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Profit__Loss_of_Document_Repor.htm");
            
            // Records the window opening in the activity stream under the logged-in user.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ProfitLossOfDocumentString.OpenedProfitLossOfDocumentWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion

        #region Initialize Control Methods
        /// <summary>
        /// Copies the saved Criteria into whichever criteria panel is active, then fills the shared
        /// selectors and document-type checkboxes used by both modes.
        /// </summary>
        private void InitializeUserControls()
        {
            // An enum value with no matching list entry gives a negative index, which falls back
            // to the third entry.
            cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
            if (cbCancelledOption.SelectedIndex < 0)
            {
                cbCancelledOption.SelectedIndex = 2;
            }

            // Advanced mode shows panelCriteria and hides the basic panel; the caption offers the
            // opposite mode.
            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_BasicOptions);
                panelCriteria.Visible = true;
                pnCriteriaBasic.Visible = false;

                chkedtShowOriginCurrency.Checked = myFormHelper.Criteria.ShowOriginCurrency;

                chkedtShowDetail.Checked = myFormHelper.Criteria.ShowDetail;
                colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria; 

                // The original-currency option only appears when the multi-currency module is
                // licensed.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                    chkedtShowOriginCurrency.Visible = true;
                else
                    chkedtShowOriginCurrency.Visible = false;

                // Without multi-currency, the currency filter is forced to All so no currency
                // restriction is applied.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
                    myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;

                // The active date pair is what sbtnInquiry_Click validates.
                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_AdvancedOptions);
                panelCriteria.Visible = false;
                pnCriteriaBasic.Visible = true;

                colEditGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                colEditSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;

                // The basic panel has its own debtor selector bound to the same DebtorFilter as
                // the advanced one.
                ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);

                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;

                chkedtShowDetail2.Checked = myFormHelper.Criteria.ShowDetail;
                chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
            }

            // These selectors belong to the advanced panel but are initialized in both modes, so
            // switching to advanced later shows the stored filters.
            ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter,true,false);
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);

            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);

            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);

            ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);

            ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);

            ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);

            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesLocationFilter);
            // Restricts the location selector to sales locations after it is bound.
            ucLocationSelector1.LocationType = UCLocationType.Sales;

            ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceFilter);            
            
            ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleFilter);

            ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteFilter);
            
            ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteFilter);

            // The POS selector is bound only when the POS table is installed and enabled.
            if (myIsPOSTableInstalled)
                ucPosDocNoSelector1.Initialize(myDBSetting, myFormHelper.Criteria.POSFilter);

            chkedtIV.Checked = myFormHelper.Criteria.IncludeInvoice;
            chkedtCS.Checked = myFormHelper.Criteria.IncludeCashSale;
            chkedtDN.Checked = myFormHelper.Criteria.IncludeDebitNote;
            chkedtCN.Checked = myFormHelper.Criteria.IncludeCreditNote;
            chkedtPOS.Checked = myFormHelper.Criteria.IncludePOS;
        }

        /// <summary>
        /// Reapplies the original-currency checkbox and the multi-currency license rules, and reads
        /// group/sort choices back into Criteria via GetGroupSortCriteria.
        /// </summary>
        private void InitializeSettings()
        {
            chkedtShowOriginCurrency.Checked = myFormHelper.Criteria.ShowOriginCurrency;    

            GetGroupSortCriteria();            

            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                chkedtShowOriginCurrency.Visible = true;
            else
                chkedtShowOriginCurrency.Visible = false;

            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
                myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;
        }
        
        /// <summary>
        /// Maps each data field name to a number or date format category, then applies them to the
        /// form's bound controls in one InitControls call.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControl = new FormControlUtil(myDBSetting, false);
            formControl.AddField("Subtotal", "Currency");
            formControl.AddField("TotalCost", "Currency");
            formControl.AddField("Profit", "Currency");
            formControl.AddField("Margin", "Percent");
            formControl.AddField("Markup", "Percent");
            formControl.AddField("LocalSubtotal", "Currency");
            formControl.AddField("LocalTotalCost", "Currency");
            formControl.AddField("LocalProfit", "Currency");
            formControl.AddField("LocalMargin", "Percent");
            formControl.AddField("LocalMarkup", "Percent");
            formControl.AddField("Qty", "Quantity");
            formControl.AddField("Discount", "Price");
            formControl.AddField("DocDate", "Date");            
            formControl.AddField("CurrencyRate", "Currency");
            formControl.InitControls(this);
        }
        #endregion

        #region Toolbar Event Handlers
        /// <summary>
        /// Shows or hides only the panel of the current mode and sets the button text to the
        /// opposite action.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                panelCriteria.Visible = !panelCriteria.Visible;

                if (panelCriteria.Visible == true)
                    sbtnToggleOptions.Text = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_ShowOptions);
            }
            else
            {
                pnCriteriaBasic.Visible = !pnCriteriaBasic.Visible;

                if (pnCriteriaBasic.Visible == true)
                    sbtnToggleOptions.Text = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_ShowOptions);
            }
        }

        /// <summary>
        /// Validates the active criteria, copies control values into Criteria, runs the inquiry for
        /// the mode's date pair, lets scripts see the result, then binds and arranges the grid.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Stays true on every early return below, which makes preview and print stop after
            // their automatic inquiry attempt.
            myFailToInquiry = true;

            #region Data Validation
            // A start date before the fiscal data start is reset to that date and focused, and the
            // user must press inquiry again.
            DateTime dtActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDateEdit.DateTime < dtActualDataStartDate)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_ValueDateRangeIncorrectly, dtActualDataStartDate.ToLongDateString()));
                myFromDateEdit.DateTime = dtActualDataStartDate;
                myFromDateEdit.Focus();
                return;
            }
            
            if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_DateRangeIncorrectly));
                myFromDateEdit.Focus();
                return;
            }

            // At least one type must be ticked; the POS box only counts when POS is installed, so
            // with POS absent and only POS ticked this still fails.
            if (chkedtIV.Checked == false && chkedtCS.Checked == false && chkedtDN.Checked == false && chkedtCN.Checked == false && (myIsPOSTableInstalled && chkedtPOS.Checked == false || myIsPOSTableInstalled == false))
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_AtLeastOneDocumentType));
                chkedtIV.Focus();
                return;
            }
            #endregion

            // Show Criteria and Show Detail are read from the checkboxes of the active panel,
            // since each panel has its own copies.
            myFormHelper.Criteria.ShowOriginCurrency = chkedtShowOriginCurrency.Checked;

            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
                myFormHelper.Criteria.ShowDetail = chkedtShowDetail.Checked;
            }
            else
            {
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
                myFormHelper.Criteria.ShowDetail = chkedtShowDetail2.Checked;
            }
            GetGroupSortCriteria();

            // Relies on the combo list order matching CancelledDocumentOption.
            myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;

            myFormHelper.Criteria.IncludeInvoice = chkedtIV.Checked;
            myFormHelper.Criteria.IncludeCashSale = chkedtCS.Checked;
            myFormHelper.Criteria.IncludeDebitNote = chkedtDN.Checked;
            myFormHelper.Criteria.IncludeCreditNote = chkedtCN.Checked;
            myFormHelper.Criteria.IncludePOS = chkedtPOS.Checked;

            // ReportOptions runs before Inquire.
            myFormHelper.ReportOptions();
            // The advanced and basic modes each pass their own date pair to Inquire.
            if (myFormHelper.Criteria.AdvancedOptions == true)
                myFormHelper.Inquire( dateEditFrom.DateTime, dateEditTo.DateTime);
            else
                myFormHelper.Inquire(dateEditFrom2.DateTime, dateEditTo2.DateTime);

            // OnFormInquiry receives the form and the result dataset after the fetch and before
            // the grid is bound.
            FormInquiryEventArgs addScriptArgs = new FormInquiryEventArgs(this, myFormHelper.dsProfitLossOfDocument);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(Object), addScriptArgs.GetType() }, new object[] { this, addScriptArgs });

            // Cleared only once data has been fetched and the script has run.
            myFailToInquiry = false;

            gctrReport.DataSource = myFormHelper.dtblProfitLossOfDocument;
            gctrReport.ForceInitialize();
            // Attaches gvsummary as the detail view for the relation named MasterDetailRelation,
            // so that name must match a relation in the bound data.
            gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvsummary);
            colItemCode.SortOrder = ColumnSortOrder.Ascending;

            // Index 0 of the sort combo sorts by DocNo; any other index sorts by DocDate. Only one
            // column keeps a sort order.
            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                if (colEditSortBy.SelectedIndex == 0)
                {
                    gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
                else
                {
                    gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                    gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                }
            }
            else
            {
                if (colEditSortBy2.SelectedIndex == 0)
                {
                    gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                    gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
                }
                else
                {
                    gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                    gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
                }
            }            

            // With original currency shown, the ten amount columns get fixed positions, the
            // 1-suffixed set at 7 to 11 and the plain set at 12 to 16; a VisibleIndex of -1 hides
            // a column in the grid.
            if (chkedtShowOriginCurrency.Checked == true)
            {
                colSubtotal.VisibleIndex = 12;
                colTotalCost.VisibleIndex = 13;
                colProfit.VisibleIndex = 14;
                colMargin.VisibleIndex = 15;
                colMarkup.VisibleIndex = 16;
                colSubtotal1.VisibleIndex = 7;
                colTotalCost1.VisibleIndex = 8;
                colProfit1.VisibleIndex = 9;
                colMargin1.VisibleIndex = 10;
                colMarkup1.VisibleIndex = 11;
            }
            else
            {
                colSubtotal.VisibleIndex = -1;
                colTotalCost.VisibleIndex = -1;
                colProfit.VisibleIndex = -1;
                colMargin.VisibleIndex = -1;
                colMarkup.VisibleIndex = -1;
                colSubtotal1.VisibleIndex = -1;
                colTotalCost1.VisibleIndex = -1;
                colProfit1.VisibleIndex = -1;
                colMargin1.VisibleIndex = -1;
                colMarkup1.VisibleIndex = -1;
            }

            // Output actions are enabled only after an inquiry gets this far.
            printButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            previewButton1.Enabled = true;
            sbtnToggleOptions.Enabled = true;
            // The memo and the activity log both use the readable text of the criteria just
            // applied.
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ProfitLossOfDocumentString.InquiredProfitLossOfDocument, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            // Restored here on success; the validation returns above leave it as set at the top.
            Cursor.Current = oldCursor;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stores the sort choice in Criteria and re-sorts the grid at once, using the same index-0
        /// rule as the inquiry.
        /// </summary>
        private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.SortBy =(ProfitLossOfDocumentSortByOption) colEditSortBy.SelectedIndex;
            if (colEditSortBy.SelectedIndex == 0)
            {
                gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
                gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
            }
            else
            {
                gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
                gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
            } 
        }

        /// <summary>
        /// Group and sort choices are copied into Criteria first so the designer works with the
        /// current settings.
        /// </summary>
        private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            GetGroupSortCriteria();
            myFormHelper.DesignReport();
        }

        /// <summary>
        /// The report option object is saved after the dialog closes, whatever button closed it.
        /// </summary>
        private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);

            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// F9 inquires, F8 previews, F7 prints and F6 toggles the criteria panel; each key acts
        /// only when its button is enabled.
        /// </summary>
        private void FormProfitLossOfDocument_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled == true)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (previewButton1.Enabled == true)
                    previewButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (printButton1.Enabled == true)
                    printButton1.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled == true)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// If nothing has been inquired yet, an inquiry runs first; a failed validation sets
        /// myFailToInquiry and ends the preview before the access check.
        /// </summary>
        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            if (myFailToInquiry)
                return;

            // The preview right is checked here; the print and export right codes go into
            // ReportInfo for the preview window.
            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_PROFIT_LOSS_PREVIEW", this) == false)
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Group and sort choices are refreshed so the report matches the current controls,
                // not only the last inquiry.
                GetGroupSortCriteria();

                ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(ProfitLossOfDocumentString.ProfitLossOfDocumentReport),
                                                        "INV_SALES_REPORT_PROFIT_LOSS_PRINT",
                                                        "INV_SALES_REPORT_PROFIT_LOSS_EXPORT",
                                                        myFormHelper.Criteria.ReadableText);

                // The report data comes from the helper's designer source, not from the grid's
                // current view.
                ReportTool.PreviewReport("Profit & Loss Of Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false,
                    myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Same flow as preview: inquire if empty, stop on failed validation, check the print
        /// right, then print.
        /// </summary>
        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
                sbtnInquiry.PerformClick();

            if (myFailToInquiry)
                return;

            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_PROFIT_LOSS_PRINT", this) == false)
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                GetGroupSortCriteria();

                ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(ProfitLossOfDocumentString.ProfitLossOfDocumentReport),
                                                        "INV_SALES_REPORT_PROFIT_LOSS_PRINT",
                                                        "INV_SALES_REPORT_PROFIT_LOSS_EXPORT",
                                                        myFormHelper.Criteria.ReadableText);

                ReportTool.PrintReport("Profit & Loss Of Document", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opens the source document of the selected row through GoToDocument.
        /// </summary>
        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Switches between advanced and basic criteria, copying each value from the panel being
        /// left to the one being shown and pointing myFromDateEdit and myToDateEdit at the new
        /// pair.
        /// </summary>
        private void barbtnAdvancedFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormHelper.Criteria.AdvancedOptions == true)
            {
                barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_AdvancedOptions);
                pnCriteriaBasic.Visible = true;
                panelCriteria.Visible = false;

                // The mode flag lives in Criteria, so the chosen mode is part of the saved
                // criteria.
                myFormHelper.Criteria.AdvancedOptions = false;

                // Rebinding the basic debtor selector makes it reflect any changes made in the
                // advanced panel.
                ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);
                colEditGroupBy2.SelectedIndex = colEditGroupBy.SelectedIndex;
                colEditSortBy2.SelectedIndex = colEditSortBy.SelectedIndex;
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                chkedtShowDetail2.Checked = chkedtShowDetail.Checked;

                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;

                // Cancelled-document and document-type choices are copied into Criteria here,
                // since the basic panel has no controls for them.
                myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
                myFormHelper.Criteria.IncludeInvoice = chkedtIV.Checked;
                myFormHelper.Criteria.IncludeCashSale = chkedtCS.Checked;
                myFormHelper.Criteria.IncludeDebitNote = chkedtDN.Checked;
                myFormHelper.Criteria.IncludeCreditNote = chkedtCN.Checked;
                myFormHelper.Criteria.IncludePOS = chkedtPOS.Checked;
            }
            else
            {
                barbtnAdvancedFilter.Caption = Localization.Localizer.GetString(ProfitLossOfDocumentStringId.Code_BasicOptions);
                pnCriteriaBasic.Visible = false;
                panelCriteria.Visible = true;
                
                myFormHelper.Criteria.AdvancedOptions = true;
                // SetModuleFeature runs before the advanced selectors are rebound to the current
                // Criteria filters.
                SetModuleFeature();
                ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);
                ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
                ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
                ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
                ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
                ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
                ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);
                ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceFilter);
                ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleFilter);
                ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteFilter);
                ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteFilter);

                // The POS selector is rebound only when the POS table is installed.
                if (myIsPOSTableInstalled)
                    ucPosDocNoSelector1.Initialize(myDBSetting, myFormHelper.Criteria.POSFilter);

                // Group, sort, display options and dates move from the basic copies back to the
                // advanced controls.
                colEditGroupBy.SelectedIndex = colEditGroupBy2.SelectedIndex;
                colEditSortBy.SelectedIndex = colEditSortBy2.SelectedIndex;
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                chkedtShowDetail.Checked = chkedtShowDetail2.Checked;                

                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;
            }
        }

        #endregion

        #region SubForm: btnAdvOptions
        /// <summary>
        /// Opens the advanced-options dialog with the same helper and location-filter setting; on
        /// OK its values replace the checkboxes and cancelled option.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e)
        {
            using (FormAdvOptions form = new FormAdvOptions(myDBSetting, myFormHelper))
            {
                form.SetFilterByLocation(myFilterByLocation);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    chkedtShowOriginCurrency.Checked = form.ShowOriginCurrency;                    
                    cbCancelledOption.SelectedItem = form.IsPrintCancelled;
                    chkedtIV.Checked = form.IncludeIV;
                    chkedtCS.Checked = form.IncludeCS;
                    chkedtDN.Checked = form.IncludeDN;
                    chkedtCN.Checked = form.IncludeCN;
                    chkedtPOS.Checked = form.IncludePOS;

                    // Each document-number selector is enabled only when its document type is
                    // included; the POS selector is touched only when POS is installed.
                    ucInvoiceSelector1.Enabled = chkedtIV.Checked;
                    ucCashSaleSelector1.Enabled = chkedtCS.Checked;
                    ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
                    ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
                    if (myIsPOSTableInstalled)
                        ucPosDocNoSelector1.Enabled = chkedtPOS.Checked;
                }
            }
        }
        #endregion           
    }
}
