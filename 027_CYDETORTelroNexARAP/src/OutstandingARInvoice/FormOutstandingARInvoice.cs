/*
 * Runs the outstanding AR invoice inquiry window. The user fills either an advanced criteria panel
 * or a smaller basic panel, and the form copies the chosen options into the shared
 * myHelper.Criteria. myHelper.Inquire then builds ResultTable, which is bound to the flat
 * gctrMaster grid or to the master-detail gctrMasterDetail grid, depending on GroupBy.
 * Criteria.AdvancedOptions decides which panel's controls are read and written, and
 * barbtnSwitchOptions copies values between the two control sets. Print and preview re-run the
 * inquiry when the grid is empty or the grouping changed, and report design reuses the saved
 * criteria. A script object gets OnFormInitialize at load and OnFormInquiry after each successful
 * inquiry.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormOutstandingARInvoice : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connection settings passed to every selector, helper, layout store, license check and
        /// activity log call in this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the Criteria object that both criteria panels write into and the ResultTable that
        /// the grids bind to. Every handler reads it, and FormClosed saves its settings and then
        /// sets it to null.
        /// </summary>
        private OutstandingARInvoiceHelper myHelper;
        /// <summary>
        /// Tracks the last mouse button pressed on the six grid views. The DoubleClick handlers use
        /// it to ignore double clicks that were not made with the left button.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// Script object for this report. It is invoked by method name with the form's event
        /// argument objects at load and after an inquiry.
        /// </summary>
        private Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Source of the access-right checks for print, preview, drill-down and report design. It
        /// also supplies the login user ID used in the activity log entries.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the form in a fixed order: controls first, then combo item lists, helper and
        /// criteria, then the panels and settings that depend on the criteria, then grid behaviour.
        /// </summary>
        public FormOutstandingARInvoice(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Created before anything else that uses the helper. FormOutstandingARInvoice_Load and
            // sbtnInquiry_Click call into it later.
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "OutstandingARInvoiceReport");

            // Both due-type combos list the enum strings in order, so SaveCriteria can cast the
            // selected index straight back to OutstandingInvoiceDueType.
            cbDueType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));
            cbDueType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDueType)));

            cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingInvoiceDetailSortOption)));
            // This is the starting sort list only. The group-by handlers replace it with a six-,
            // three- or one-item list that matches the grouping.
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingARInvoiceSortOption)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingARInvoiceSortOption)));
            cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingARInvoiceGroupOption)));
            cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(OutstandingARInvoiceGroupOption)));

            myDBSetting = dbSetting;

            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            // The helper must exist before the Initialize methods below, because they all read
            // myHelper.Criteria.
            myHelper = OutstandingARInvoiceHelper.Create(myDBSetting);

            // Both date edits start at today's date with no time part. The date is checked again
            // in sbtnInquiry_Click, because the user can clear it.
            dateEditReportDate.DateTime = DateTime.Now.Date;
            dateEditReportDate2.DateTime = DateTime.Now.Date;
            // Report design stays disabled until an inquiry succeeds. sbtnInquiry_Click enables it
            // near the end of a successful run.
            this.barBtnDesignReport.Enabled = false;

            // InitializeUserControls must run first because it binds the selectors to the criteria
            // filters. InitializeSettings then writes into only one panel's combos, chosen by
            // AdvancedOptions.
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();



            // SetDetailSortVisibility sizes the advanced panel and SetDetailSortVisibilityAdvanced
            // sizes the basic panel. Each resizes according to its own panel's group-by combo.
            if (myHelper.Criteria.AdvancedOptions)
                SetDetailSortVisibility();
            else
                SetDetailSortVisibilityAdvanced();

            // Each view gets its own layout customisation, keyed by the form name, so column
            // layouts can be kept per view.
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMasterDebtor);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMasterAgent);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvDetail);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvMaster);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCPayment);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvPDCRefund);


            // The three views used only as detail levels use the detail-view variant of the row
            // colouring helper.
            XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterDebtor);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMasterAgent);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);
            XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCRefund);

            // One helper is shared by every view. The DoubleClick handlers read its
            // IsLeftMouseDown flag for whichever view raised the event.
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(this.gvMaster);
            myMouseDownHelper.Init(this.gvDetail);
            myMouseDownHelper.Init(this.gvMasterAgent);
            myMouseDownHelper.Init(this.gvMasterDebtor);
            myMouseDownHelper.Init(this.gvPDCPayment);
            myMouseDownHelper.Init(this.gvPDCRefund);

            // A right click moves the focused row to the row under the mouse. GoToDocument reads
            // the focused row, so the context menu acts on that row.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterAgent);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMasterDebtor);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCRefund);

            // Limits the date editors among the form's controls to the date range SQL Server
            // accepts.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            // Sets the design-report item's visibility now. The listener runs it again whenever
            // access rights change, for as long as the form lives.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);

            // Only the active panel's combos got values in InitializeSettings. This runs the
            // matching group-by handler directly, so the sort list, report type and panel size are
            // set even if no SelectedIndexChanged event fired.
            if (!myHelper.Criteria.AdvancedOptions)
                cbGroupBy2_SelectedIndexChanged(cbGroupBy2, EventArgs.Empty);
            else
                cbGroupBy_SelectedIndexChanged(cbGroupBy, EventArgs.Empty);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Outstanding_A_R_Invoice_Report.htm");

            // Records that the window was opened by the current user.
            TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedOutstandingARInvoiceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows exactly one criteria panel and labels the switch item with the mode it would
        /// switch to. It then binds every selector to the filter object it edits inside
        /// myHelper.Criteria.
        /// </summary>
        private void InitializeUserControls()
        {
            if (!myHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }
            // Both debtor selectors are given the same DebtorFilter object, so the basic and
            // advanced panels edit one shared debtor filter.
            ucDebtorSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            ucDebtorSelector2.Initialize(myDBSetting, myHelper.Criteria.DebtorFilter, true, false);
            ucSalesAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.SalesAgentFilter);
            // The second sales agent selector sits in the advanced panel and edits its own filter,
            // SalesAgentFilter2, not SalesAgentFilter.
            ucSalesAgentSelector2.Initialize(myDBSetting, myHelper.Criteria.SalesAgentFilter2);

            ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.DebtorTypeFilter);
            ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Loads the saved criteria into the controls of the active panel only. The settings with
        /// no copy in the basic panel go to the advanced-panel check boxes whichever mode is
        /// active.
        /// </summary>
        private void InitializeSettings()
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                // Each saved enum value is cast to int and used as a list position, which relies
                // on the combo items being in enum order.
                cbSortBy.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting.SelectedIndex = (int)myHelper.Criteria.DetailSortBy;
                // Assigning the group index raises cbGroupBy_SelectedIndexChanged. That handler
                // can replace the sort list and select its first item.
                cbGroupBy.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                cbDueType.SelectedIndex = (int)myHelper.Criteria.DueType;
                chkedtShowCriteria.Checked = myHelper.Criteria.ShowCriteria;
            }
            else
            {
                cbSortBy2.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting2.SelectedIndex = (int)myHelper.Criteria.DetailSortBy;
                cbGroupBy2.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                cbDueType2.SelectedIndex = (int)myHelper.Criteria.DueType;
                chkedtShowCriteria2.Checked = myHelper.Criteria.ShowCriteria;
            }

            // The two local-currency check boxes form a radio group, so exactly one is set here.
            // Anything other than ByDocumentCurrency selects the by-user option.
            if (myHelper.Criteria.MultiCurrency == MultiCurrencyMethod.ByDocumentCurrency)
            {
                chkedtLocalCurrencyByDoc.Checked = true;
                chkedtLocalCurrencyByUser.Checked = false;
            }
            else
            {
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }

            chkedtIncludePDC.Checked = myHelper.Criteria.IncludePDCheque;
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;

            // Without the multi-currency module, the currency filter is cleared and local amounts
            // always use the by-user method, whatever was saved.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                myHelper.Criteria.CurrencyFilter.Type = FilterType.None;
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }
        }

        /// <summary>
        /// Registers the display format type for each field name, then applies the formats to the
        /// controls on this form.
        /// </summary>
        private void InitializeFormControl()
        {
            XtraUtils.FormControlUtil util = new XtraUtils.FormControlUtil(myDBSetting, false);
            // Only fields listed here get currency, date or date-time formatting. A new amount
            // column must be added here to be formatted the same way.
            util.AddField("Amount", "Currency");
            util.AddField("LocalAmount", "Currency");
            util.AddField("LocalAmountAfterGL", "Currency");
            util.AddField("CreditLimit", "Currency");
            util.AddField("OverdueLimit", "Currency");
            util.AddField("ExpiryDate", "Date");
            util.AddField("DocDate", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("Outstanding", "Currency");
            util.AddField("LocalOutstanding", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("LastModified", "DateTime2");
            util.AddField("CreatedTimeStamp", "DateTime2");

            util.InitControls(this);
        }

        /// <summary>
        /// Shows or hides the criteria panel of the current mode and updates the button text to the
        /// action the next click will take.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;

                if (pnAdvancedCriteria.Visible)
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
            else
            {
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;

                if (pnBasicCriteria.Visible)
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                else
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
            }
            
        }

        /// <summary>
        /// Enables the toggle button only when the view for the selected grouping shows its group
        /// panel and its grid already has data. Index 0 is the flat grid, 1 the debtor master view
        /// and 2 the agent master view. The check always reads the advanced panel's cbGroupBy.
        /// </summary>
        private void ToggleGridButtons()
        {
            if (cbGroupBy.SelectedIndex == 0)
                sbtnToggleOptions.Enabled = (gvMaster.OptionsView.ShowGroupPanel && gctrMaster.DataSource != null);
            else if (cbGroupBy.SelectedIndex == 1)
                sbtnToggleOptions.Enabled = (gvMasterDebtor.OptionsView.ShowGroupPanel && gctrMasterDetail.DataSource != null);
            else
                sbtnToggleOptions.Enabled = (gvMasterAgent.OptionsView.ShowGroupPanel && gctrMasterDetail.DataSource != null);



        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableRelatedControl();
        }

        /// <summary>
        /// Keeps the dependent check boxes consistent and is called after any change that affects
        /// them.
        /// </summary>
        private void EnableRelatedControl()
        {
            // Sub-company output needs group company to be both checked and enabled. When group
            // company is disabled for agent grouping, sub-company is turned off as well.
            if (chkedtShowGroupCompany.Checked && chkedtShowGroupCompany.Enabled)
                chkedtShowSubCompany.Enabled = true;
            else
            {
                // Sub-company is also unchecked when it is disabled, so a hidden true value cannot
                // reach the criteria through SaveCriteria.
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }
            // The local currency picker is shown only for the by-user method. Load calls this
            // after SetModuleFeature, so the picker is hidden again when by-document is checked.
            if (chkedtLocalCurrencyByUser.Checked)
                ucLocalCurrency1.Visible = true;
            else
                ucLocalCurrency1.Visible = false;
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnableRelatedControl();
        }

        /// <summary>
        /// Checks the report date, saves the criteria, runs the query and binds the result to the
        /// grid that matches the grouping. It then applies sorting, column visibility and the
        /// criteria text, logs the inquiry and notifies the script.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {

            // Only dateEditReportDate is read below and in SaveCriteria, so in basic mode the
            // basic date is copied into it first.
            if (!myHelper.Criteria.AdvancedOptions)
            {
                dateEditReportDate.EditValue = dateEditReportDate2.EditValue;
            }

            // A cleared date edit can hold null or DBNull. Either one stops the inquiry before the
            // cursor, criteria or grids are touched, and no activity is logged.
            if (dateEditReportDate.EditValue == null || dateEditReportDate.EditValue == DBNull.Value)
            {
                Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetReportDate));

                if (myHelper.Criteria.AdvancedOptions)
                    dateEditReportDate.Focus();
                else
                    dateEditReportDate2.Focus();
                return;
            }

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Criteria must be saved before Inquire, because the helper builds the query from
                // myHelper.Criteria.
                SaveCriteria();

                try
                {
                    // The local currency table from the picker goes in with the date. It can
                    // matter only when the by-user currency method is chosen.
                    myHelper.Inquire(dateEditReportDate.DateTime, ucLocalCurrency1.dtblCurrency);
                }
                catch(CYDETOR.Data.DataAccessException ex)
                {
                    // A data access failure shows its message and leaves. The finally block still
                    // logs and restores the cursor, but the sorting, criteria text and
                    // OnFormInquiry script call after it do not run.
                    Application.AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // Ungrouped results go to the flat grid. Debtor or agent grouping uses the
                // master-detail grid with the main view swapped to the matching master view.
                switch (myHelper.Criteria.GroupBy)
                {
                    case OutstandingARInvoiceGroupOption.None:
                        // Only one of the two grid controls is visible at a time. GoToDocument and
                        // the popup handler choose between them using the same GroupBy value.
                        gctrMaster.DataSource = this.myHelper.ResultTable;
                        gctrMaster.Show();
                        gctrMasterDetail.Hide();
                        break;

                    default:
                        if (myHelper.Criteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                        {
                            gctrMasterDetail.MainView = gvMasterDebtor;
                        }
                        else
                        {
                            gctrMasterDetail.MainView = gvMasterAgent;
                        }
                        gctrMasterDetail.DataSource = this.myHelper.ResultTable;
                        // The designer's level nodes are dropped and rebuilt on every inquiry. The
                        // relation names given here must match the relations in the helper's
                        // result data, because the grid links each detail view by relation name.
                        gctrMasterDetail.LevelTree.Nodes.Clear();
                        gctrMasterDetail.LevelTree.Nodes.Add("MasterMainRelation", gvDetail);
                        gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);

                        // The payment and refund cheque levels are attached only when
                        // IncludePDCheque is off. When it is on, the master rows have only the
                        // invoice detail level.
                        if (!myHelper.Criteria.IncludePDCheque)
                        {
                            gctrMasterDetail.LevelTree.Nodes.Add("MasterPaymentRelation", gvPDCPayment);
                            gctrMasterDetail.LevelTree.Nodes.Add("MasterRefundRelation", gvPDCRefund);
                            gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
                            gvPDCRefund.ViewCaption = Localizer.GetString(ARAPStringId.Code_RefundPDC);
                        }

                        gctrMaster.Hide();
                        gctrMasterDetail.Show();
                        break;

                }

                // Debtor code ascending is set here first. SortColumn replaces it for debtor
                // grouping, and it stays set for the other groupings.
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                if (myHelper.Criteria.AdvancedOptions)
                {
                    
                    this.SortColumn(cbGroupBy, cbSortBy);
                    this.SortDetail(cbGroupBy, this.cbDetailSorting);
                }
                else
                {
                    this.SortColumn(cbGroupBy2, cbSortBy2);
                    this.SortDetail(cbGroupBy2, this.cbDetailSorting2);
                }

                // The group debtor code column is shown first only for an ungrouped result with
                // group company on. A VisibleIndex of -1 hides it.
                if (chkedtShowGroupCompany.Checked && myHelper.Criteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                    colGroupDebtorCode4.VisibleIndex =0;
                else
                    colGroupDebtorCode4.VisibleIndex = -1;

                // The toggle button is enabled unconditionally here. Later layout events run
                // ToggleGridButtons, which can disable it again.
                barBtnDesignReport.Enabled = true;
                sbtnToggleOptions.Enabled = true;
                memoEditCriteria.Lines = myHelper.Criteria.ReadableTextArray;
            }
            finally
            {
                // Logging sits in finally, so it runs after success and after a failed query, with
                // the criteria text at that moment.
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredOutstandingARInvoice, myUserAuthentication.LoginUserID), myHelper.Criteria.ReadableText);
                Cursor.Current = oldCursor;
            }

            // The script sees the same panels, grids and result table the user sees, so it can
            // adjust them after they are bound.
            FormInquiryEventArgs args2 = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, pnBottom, tabControl1, gctrMaster, gctrMasterDetail, this, myHelper.ResultTable, this.myHelper);
            myScriptObject.RunMethod("OnFormInquiry", new Type[]{args2.GetType()}, args2);
        }
        /// <summary>
        /// Copies the active panel's controls into myHelper.Criteria. Settings that only the
        /// advanced panel has are always read from its controls.
        /// </summary>
        private void SaveCriteria()
        {
            SaveReportCriteria();
            if (myHelper.Criteria.AdvancedOptions)
            {                

                // The selected group index is cast straight to the enum. Print and preview compare
                // the combo index against this value to decide whether the bound grid is stale.
                myHelper.Criteria.GroupBy = (OutstandingARInvoiceGroupOption)this.cbGroupBy.SelectedIndex;
                myHelper.Criteria.DueType = (OutstandingInvoiceDueType)this.cbDueType.SelectedIndex;
            }
            else
            {
                myHelper.Criteria.GroupBy = (OutstandingARInvoiceGroupOption)this.cbGroupBy2.SelectedIndex;
                myHelper.Criteria.DueType = (OutstandingInvoiceDueType)this.cbDueType2.SelectedIndex;
            }            
            // Unchecked by-document means by-user, because the two check boxes form a radio group.
            if (this.chkedtLocalCurrencyByDoc.Checked)
                myHelper.Criteria.MultiCurrency = MultiCurrencyMethod.ByDocumentCurrency;
            else
                myHelper.Criteria.MultiCurrency = MultiCurrencyMethod.ByUserDefine;
            myHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myHelper.Criteria.IncludePDCheque = chkedtIncludePDC.Checked;
            myHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            // Only the date part is kept. In basic mode, the basic date reaches this edit only
            // through the copy done in sbtnInquiry_Click.
            myHelper.Criteria.ReportDate = dateEditReportDate.DateTime.Date;
        }

        /// <summary>
        /// Saves only the settings that affect how an existing result is printed. Print, preview
        /// and design call it without running a new query.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myHelper.Criteria.AdvancedOptions)
            {
                // SortBy stores the position in the sort list currently shown. With debtor
                // grouping, the company item at position 1 is stored as enum value 1.
                myHelper.Criteria.SortBy = (OutstandingARInvoiceSortOption)this.cbSortBy.SelectedIndex;
                myHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)this.cbDetailSorting.SelectedIndex;
                myHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            }
            else
            {
                myHelper.Criteria.SortBy = (OutstandingARInvoiceSortOption)this.cbSortBy2.SelectedIndex;
                myHelper.Criteria.DetailSortBy = (OutstandingInvoiceDetailSortOption)this.cbDetailSorting2.SelectedIndex;
                myHelper.Criteria.ShowCriteria = this.chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Sets ascending order on exactly one column of the view that matches the grouping and
        /// clears the other sortable columns, so only one sort key is ever active. A selected index
        /// of -1 falls through to the last branch.
        /// </summary>
        private void SortColumn(DevExpress.XtraEditors.ComboBoxEdit cbGroup, DevExpress.XtraEditors.ComboBoxEdit cbSort)
        {
            // Ungrouped positions follow the six-item list: 0 document number, 1 document date, 2
            // due date, 3 code, 4 company, 5 or anything else sales agent.
            if (cbGroup.SelectedIndex == 0) //no grouping
            {
                if (cbSort.SelectedIndex == 0)//by docno
                {
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 1) //by docdate
                {
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 2) //by duedate
                {
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 3)//by code
                {
                    // Position 3 sorts by the GroupDebtorCode field, not by DebtorCode.
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 4)//by company
                {
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else //by sales
                {
                    colDocNo4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colGroupDebtorCode4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName4.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colSalesAgent4.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            else if (cbGroup.SelectedIndex == 1) // by debtor
            {
                // Debtor grouping uses the three-item list: 0 account number, 1 company name,
                // anything else the debtor's sales agent field.
                if (cbSort.SelectedIndex == 0) //by code
                {
                    colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbSort.SelectedIndex == 1) //by company
                {
                    colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else// sales agent
                {
                    colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDebtorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
            else // by agent
            {
                // Agent grouping has a one-item list, so the agent column is always sorted
                // ascending whatever is selected.
                colSalesAgent3.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Sets the detail view sort only when results are grouped, because the flat grid has no
        /// detail level. One of document number, document date or due date ascending is chosen, and
        /// the other two are cleared.
        /// </summary>
        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbGroup, DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
        {
            if (cbGroup.SelectedIndex != 0) //grouped
            {
                if (cbDetailSort.SelectedIndex == 0) //by docno
                {
                    colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (cbDetailSort.SelectedIndex == 1) //by docdate
                {
                    colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else //by duedate
                {
                    colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    colDueDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Makes sure the grid holds a result for the current grouping before printing, re-running
        /// the inquiry if needed. It then checks the print right and prints through the helper with
        /// the current report settings.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            // The visible panel decides which group-by combo is compared. The else-if chain runs
            // the inquiry at most once.
            if (pnAdvancedCriteria.Visible)
            {
                // A group index different from the saved GroupBy means the bound data has the
                // wrong shape for the selected report, so a fresh inquiry is run.
                if (cbGroupBy.SelectedIndex != (int)myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else if ((cbGroupBy.SelectedIndex == 0) && gctrMaster.DataSource == null)
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy.SelectedIndex == 1) || (cbGroupBy.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    sbtnInquiry.PerformClick();

                // If the grid is still empty, for example because the date was blank or the query
                // failed, nothing is printed.
                if (cbGroupBy.SelectedIndex == 0 && gctrMaster.DataSource == null)
                    return;
                if (((cbGroupBy.SelectedIndex == 1) || (cbGroupBy.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    return;
            }
            else
            {
                if (cbGroupBy2.SelectedIndex != (int)myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else if ((cbGroupBy2.SelectedIndex == 0) && gctrMaster.DataSource == null)
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy2.SelectedIndex == 1) || (cbGroupBy2.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    sbtnInquiry.PerformClick();

                if (cbGroupBy2.SelectedIndex == 0 && gctrMaster.DataSource == null)
                    return;
                if (((cbGroupBy2.SelectedIndex == 1) || (cbGroupBy2.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    return;
            }

            // The access check comes after the re-inquiry, so a user without the print right can
            // still cause the inquiry to run.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OUTINV_PRINT", this))
                return;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {                
                // Sort, detail sort and show-criteria can change after an inquiry without running
                // another, so they are saved again before printing.
                SaveReportCriteria();
                myHelper.PrintReport(e);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
        
        private void radioGroupGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy.SelectedIndex == 2)
            {
                chkedtShowGroupCompany.Enabled = false;
                chkedtShowSubCompany.Enabled = false;
            }
            else
            {
                chkedtShowGroupCompany.Enabled = true;
                EnableRelatedControl();
            }
        }

        /// <summary>
        /// The layout events of the three master views all re-evaluate whether the toggle button
        /// should be enabled.
        /// </summary>
        private void gvMaster_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        private void gvMasterAgent_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        private void gvMasterDebtor_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// Opens the report designer for the current criteria after saving the sort and
        /// show-criteria settings. The item is enabled only after an inquiry and shown only with
        /// the report-tools right.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.DesignReport();
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Shows the shared report option dialog on the helper's ReportOption and then saves the
        /// options, whatever way the dialog was closed.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CommonForms.FormBasicReportOption.ShowReportOption(myHelper.ReportOption);
            myHelper.SaveReportOption();
        }

        /// <summary>
        /// KeyPreview is on, so the form receives these keys before the focused control. F9
        /// inquires, F8 previews, F7 prints and F6 toggles the criteria panel, each only while its
        /// button is enabled.
        /// </summary>
        private void FormOutstandingARInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                    sbtnInquiry.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (sbtnPreview.Enabled)
                    sbtnPreview.PerformClick();
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (sbtnPrint.Enabled)
                    sbtnPrint.PerformClick();
            }
            else if (e.KeyCode == Keys.F6)
            {
                if (sbtnToggleOptions.Enabled)
                    sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Follows the same re-inquiry and empty-grid rules as sbtnPrint_Print, but checks the
        /// preview right and calls PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (pnAdvancedCriteria.Visible)
            {
                if (cbGroupBy.SelectedIndex != (int)myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else if ((cbGroupBy.SelectedIndex == 0) && gctrMaster.DataSource == null)
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy.SelectedIndex == 1) || (cbGroupBy.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    sbtnInquiry.PerformClick();

                if (cbGroupBy.SelectedIndex == 0 && gctrMaster.DataSource == null)
                    return;
                if (((cbGroupBy.SelectedIndex == 1) || (cbGroupBy.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    return;
            }
            else
            {
                if (cbGroupBy2.SelectedIndex != (int)myHelper.Criteria.GroupBy)
                    sbtnInquiry.PerformClick();
                else if ((cbGroupBy2.SelectedIndex == 0) && gctrMaster.DataSource == null)
                    sbtnInquiry.PerformClick();
                else if (((cbGroupBy2.SelectedIndex == 1) || (cbGroupBy2.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    sbtnInquiry.PerformClick();

                if (cbGroupBy2.SelectedIndex == 0 && gctrMaster.DataSource == null)
                    return;
                if (((cbGroupBy2.SelectedIndex == 1) || (cbGroupBy2.SelectedIndex == 2)) && gctrMasterDetail.DataSource == null)
                    return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_OUTINV_PREVIEW", this))
                return;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myHelper.PreviewReport(e);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }



        #region Module Control

        /// <summary>
        /// Called by the module controller listener registered in Load. BeginInvoke posts
        /// SetModuleFeature to the form's thread, so the layout changes run there whatever thread
        /// raised the notification.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency filter and currency method controls depending on the
        /// multi-currency module, then moves and resizes the advanced panel's groups. All sizes
        /// pass through CalcNewX and CalcNewY, so they follow the form's scale.
        /// </summary>
        private void SetModuleFeature()
        {
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                pnFilterMiddle.Visible = false;
                chkedtLocalCurrencyByDoc.Visible = false;
                chkedtLocalCurrencyByUser.Visible = false;
                ucLocalCurrency1.Visible = false;
                // Without the currency row the filter box is 22 units shorter (194 against 216),
                // and the panel heights drop by the same amount.
                pnFilterBottom.Location = new Point(CalcNewX(2), CalcNewY(153));
                gbFilter.Size = new Size(CalcNewX(468), CalcNewY(194));
                gbOther.Size = new Size(CalcNewX(256), CalcNewY(104));                
                gbReport.Location = new Point(CalcNewX(4), CalcNewY(204));
                // The extra 22 units (276 against 254) make room for the detail sort row, which
                // appears when results are grouped.
                if (this.cbGroupBy.SelectedIndex == 0)
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
                else
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
            }
            else
            {
                pnFilterMiddle.Visible = true;
                chkedtLocalCurrencyByDoc.Visible = true;
                chkedtLocalCurrencyByUser.Visible = true;
                ucLocalCurrency1.Visible = true;
                pnFilterBottom.Location = new Point(CalcNewX(2), CalcNewY(182));
                gbFilter.Size = new Size(CalcNewX(468), CalcNewY(216));
                gbOther.Size = new Size(CalcNewX(256), CalcNewY(228));
                gbReport.Location = new Point(CalcNewX(4), CalcNewY(226));
                if (this.cbGroupBy.SelectedIndex == 0)
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
                else
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(298));
            }
        }

        /// <summary>
        /// Applies the module layout, registers for module changes for the form's lifetime, and
        /// then fixes the dependent check boxes. The script's OnFormInitialize runs last, so it
        /// sees the final layout.
        /// </summary>
        private void FormOutstandingARInvoice_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
            
            // This must follow SetModuleFeature, which makes the local currency picker visible, so
            // the picker is hidden again when by-document is checked.
            this.EnableRelatedControl();

            FormInitializeEventArgs args = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, pnBottom, tabControl1, gctrMaster, gctrMasterDetail, this, this.myHelper);
            myScriptObject.RunMethod("OnFormInitialize", new Type[]{args.GetType()}, args);
        }

        #endregion

        /// <summary>
        /// Rebuilds the advanced sort list to fit the new grouping, enables or disables the company
        /// check boxes, points print and preview at the report type for that grouping, and resizes
        /// the panel for the detail sort row.
        /// </summary>
        private void cbGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy.SelectedIndex == 2)
            {
                // The item count tells which list is present: 6 for ungrouped, 3 for debtor, 1 for
                // agent. The list is replaced and reset to its first item only when it does not
                // already match, so an existing selection survives re-selecting the same kind of
                // grouping.
                if (cbSortBy.Properties.Items.Count == 6 || cbSortBy.Properties.Items.Count == 3)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                // Group and sub-company options are not offered when grouping by sales agent.
                chkedtShowGroupCompany.Enabled = false;
                chkedtShowSubCompany.Enabled = false;
                // The report type decides which report the print and preview buttons use.
                // SetDBSetting is called again after each change.
                sbtnPrint.ReportType = "Outstanding AR Invoice By Sales Agent";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice By Sales Agent";
                sbtnPreview.SetDBSetting(myDBSetting);

            }
            else if (cbGroupBy.SelectedIndex == 1)
            {
                // Switching from agent or ungrouped (1 or 6 items) to debtor grouping installs the
                // three debtor-level sort choices.
                if (cbSortBy.Properties.Items.Count == 1 || cbSortBy.Properties.Items.Count == 6)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                chkedtShowGroupCompany.Enabled = true;
                // Sub-company is enabled again only while group company is checked, matching the
                // rule in EnableRelatedControl.
                if (chkedtShowGroupCompany.Checked)
                {
                    chkedtShowSubCompany.Enabled = true;
                }
                sbtnPrint.ReportType = "Outstanding AR Invoice By Debtor Code";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice By Debtor Code";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            else
            {
                // Index 0, and any other index that is not 1 or 2, installs the full six-item list
                // for the flat grid.
                if (cbSortBy.Properties.Items.Count == 1 || cbSortBy.Properties.Items.Count == 3)
                {
                    cbSortBy.Properties.Items.Clear();
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentDate));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DueDate));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    cbSortBy.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy.SelectedIndex = 0;
                }

                chkedtShowGroupCompany.Enabled = true;
                if (chkedtShowGroupCompany.Checked)
                {
                    chkedtShowSubCompany.Enabled = true;
                }

                sbtnPrint.ReportType = "Outstanding AR Invoice";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            // The advanced panel height depends on whether the detail sort row is shown.
            this.SetDetailSortVisibility();
        }

        /// <summary>
        /// Does the same list rebuild and report type switch as cbGroupBy_SelectedIndexChanged for
        /// the basic panel. It leaves the company check boxes alone, because they are not on that
        /// panel.
        /// </summary>
        private void cbGroupBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy2.SelectedIndex == 2)
            {
                if (cbSortBy2.Properties.Items.Count == 6 || cbSortBy2.Properties.Items.Count == 3)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy2.SelectedIndex = 0;
                }
                sbtnPrint.ReportType = "Outstanding AR Invoice By Sales Agent";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice By Sales Agent";
                sbtnPreview.SetDBSetting(myDBSetting);

            }
            else if (cbGroupBy2.SelectedIndex == 1)
            {
                if (cbSortBy2.Properties.Items.Count == 1 || cbSortBy2.Properties.Items.Count == 6)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy2.SelectedIndex = 0;
                }
                sbtnPrint.ReportType = "Outstanding AR Invoice By Debtor Code";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice By Debtor Code";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            else
            {
                if (cbSortBy2.Properties.Items.Count == 1 || cbSortBy2.Properties.Items.Count == 3)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DocumentDate));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DueDate));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent));
                    cbSortBy2.SelectedIndex = 0;
                }
                sbtnPrint.ReportType = "Outstanding AR Invoice";
                sbtnPrint.SetDBSetting(myDBSetting);
                sbtnPreview.ReportType = "Outstanding AR Invoice";
                sbtnPreview.SetDBSetting(myDBSetting);
            }
            // SetDetailSortVisibilityAdvanced sizes the basic panel, despite its name.
            this.SetDetailSortVisibilityAdvanced();
        }

        /// <summary>
        /// Resizes the advanced panel and shows its detail sort row only when cbGroupBy is not 0.
        /// Layout is suspended so the size and visibility changes are applied together.
        /// </summary>
        private void SetDetailSortVisibility()
        {
            base.SuspendLayout();
            if (cbGroupBy.SelectedIndex == 0)
            {
                // The report group is 46 units tall without the detail sort row and 68 with it.
                // The panel grows by the same 22 units, on top of the 22 that the currency row
                // adds.
                gbReport.Size = new Size(CalcNewX(468), CalcNewY(46));
                if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
                else
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));

                lblDetailSorting.Visible = false;
                cbDetailSorting.Visible = false;
            }
            else
            {
                gbReport.Size = new Size(CalcNewX(468), CalcNewY(68));
                if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(276));
                else
                    pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(298));
                lblDetailSorting.Visible = true;
                cbDetailSorting.Visible = true;
            }
            base.ResumeLayout();
        }

        /// <summary>
        /// Resizes the basic panel from cbGroupBy2. For a grouped result the panel, the report
        /// options group and the More Options button all shift down by 22 units, for example 152 to
        /// 174 and 122 to 144.
        /// </summary>
        private void SetDetailSortVisibilityAdvanced()
        {
            base.SuspendLayout();
            if (cbGroupBy2.SelectedIndex == 0)
            {
                pnBasicCriteria.Size = new Size(CalcNewX(736), CalcNewY(152));
                gbReportOptions2.Size = new Size(CalcNewX(468), CalcNewY(46));
                lblDetailSorting2.Visible = false;
                cbDetailSorting2.Visible = false;
                sbtnMoreOptions.Location = new Point(CalcNewX(476), CalcNewY(122));
            }
            else
            {
                pnBasicCriteria.Size = new Size(CalcNewX(736), CalcNewY(174));
                gbReportOptions2.Size = new Size(CalcNewX(468), CalcNewY(68));
                lblDetailSorting2.Visible = true;
                cbDetailSorting2.Visible = true;
                sbtnMoreOptions.Location = new Point(CalcNewX(476), CalcNewY(144));
            }
            base.ResumeLayout();
        }

        /// <summary>
        /// A new sort choice is applied to the bound grid at once, without a new inquiry.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortColumn(cbGroupBy, cbSortBy);
        }

        private void cbSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortColumn(cbGroupBy2, cbSortBy2);
        }

        /// <summary>
        /// Rebuilds the selector lookups every time the window is activated. The currency lookups
        /// are rebuilt only when the multi-currency module is enabled.
        /// </summary>
        private void FormOutstandingARInvoice_Activated(object sender, EventArgs e)
        {
            ucAreaSelector1.RefreshLookupEditBuilder();
            ucDebtorSelector1.RefreshLookupEditBuilder();
            ucDebtorSelector2.RefreshLookupEditBuilder();
            ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector2.RefreshLookupEditBuilder();
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                ucCurrencySelector1.RefreshLookupEditBuilder();
                ucLocalCurrency1.RefreshUC();
            }
        }

        /// <summary>
        /// Opens the source document of the focused row in whichever grid matches the saved
        /// GroupBy. In the master-detail grid, FocusedView can be a detail view, so the row comes
        /// from that view.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view;
            if (myHelper.Criteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrMaster.FocusedView;
            else
                view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrMasterDetail.FocusedView;

            DataRow row = view.GetDataRow(view.FocusedRowHandle);

            // Nothing happens when no row is focused.
            if (row != null)
            {
                // Maps the row's DocType to the transaction type that DocumentDispatcher opens.
                // For example, a row with DocType "OR" opens as "RP" with its DocKey. Types with
                // no entry show an error instead.
                string TranType = row["DocType"].ToString();
                if (TranType == "IN") TranType = "RI";
                else if (TranType == "OR" || TranType == "RCHQ") TranType = "RP";
                else if (TranType == "CN") TranType = "RC";
                else if (TranType == "DN") TranType = "RD";
                else if (TranType == "CON") TranType = "CT";
                else if (TranType == "RF" || TranType == "RFRQ") TranType = "RF";
                else
                {
                    Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }
                // DocKey is the document ID passed to the dispatcher together with the mapped
                // type.
                long lngID = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, TranType, lngID);
            }
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Drill-down runs only for a left-button double click on a data row and only with the
        /// drill-down right. Double clicks on headers, footers or empty space do nothing.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        /// <summary>
        /// The view-source item is enabled only while the view that raised the event has rows.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = enabled;
        }

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = enabled;
        }

        /// <summary>
        /// Decides, just before the grid context menu opens, whether it shows the view-source item,
        /// shows without it, or is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport) return;
            // Without the drill-down right, the context menu does not open at all.
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // focusedView is passed by reference to GetGridHitInfo for the active grid, and the
            // result is compared below with the master views.
            DevExpress.XtraGrid.Views.Grid.GridView focusedView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo;
            if (myHelper.Criteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrMaster, ref focusedView);
            else
                hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrMasterDetail, ref focusedView);

            // A null hit info cancels the menu.
            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // View Source is offered only on rows of views that carry documents. Rows of the agent
            // and debtor master views have no document to open.
            if (hitInfo.InRow && focusedView != gvMasterAgent && focusedView != gvMasterDebtor)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }
            // Outside the column and group panels the menu still opens, but with the item hidden.
            // Right clicks on those two panels cancel the menu.
            if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Re-sorts the detail level of the bound grid at once. SortDetail ignores this for the
        /// flat grid.
        /// </summary>
        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbGroupBy, this.cbDetailSorting);
        }

        private void cbDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbGroupBy2, this.cbDetailSorting2);
        }

        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        private void gvMasterDebtor_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = enabled;
        }

        /// <summary>
        /// Same drill-down rules as the other grid double click handlers, applied to the refund
        /// cheque detail view.
        /// </summary>
        private void gvPDCRefund_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    GoToDocument();
                }
            }
        }

        private void gvPDCRefund_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = enabled;
        }

        /// <summary>
        /// Swaps between the basic and advanced panels. It first saves the current panel into the
        /// criteria, then flips AdvancedOptions and copies the date, combo selections and filters
        /// into the controls of the panel being shown.
        /// </summary>
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SaveCriteria runs while AdvancedOptions still names the old panel, so the values
            // come from the controls the user just edited.
            SaveCriteria();

            base.SuspendLayout();

            if (myHelper.Criteria.AdvancedOptions)
            {
                this.dateEditReportDate2.DateTime = this.dateEditReportDate.DateTime;
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myHelper.Criteria.AdvancedOptions = false;

                // Only the debtor filter has a selector on the basic panel. The other filters stay
                // unchanged in the criteria.
                this.ucDebtorSelector2.ApplyFilter(this.myHelper.Criteria.DebtorFilter);
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
                this.cbSortBy2.SelectedIndex = this.cbSortBy.SelectedIndex;
                this.cbDetailSorting2.SelectedIndex = this.cbDetailSorting.SelectedIndex;
                // Setting the group index raises cbGroupBy2_SelectedIndexChanged. That handler
                // swaps the basic sort list and the print report type to match.
                this.cbGroupBy2.SelectedIndex = this.cbGroupBy.SelectedIndex;
                this.cbDueType2.SelectedIndex = this.cbDueType.SelectedIndex;

                SetDetailSortVisibilityAdvanced();
            }
            else
            {
                this.dateEditReportDate.DateTime = this.dateEditReportDate2.DateTime;
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myHelper.Criteria.AdvancedOptions = true;
                // The advanced panel's currency row and sizes depend on the module license, so
                // they are applied again each time the panel is shown.
                SetModuleFeature();
                this.ucDebtorSelector1.ApplyFilter(this.myHelper.Criteria.DebtorFilter);
                this.ucSalesAgentSelector1.ApplyFilter(this.myHelper.Criteria.SalesAgentFilter);
                this.ucSalesAgentSelector2.ApplyFilter(this.myHelper.Criteria.SalesAgentFilter2);
                this.ucAreaSelector1.ApplyFilter(this.myHelper.Criteria.AreaFilter);
                this.ucCurrencySelector1.ApplyFilter(this.myHelper.Criteria.CurrencyFilter);
                this.ucDebtorTypeSelector1.ApplyFilter(this.myHelper.Criteria.DebtorTypeFilter);
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
                this.cbSortBy.SelectedIndex = this.cbSortBy2.SelectedIndex;
                this.cbDetailSorting.SelectedIndex = this.cbDetailSorting2.SelectedIndex;
                this.cbGroupBy.SelectedIndex = this.cbGroupBy2.SelectedIndex;
                this.cbDueType.SelectedIndex = this.cbDueType2.SelectedIndex;

                SetDetailSortVisibility();
            }

            base.ResumeLayout();

        }

        /// <summary>
        /// Opens the advanced options dialog from the basic panel. The current criteria are saved
        /// first, and copies of the filters the dialog can change are kept.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria();
            // The dialog receives the helper and can change these filters directly. The copies let
            // a cancel restore the filters as they were before.
            Filter areaFilter = myHelper.Criteria.AreaFilter.Copy();
            Filter currencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            Filter debtorTypeFilter = myHelper.Criteria.DebtorTypeFilter.Copy();
            Filter salesAgentFilter = myHelper.Criteria.SalesAgentFilter.Copy();
            Filter salesAgentFilter2 = myHelper.Criteria.SalesAgentFilter2.Copy();
            using (FormAdvOptions dialog = new FormAdvOptions(this.myDBSetting, this.myHelper, this.ucLocalCurrency1))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's choices go into the hidden advanced-panel check boxes,
                    // because SaveCriteria reads those controls in both modes.
                    chkedtShowGroupCompany.Checked = dialog.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = dialog.ShowSubCompany;
                    chkedtIncludePDC.Checked = dialog.IncludePDCheque;
                    chkedtLocalCurrencyByDoc.Checked = dialog.MultiCurrencyByDocument;
                    chkedtLocalCurrencyByUser.Checked = dialog.MultiCurrencyByUser;
                    // The local currency picker takes its data from the dialog's own picker.
                    this.ucLocalCurrency1.ResetDataSource(dialog.DialogUC);
                }
                else
                {
                    // Cancel puts back the snapshot filter objects, dropping any edits the dialog
                    // made to the criteria.
                    myHelper.Criteria.AreaFilter = areaFilter;
                    myHelper.Criteria.CurrencyFilter = currencyFilter;
                    myHelper.Criteria.DebtorTypeFilter = debtorTypeFilter;
                    myHelper.Criteria.SalesAgentFilter = salesAgentFilter;
                    myHelper.Criteria.SalesAgentFilter2 = salesAgentFilter2;
                }
            }
        }


        /// <summary>
        /// Switching the currency method shows or hides the local currency picker.
        /// </summary>
        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, EventArgs e)
        {
            EnableRelatedControl();
        }

        /// <summary>
        /// Shows the design-report item only to users with the report-tools right. It is called at
        /// construction and again through the access-right listener.
        /// </summary>
        void RefreshDesignReport()
        {
            bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }

        /// <summary>
        /// Saves the helper's settings once on close. Any exception from saving is swallowed so
        /// closing still completes, and the helper is then set to null.
        /// </summary>
        private void FormOutstandingARInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myHelper != null)
            {
                try
                {
                    myHelper.SaveSetting();
                }
                catch { }
                myHelper = null;
            }
        }

        /// <summary>
        /// Scales a coordinate designed at 96 units per inch by the form's AutoScaleDimensions
        /// width, then rounds. With a width of 120, x = 468 becomes 120 × 468 / 96 = 585.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96f));
        }

        /// <summary>
        /// Same scaling for vertical values using the height. With a height of 120, y = 22 becomes
        /// 27.5, which rounds to 28.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96f));
        }

        #region EventArgs

        /// <summary>
        /// Bundles the form's panels, tab control, grids and helper for the script object. The
        /// script can read them but cannot replace them.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraEditors.PanelControl myPanelAdvancedCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelBasicCriteria;
            private DevExpress.XtraEditors.PanelControl myPanelButtons;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private DevExpress.XtraGrid.GridControl myGridControlMaster;
            private DevExpress.XtraGrid.GridControl myGridControlMasterDetail;
            private FormOutstandingARInvoice myForm;
            private OutstandingARInvoiceHelper myCommand;

            public FormEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControlMaster, DevExpress.XtraGrid.GridControl gridControlMasterDetail, FormOutstandingARInvoice form, OutstandingARInvoiceHelper cmd)
            {
                myPanelAdvancedCriteria = pnlAdvancedCriteria;
                myPanelBasicCriteria = pnlBasicCriteria;
                myPanelButtons = pnlButtons;
                myTabControl = tabControl;
                myGridControlMaster = gridControlMaster;
                myGridControlMasterDetail = gridControlMasterDetail;
                myForm = form;
                myCommand = cmd;
            }

            public OutstandingARInvoiceHelper Command
            {
                get
                {
                    return myCommand;
                }
            }

            /// <summary>
            /// Returns the advanced criteria panel. The basic panel is stored in the object but no
            /// property exposes it.
            /// </summary>
            public DevExpress.XtraEditors.PanelControl PanelCriteria
            {
                get
                {
                    return myPanelAdvancedCriteria;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelButtons
            {
                get
                {
                    return myPanelButtons;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myTabControl;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControlMaster
            {
                get
                {
                    return myGridControlMaster;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControlMasterDetail
            {
                get
                {
                    return myGridControlMasterDetail;
                }
            }

            public FormOutstandingARInvoice Form
            {
                get
                {
                    return myForm;
                }
            }

            /// <summary>
            /// Reads the form's private setting field, which a nested class is allowed to access.
            /// </summary>
            public CYDETOR.Data.DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }

        }

        /// <summary>
        /// Argument type passed to the script's OnFormInitialize from the Load handler. It adds
        /// nothing to the base class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControlMaster, DevExpress.XtraGrid.GridControl gridControlMasterDetail, FormOutstandingARInvoice form, OutstandingARInvoiceHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd)
            {

            }

        }

        /// <summary>
        /// Argument type for the script's OnFormInquiry. It also carries the result table bound to
        /// the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs
        {
            private DataTable myResultTable;

            public FormInquiryEventArgs(DevExpress.XtraEditors.PanelControl pnlAdvancedCriteria, DevExpress.XtraEditors.PanelControl pnlBasicCriteria, DevExpress.XtraEditors.PanelControl pnlButtons, DevExpress.XtraTab.XtraTabControl tabControl, DevExpress.XtraGrid.GridControl gridControlMaster, DevExpress.XtraGrid.GridControl gridControlMasterDetail, FormOutstandingARInvoice form, DataTable resultTable, OutstandingARInvoiceHelper cmd)
                : base(pnlAdvancedCriteria, pnlBasicCriteria, pnlButtons, tabControl, gridControlMaster, gridControlMasterDetail, form, cmd)
            {
                // The same table object that was bound to the grid is kept here.
                myResultTable = resultTable;
            }

            public DataTable ResultTable
            {
                get
                {
                    return myResultTable;
                }
            }

        }

        #endregion

    }
}
