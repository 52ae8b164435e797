/*
 * Runs a creditor statement inquiry form and binds its results to a master grid with nested detail
 * views. The constructor restores saved criteria and report options, then fills the editors,
 * selectors and grid layouts from them. The basic and advanced criteria panels each have their own
 * copy of most editors, and the myCriteria.AdvancedOptions flag decides which copy is read and
 * written. On inquiry, the form validates the date range and copies the editor values into
 * myCriteria. It then runs the statement query, builds the grid's detail levels and adjusts
 * currency columns. Finally it logs the activity and passes the results to the "OnFormInquiry"
 * script method.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    public partial class FormCreditorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The order of steps matters: LoadCriteriaReportOptionFromDisk must run before
        /// InitializeUserControls and InitializeSettings, because both read myCriteria and would
        /// fail on a null reference if criteria were not yet loaded.
        /// </summary>
        public FormCreditorStatement(DBSetting dbSetting)
        {
            InitializeComponent();

            //Added the following line to enable the auto sizing and resizing of footer notes
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // This script object is kept for the life of the form and used only at the end of a
            // successful inquiry to run "OnFormInquiry".
            myScriptObject = ScriptManager.CreateObject(dbSetting, "CreditorStatementReport");

            //This code put here because won't enter the designer.cs any more
            cbZeroBalance.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));
            // InitializeSettings and SaveCriteria cast SelectedIndex directly to and from these
            // enums, so the item order added here has to match the numeric order of the enum
            // values.
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
            cbStatementType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorStatementStringID)));
            cbStatementType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorStatementStringID)));
            // The knock-off combos are not mapped by enum cast: index 0 is read as a normal
            // statement and index 1 as a knock-off statement through the IsNormalStatement flag.
            cbNormalKnockOff.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));
            cbNormalKnockOff2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myInSearch = false;
            // The report object is built on the same statement object that Inquire fills, so both
            // work from one result set.
            myCreditorStatement = CreditorStatement.Create(myDBSetting);
            myReport = new CreditorStatementReport(myCreditorStatement, myDBSetting);
            LoadCriteriaReportOptionFromDisk();

            // This runs before InitializeSettings applies the saved check states, so it sees the
            // designer defaults of the check boxes.
            EnablingOthersGroup();

            //Designable Control and Report Preview
            sbtnPreview.ReportType = "Creditor Statement";
            sbtnPreview.SetDBSetting(myDBSetting);

            sbtnPrint.ReportType = "Creditor Statement";
            sbtnPrint.SetDBSetting(myDBSetting);

            //Initialize the date range
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Both the basic and advanced date pairs default to the first of the current month
            // through today; for example, on the 17th the range is the 1st to the 17th.
            dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditTo.DateTime = DateTime.Now.Date;
            dateEditTo2.DateTime = DateTime.Now.Date;

            //Disable Design Report button until inquire report
            barBtnDesignReport.Enabled = false;

            //Initialize the value of the user controls
            InitializeUserControls();

            //Initialize all setting needed
            InitializeSettings();

            // Registers the display format type (Currency or Date) for each result field name
            // before the grids show any data.
            InitializeFormControl();

            //Customize Layout
            new CustomizeGridLayout(myDBSetting, Name, gvCreditor);
            new CustomizeGridLayout(myDBSetting, Name, gvStatement);
            new CustomizeGridLayout(myDBSetting, Name, gvKnockOff);
            new CustomizeGridLayout(myDBSetting, Name, gvAgingMaster);
            new CustomizeGridLayout(myDBSetting, Name, gvAgingDetail);
            new CustomizeGridLayout(myDBSetting, Name, gvPDCPayment);
            new CustomizeGridLayout(myDBSetting, Name, gvPDCRefund);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvCreditor);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvStatement);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvKnockOff);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCRefund);

            // A single helper instance is shared by all seven views.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvCreditor);
            myMouseDownHelper.Init(gvStatement);
            myMouseDownHelper.Init(gvKnockOff);
            myMouseDownHelper.Init(gvAgingMaster);
            myMouseDownHelper.Init(gvAgingDetail);
            myMouseDownHelper.Init(gvPDCPayment);
            myMouseDownHelper.Init(gvPDCRefund);

            gvCreditor.EnableRightMouseDownAsRowSelect();
            gvStatement.EnableRightMouseDownAsRowSelect();
            gvKnockOff.EnableRightMouseDownAsRowSelect();
            gvAgingMaster.EnableRightMouseDownAsRowSelect();
            gvAgingDetail.EnableRightMouseDownAsRowSelect();
            gvPDCPayment.EnableRightMouseDownAsRowSelect();
            gvPDCRefund.EnableRightMouseDownAsRowSelect();

            // Called once now for the current rights and then registered as a listener, so the
            // design report state follows any later change in access rights.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            //Everytime form loads, trim any invalid sqlserver datetime entered previously before inquiry started.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Statement_Report.htm");

            // Records that the current login user opened this window.
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedCreditorStatementWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// The switch button caption names the mode the user would switch to, and only the panel of
        /// the current mode is shown.
        /// </summary>
        private void InitializeUserControls()
        {
            if (!myCriteria.AdvancedOptions)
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

            // Both creditor selectors are given the same CreditorFilter object, so a selection
            // made in the basic panel and one made in the advanced panel edit the same filter.
            ucCreditorSelector1.Initialize(myDBSetting, myCriteria.CreditorFilter, true, false);
            ucCreditorSelector2.Initialize(myDBSetting, myCriteria.CreditorFilter, true, false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myCriteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myCriteria.CreditorTypeFilter);
            ucLocalCurrency1.Initialize(myDBSetting, false);
        }

        /// <summary>
        /// Copies saved criteria into the editors; only the combos of the active mode are set, and
        /// those of the other panel keep their defaults.
        /// </summary>
        private void InitializeSettings()
        {
            cbZeroBalance.SelectedIndex = (int)myCriteria.ZeroBalanceMethod;
            chkedtIncludeZeroAmount.Checked = myCriteria.IsIncludeZeroAmountTransaction;
            chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myCriteria.UseDocDate2;

            // Without the multi-currency module, local currency display is forced off and the
            // currency filter is reset to All, so a saved currency filter cannot narrow the query.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkedtShowLocalCurrency.Checked = myCriteria.ShowInLocalCurrency;
            }
            else
            {
                chkedtShowLocalCurrency.Checked = false;
                myCriteria.CurrencyFilter.Type = FilterType.All;
            }

            if (myCriteria.AdvancedOptions)
            {
                cbStatementType.SelectedIndex = (int)myCriteria.StatementType;
                cbSortBy.SelectedIndex = (int)myCriteria.SortBy;
                // The IsNormalStatement flag maps back to index 0 for a normal statement and index
                // 1 otherwise, mirroring SaveCriteria.
                if (myCriteria.IsNormalStatement)
                {
                    cbNormalKnockOff.SelectedIndex = 0;
                }
                else
                {
                    cbNormalKnockOff.SelectedIndex = 1;
                }
                chkedtShowCriteria.Checked = myCriteria.ShowCriteria;
            }
            else
            {
                cbStatementType2.SelectedIndex = (int)myCriteria.StatementType;
                cbSortBy2.SelectedIndex = (int)myCriteria.SortBy;
                if (myCriteria.IsNormalStatement)
                {
                    cbNormalKnockOff2.SelectedIndex = 0;
                }
                else
                {
                    cbNormalKnockOff2.SelectedIndex = 1;
                }
                chkedtShowCriteria2.Checked = myCriteria.ShowCriteria;
            }
        }

        /// <summary>
        /// Any failure to read or cast a saved object is swallowed, and the following null checks
        /// then fall back to a fresh default object, so the form always opens with usable criteria
        /// and options.
        /// </summary>
        private void LoadCriteriaReportOptionFromDisk()
        {
            try
            {
                // Criteria are loaded through the database-aware store, while report options at
                // 214 come from the per-user settings store; the file names match those used by
                // the two save methods.
                myCriteria = (InternalCreditorStatementCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CreditorStatementCriteria.setting");
            }
            catch (Exception)
            {
            }

            if (myCriteria == null)
                myCriteria = new InternalCreditorStatementCriteria(myDBSetting);
            else
                myCriteria.DBSetting = myDBSetting;  // Restore non serialized state to the object

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CreditorStatementReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Writes myCriteria, as last filled by SaveCriteria, under the same name that
        /// LoadCriteriaReportOptionFromDisk reads.
        /// </summary>
        public void SaveCriteriaToDisk()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CreditorStatementCriteria.setting");
        }

        public void SaveReportOptionToDisk()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "CreditorStatementReportOption.setting");
        }

        /// <summary>
        /// Aging columns come as numbered buckets, cumulative "AndOver" buckets and named months,
        /// and all are formatted as currency.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("Balance", "Currency");
            util.AddField("Debit", "Currency");
            util.AddField("Credit", "Currency");
            util.AddField("LocalBalance", "Currency");
            util.AddField("LocalDebit", "Currency");
            util.AddField("LocalCredit", "Currency");
            util.AddField("TotalOverDue", "Currency");
            util.AddField("LocalTotalOverDue", "Currency");
            util.AddField("CreditLimit", "Currency");
            util.AddField("OverdueLimit", "Currency");
            util.AddField("DocDate", "Date");
            util.AddField("DocDate2", "Date");
            util.AddField("DueDate", "Date");
            util.AddField("AgingDate", "Date");
            util.AddField("Amount", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("Outstanding", "Currency");
            util.AddField("ExpiryDate", "Date");
            util.AddField("Outstanding", "Currency");
            util.AddField("MTDPay", "Currency");
            util.AddField("PDCheque", "Currency");
            util.AddField("MTDSPA", "Currency");
            util.AddField("YTDSPA", "Currency");
            util.AddField("LastPayDate", "Date");
            util.AddField("LastPayAmount", "Currency");
            util.AddField("LastPayLocalAmount", "Currency");
            util.AddField("Aging0", "Currency");
            util.AddField("Aging1", "Currency");
            util.AddField("Aging2", "Currency");
            util.AddField("Aging3", "Currency");
            util.AddField("Aging4", "Currency");
            util.AddField("Aging5", "Currency");
            util.AddField("Aging6", "Currency");
            util.AddField("Aging7", "Currency");
            util.AddField("Aging8", "Currency");
            util.AddField("Aging9", "Currency");
            util.AddField("Aging10", "Currency");
            util.AddField("Aging11", "Currency");
            util.AddField("Aging12", "Currency");
            util.AddField("Aging13", "Currency");
            util.AddField("Aging14", "Currency");
            util.AddField("Aging15", "Currency");
            util.AddField("Aging16", "Currency");
            util.AddField("Aging17", "Currency");
            util.AddField("Aging18", "Currency");
            util.AddField("Aging19", "Currency");
            util.AddField("Aging20", "Currency");
            util.AddField("Aging21", "Currency");
            util.AddField("Aging22", "Currency");
            util.AddField("Aging23", "Currency");
            util.AddField("Aging0AndOver", "Currency");
            util.AddField("Aging1AndOver", "Currency");
            util.AddField("Aging2AndOver", "Currency");
            util.AddField("Aging3AndOver", "Currency");
            util.AddField("Aging4AndOver", "Currency");
            util.AddField("Aging5AndOver", "Currency");
            util.AddField("Aging6AndOver", "Currency");
            util.AddField("Aging7AndOver", "Currency");
            util.AddField("Aging8AndOver", "Currency");
            util.AddField("Aging9AndOver", "Currency");
            util.AddField("Aging10AndOver", "Currency");
            util.AddField("Aging11AndOver", "Currency");
            util.AddField("Aging12AndOver", "Currency");
            util.AddField("Aging13AndOver", "Currency");
            util.AddField("Aging14AndOver", "Currency");
            util.AddField("Aging15AndOver", "Currency");
            util.AddField("Aging16AndOver", "Currency");
            util.AddField("Aging17AndOver", "Currency");
            util.AddField("Aging18AndOver", "Currency");
            util.AddField("Aging19AndOver", "Currency");
            util.AddField("Aging20AndOver", "Currency");
            util.AddField("Aging21AndOver", "Currency");
            util.AddField("Aging22AndOver", "Currency");
            util.AddField("Aging23AndOver", "Currency");
            util.AddField("AgingJan", "Currency");
            util.AddField("AgingFeb", "Currency");
            util.AddField("AgingMar", "Currency");
            util.AddField("AgingApr", "Currency");
            util.AddField("AgingMay", "Currency");
            util.AddField("AgingJun", "Currency");
            util.AddField("AgingJul", "Currency");
            util.AddField("AgingAug", "Currency");
            util.AddField("AgingSep", "Currency");
            util.AddField("AgingOct", "Currency");
            util.AddField("AgingNov", "Currency");
            util.AddField("AgingDec", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// Shows or hides only the criteria panel of the current mode; the button text then reads
        /// Hide when the panel is visible and Show when it is hidden.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myCriteria.AdvancedOptions)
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

        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();
        }

        /// <summary>
        /// The toggle button is enabled only when the creditor view shows its group panel and the
        /// grid already has a data source.
        /// </summary>
        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = (gvCreditor.OptionsView.ShowGroupPanel && (gctrReport.DataSource != null));
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, System.EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Called both at start-up and when the group company or local currency check box changes,
        /// so the dependent controls follow those boxes.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                // Unchecking group company also clears sub-company, so through this form
                // SaveCriteria cannot store ShowSubCompany as true while ShowGroupCompany is
                // false.
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }
            // The local currency selector is shown only while local currency display is checked.
            if (chkedtShowLocalCurrency.Checked)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, System.EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// In basic mode the basic date editors are copied into the advanced ones first, so the
        /// checks below and SaveCriteria read only dateEditFrom and dateEditTo in either mode.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
        {
            if (!myCriteria.AdvancedOptions)
            {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }

            //Check whether DateFrom larger than DateTo, throw error if so
            if ((dateEditFrom.EditValue == null) || (dateEditFrom.EditValue == DBNull.Value))
            {
                // A missing date shows an error and moves focus to the editor in the visible
                // panel; nothing is queried.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
                if (myCriteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }
            else if ((dateEditTo.EditValue == null) || (dateEditTo.EditValue == DBNull.Value))
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));
                if (myCriteria.AdvancedOptions)
                    dateEditTo.Focus();
                else
                    dateEditTo2.Focus();
                return;
            }
            else if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                // Equal dates pass; only a from date later than the to date is rejected, for
                // example the 10th to the 5th. SortMaster receives the sort combo of the active
                // mode.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                if (myCriteria.AdvancedOptions)
                {
                    dateEditFrom.Focus();
                    SortMaster(cbSortBy);
                }
                else
                {
                    dateEditFrom2.Focus();
                    SortMaster(cbSortBy2);
                }
                return;
            }

            // The previous cursor is saved so the finally block can restore it whether the inquiry
            // succeeds, fails or returns early.
            Cursor lastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // myInSearch stays true for the duration of the inquiry and is reset in the finally
            // block.
            myInSearch = true;
            try
            {
                // Criteria must be copied from the editors before Inquire, which reads only
                // myCriteria.
                SaveCriteria();
                
                // With the second document date in use, each original document date column is
                // placed right after its document date column; otherwise those columns are hidden.
                if (myCriteria.UseDocDate2)
                {
                    colOrgDocDate1.VisibleIndex = colDocDate1.VisibleIndex + 1;
                    colOrgDocDate2.VisibleIndex = colDocDate2.VisibleIndex + 1;
                    colOrgDocDate4.VisibleIndex = colDocDate4.VisibleIndex + 1;
                }
                else
                {
                    colOrgDocDate1.Visible = false;
                    colOrgDocDate2.Visible = false;
                    colOrgDocDate4.Visible = false;
                }

                try
                {
                    // On a DataAccessException the error is shown and the method returns. The
                    // finally block still logs and restores the cursor, but the grid keeps its
                    // previous data, the design button is unchanged and the script event is not
                    // raised.
                    myCreditorStatement.Inquire(myCriteria, ucLocalCurrency1.dtblCurrency);
                }
                catch (DataAccessException err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                    return;
                }
                gctrReport.DataSource = myCreditorStatement.ResultDataTable;
                // The level tree is cleared and rebuilt on every inquiry. Each node key names the
                // data relation that links a view to its parent rows: knock-offs nest under
                // statement lines, aging detail nests under aging master, and both PDC views sit
                // under the creditor rows.
                gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvStatement);
                gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvKnockOff);
                gctrReport.LevelTree.Nodes.Add("MasterAgingMasterRelation", gvAgingMaster);
                gctrReport.LevelTree.Nodes["MasterAgingMasterRelation"].Nodes.Add("MasterAgingDetailRelation", gvAgingDetail);
                gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentRelation", gvPDCPayment);
                gctrReport.LevelTree.Nodes.Add("MasterPDCRefundRelation", gvPDCRefund);
                gvStatement.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
                gvAgingMaster.ViewCaption = Localizer.GetString(ARAPStringId.Code_AgingMaster);
                gvAgingDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_AgingDetail);
                gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
                gvPDCRefund.ViewCaption = Localizer.GetString(ARAPStringId.Code_RefundPDC);

                //To set autosorted text and not affect setting the print report.
                colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocDate1.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocDate2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocType1.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocType2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocNo1.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colDocNo2.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                //Format zero currency amount into empty string
                FormatZeroCurrencyfield();
                SetAgingMonths();

                // A VisibleIndex of -1 hides a column, so each foreign and local column pair swaps
                // places. For example, with local currency checked, the creditor view shows the
                // local currency code at position 5 and the local balance at 6.
                if (chkedtShowLocalCurrency.Checked)
                {
                    colCurrencyCode.VisibleIndex = -1;
                    colLocalCurrencyCode.VisibleIndex = 5;
                    colBalance.VisibleIndex = -1;
                    colLocalBalance.VisibleIndex = 6;
                    colDebit1.VisibleIndex = -1;
                    colLocalDebit1.VisibleIndex = 6;
                    colCredit1.VisibleIndex = -1;
                    colLocalCredit1.VisibleIndex = 7;
                    colBalance1.VisibleIndex = -1;
                    colLocalBalance1.VisibleIndex = 8;

                    // The second group of columns gets the same swap, starting one position
                    // earlier at 5.
                    colDebit2.VisibleIndex = -1;
                    colLocalDebit2.VisibleIndex = 5;
                    colCredit2.VisibleIndex = -1;
                    colLocalCredit2.VisibleIndex = 6;
                    colBalance2.VisibleIndex = -1;
                    colLocalBalance2.VisibleIndex = 7;
                }
                else
                {
                    colCurrencyCode.VisibleIndex = 5;
                    colLocalCurrencyCode.VisibleIndex = -1;
                    colBalance.VisibleIndex = 6;
                    colLocalBalance.VisibleIndex = -1;
                    colDebit1.VisibleIndex = 6;
                    colLocalDebit1.VisibleIndex = -1;
                    colCredit1.VisibleIndex = 7;
                    colLocalCredit1.VisibleIndex = -1;
                    colBalance1.VisibleIndex = 8;
                    colLocalBalance1.VisibleIndex = -1;

                    colDebit2.VisibleIndex = 5;
                    colLocalDebit2.VisibleIndex = -1;
                    colCredit2.VisibleIndex = 6;
                    colLocalCredit2.VisibleIndex = -1;
                    colBalance2.VisibleIndex = 7;
                    colLocalBalance2.VisibleIndex = -1;
                }

                // Report design is enabled only once an inquiry has filled the grid.
                barBtnDesignReport.Enabled = true;

                // The memo shows the criteria as readable lines built from the criteria just
                // saved.
                memoEditCriteria.Lines = myCriteria.ReadableTextArray;
            }
            finally
            {
                // The inquiry is logged with its readable criteria even when the query failed.
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredCreditorStatement, myUserAuthentication.LoginUserID), myCriteria.ReadableText);
                Cursor.Current = lastCursor;
                myInSearch = false;
            }

            // Enabled unconditionally here once the inquiry completes, regardless of the
            // group-panel rule in ToggleGridButtons.
            sbtnToggleOptions.Enabled = true;

            //Form Event "OnFormInquiry"
            FormInquiryEventArgs args = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myCreditorStatement.ResultDataTable, myCreditorStatement);
            // The method is looked up by name and by its single FormInquiryEventArgs parameter
            // type.
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Copies editor values into myCriteria; SelectedIndex values are cast straight to enum
        /// values, relying on the item order set in the constructor.
        /// </summary>
        private void SaveCriteria()
        {
            myCriteria.ZeroBalanceMethod = (StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
            myCriteria.IsIncludeZeroAmountTransaction = chkedtIncludeZeroAmount.Checked;
            myCriteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myCriteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myCriteria.UseDocDate2 = chkedtUseDocDate2.Checked;
            myCriteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            // These date editors hold the basic panel's dates in basic mode, because
            // sbtnInquiry_Click copied them over before calling this method.
            myCriteria.FromDate = dateEditFrom.DateTime;
            myCriteria.ToDate = dateEditTo.DateTime;
            myCriteria.LocalCurrencyReadableTextArray = this.ucLocalCurrency1.ReadableTextArray;

            if (myCriteria.AdvancedOptions)
            {
                myCriteria.StatementType = (CreditorStatementStringID)cbStatementType.SelectedIndex;

                // Index 0 means a normal statement; any other index, including no selection,
                // stores a knock-off statement.
                if (cbNormalKnockOff.SelectedIndex == 0)
                {
                    myCriteria.IsNormalStatement = true;
                }
                else
                {
                    myCriteria.IsNormalStatement = false;
                }
            }
            else
            {
                myCriteria.StatementType = (CreditorStatementStringID)cbStatementType2.SelectedIndex;

                if (cbNormalKnockOff2.SelectedIndex == 0)
                {
                    myCriteria.IsNormalStatement = true;
                }
                else
                {
                    myCriteria.IsNormalStatement = false;
                }
            }

            // Sort order and the show-criteria flag are saved by a separate method, which again
            // reads the combos and check boxes of the active mode.
            SaveReportCriteria();
        }

        private void SaveReportCriteria()
        {
            if (myCriteria.AdvancedOptions)
            {
                myCriteria.SortBy = (CreditorSortByOption2)cbSortBy.SelectedIndex;                
                myCriteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {
                myCriteria.SortBy = (CreditorSortByOption2)cbSortBy2.SelectedIndex;
                myCriteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }
        }
    }
}
