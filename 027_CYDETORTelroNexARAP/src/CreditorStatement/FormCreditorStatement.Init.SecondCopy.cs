/*
 * Drives a creditor statement inquiry window: the constructor loads the saved criteria and report
 * option, fills the criteria controls from them, and sets up formatting and behaviour for the
 * master grid and its six detail views. The form keeps two parallel sets of criteria controls: the
 * unsuffixed advanced set and a basic set, mostly suffixed "2". myCriteria.AdvancedOptions decides
 * which set is shown, read and written. An inquiry validates the date range and copies the
 * controls into myCriteria through SaveCriteria. It then asks myCreditorStatement for results,
 * binds its result table to the grid with a rebuilt level tree of detail views, and finally passes
 * the form's parts to the "OnFormInquiry" script method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    [SingleInstanceThreadForm]
    public partial class FormCreditorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Setup order matters: myDBSetting must be assigned before
        /// LoadCriteriaReportOptionFromDisk, which reads it. myCriteria must be loaded before
        /// InitializeUserControls and InitializeSettings, because both read it without a null
        /// check.
        /// </summary>
        public FormCreditorStatement(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Uses the constructor argument directly because myDBSetting is not assigned yet at
            // this point.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "CreditorStatementReport");

            // Each combo is filled from an enum's localized strings, and both sets of criteria
            // controls share the same enum. InitializeSettings and SaveCriteria convert between
            // each enum value and the item's SelectedIndex by a plain cast.
            cbZeroBalance.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));

            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));

            cbStatementType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorStatementStringID)));
            cbStatementType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorStatementStringID)));

            cbNormalKnockOff.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));
            cbNormalKnockOff2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));

            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Marks that no inquiry is running; sbtnInquiry_Click sets this to true only while it
            // is searching.
            myInSearch = false;

            myCreditorStatement = CreditorStatement.Create(myDBSetting);
            myReport = new CreditorStatementReport(myCreditorStatement, myDBSetting);

            //Criteria
            LoadCriteriaReportOptionFromDisk();

            // Runs before InitializeSettings sets the checkboxes, so it sees their designer
            // states. The CheckedChanged handlers below call it again when the boxes change.
            EnablingOthersGroup();

            this.sbtnPreview.ReportType = "Creditor Statement";
            this.sbtnPreview.SetDBSetting(myDBSetting);
            this.sbtnPrint.ReportType = "Creditor Statement";
            this.sbtnPrint.SetDBSetting(myDBSetting);
            // Default range runs from the first day of the current month to today. For example, on
            // the 15th of a month, From becomes the 1st and To becomes the 15th at midnight. These
            // values apply to both sets of date editors.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            dateEditTo.DateTime = DateTime.Now.Date;
            dateEditTo2.DateTime = DateTime.Now.Date;

            // Stays disabled until an inquiry has bound results, which enables it near the end of
            // sbtnInquiry_Click.
            barBtnDesignReport.Enabled = false;

            //Init Fields
            InitializeUserControls();
            //Init Settings
            InitializeSettings();
            //Init Report
            InitializeFormControl();

            // Each CustomizeGridLayout is tied to one grid view under this form's Name, covering
            // the master view and all six detail views.
            CustomizeGridLayout customGridLayoutCreditor = new CustomizeGridLayout(this.myDBSetting, this.Name, gvCreditor);
            CustomizeGridLayout customGridLayoutStatement = new CustomizeGridLayout(this.myDBSetting, this.Name, gvStatement);
            CustomizeGridLayout customGridLayoutKnockOff = new CustomizeGridLayout(this.myDBSetting, this.Name, gvKnockOff);
            CustomizeGridLayout customGridLayoutAgingMaster = new CustomizeGridLayout(this.myDBSetting, this.Name, gvAgingMaster);
            CustomizeGridLayout customGridLayoutAgingDetail = new CustomizeGridLayout(this.myDBSetting, this.Name, gvAgingDetail);
            CustomizeGridLayout customGridLayoutPDCPayment = new CustomizeGridLayout(this.myDBSetting, this.Name, gvPDCPayment);
            CustomizeGridLayout customGridLayoutPDCRefund = new CustomizeGridLayout(this.myDBSetting, this.Name, gvPDCRefund);

            GridViewUtils.SetEvenOddRowAppearance(gvCreditor);
            // The detail views use the detail-view variant of the even/odd row styling, while the
            // master view gvCreditor uses the plain one.
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvStatement);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvKnockOff);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingMaster);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingDetail);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCRefund);

            // A single helper instance serves all seven views.
            this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            myMouseDownHelper.Init(this.gvCreditor);
            myMouseDownHelper.Init(this.gvStatement);
            myMouseDownHelper.Init(this.gvKnockOff);
            myMouseDownHelper.Init(this.gvAgingMaster);
            myMouseDownHelper.Init(this.gvAgingDetail);
            myMouseDownHelper.Init(this.gvPDCPayment);
            myMouseDownHelper.Init(this.gvPDCRefund);

            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvCreditor);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvStatement);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvKnockOff);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvAgingMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvAgingDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCRefund);


            // Called once now to set the initial state, then registered so it runs again whenever
            // the user's access rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            // Applied to the whole control tree of the form, so it reaches both sets of date
            // editors.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Statement_Report.htm");
            // Logs that the window was opened, under the logged-in user's ID.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedCreditorStatementWindow, myUserAuthentication.LoginUserID), "");
        }
        //-------User Control--------------
        #region InitializeUserControls()
        private void InitializeUserControls()
        {
            // Shows only the panel that matches the saved mode. The caption offers a switch to the
            // other mode, so in basic mode it reads "switch to advanced".
            if (myCriteria.AdvancedOptions != true)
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

            // Both creditor selectors are given the same CreditorFilter object, so the basic and
            // advanced panels edit one shared filter.
            ucCreditorSelector1.Initialize(myDBSetting, myCriteria.CreditorFilter, true,false);
            ucCreditorSelector2.Initialize(myDBSetting, myCriteria.CreditorFilter, true,false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myCriteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myCriteria.CreditorTypeFilter);

            // The local-currency control is set up here, but EnablingOthersGroup decides whether
            // it is visible.
            ucLocalCurrency1.Initialize(this.myDBSetting, false);
        }
        #endregion
        
        
        //-------Criteria---------
        #region Initial Controls And Settings

        private void InitializeSettings()
        {
            // The stored enum value is used directly as the list index, which matches the item
            // order the constructor added from the same enum type.
            cbZeroBalance.SelectedIndex = (int)myCriteria.ZeroBalanceMethod;

            chkedtIncludeZeroAmount.Checked = myCriteria.IsIncludeZeroAmountTransaction;
            chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myCriteria.UseDocDate2;

            // The saved local-currency choice is honoured only when the multi-currency module is
            // enabled. Otherwise the checkbox is forced off and the currency filter is reset to no
            // filter.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkedtShowLocalCurrency.Checked = myCriteria.ShowInLocalCurrency;
            }
            else
            {
                chkedtShowLocalCurrency.Checked = false;
                myCriteria.CurrencyFilter.Type = FilterType.None;
            }

            // Only the active set of controls receives the statement type, sort and show-criteria
            // values. The inactive set keeps whatever it had.
            if (myCriteria.AdvancedOptions == true)
            {
                cbStatementType.SelectedIndex = (int)myCriteria.StatementType;
                cbSortBy.SelectedIndex = (int)myCriteria.SortBy;
                // The normal/knock-off combo encodes IsNormalStatement as index 0 for true and 1
                // for false. SaveCriteria reverses this mapping.
                if (myCriteria.IsNormalStatement == true)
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
                if (myCriteria.IsNormalStatement == true)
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
        /// Load failures of any kind are swallowed and replaced with defaults, so a missing or
        /// unreadable settings file yields a fresh criteria object or report option instead of an
        /// error.
        /// </summary>
        private void LoadCriteriaReportOptionFromDisk()
        {
            try
            {
                // Criteria are stored per database setting, whereas the report option below is
                // loaded as a user setting with no DBSetting argument.
                myCriteria = (InternalCreditorStatementCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CreditorStatementCriteria.setting");
            }
            catch (Exception)
            {
            }
            // A criteria object loaded from disk is re-attached to the current DBSetting. A new
            // one receives it through its constructor.
            if (myCriteria == null)
                myCriteria = new InternalCreditorStatementCriteria(myDBSetting);
            else
                myCriteria.DBSetting = myDBSetting;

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
        /// Writes myCriteria under the same file name that LoadCriteriaReportOptionFromDisk reads,
        /// so the next opening of the form restores these values.
        /// </summary>
        public void SaveCriteriaToDisk()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, (CYDETOR.TelroNex.CustomSetting)myCriteria, "CreditorStatementCriteria.setting");
        }

        /// <summary>
        /// Counterpart of the report-option load, using the same user-setting file name.
        /// </summary>
        public void SaveReportOptionToDisk()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "CreditorStatementReportOption.setting");
        }
        #endregion
        //---------Report -------
        #region Initialize Form Control

        private void InitializeFormControl()
        {
            // Registers grid field names with a display kind, either "Currency" or "Date".
            // InitControls then applies those formats to matching fields across this form.
            FormControlUtil formcontrol = new FormControlUtil(myDBSetting, false);
            formcontrol.AddField("Balance", "Currency");
            formcontrol.AddField("Debit", "Currency");
            formcontrol.AddField("Credit", "Currency");
            formcontrol.AddField("LocalBalance", "Currency");
            formcontrol.AddField("LocalDebit", "Currency");
            formcontrol.AddField("LocalCredit", "Currency");
            formcontrol.AddField("TotalOverDue", "Currency");
            formcontrol.AddField("LocalTotalOverDue", "Currency");
            formcontrol.AddField("CreditLimit", "Currency");
            formcontrol.AddField("OverdueLimit", "Currency");
            formcontrol.AddField("DocDate", "Date");
            formcontrol.AddField("DocDate2", "Date");
            formcontrol.AddField("DueDate", "Date");
            formcontrol.AddField("AgingDate", "Date");
            formcontrol.AddField("Amount", "Currency");
            formcontrol.AddField("PaymentAmt", "Currency");
            formcontrol.AddField("Outstanding", "Currency");
            formcontrol.AddField("ExpiryDate", "Date");
            formcontrol.AddField("Outstanding", "Currency");
            formcontrol.AddField("MTDPay", "Currency");
            formcontrol.AddField("PDCheque", "Currency");
            formcontrol.AddField("MTDSPA", "Currency");
            formcontrol.AddField("YTDSPA", "Currency");
            formcontrol.AddField("LastPayDate", "Date");
            formcontrol.AddField("LastPayAmount", "Currency");
            formcontrol.AddField("LastPayLocalAmount", "Currency");
            // Aging buckets 0 to 23 and their "AndOver" totals are registered one by one, followed
            // by the month-named aging fields.
            formcontrol.AddField("Aging0", "Currency");
            formcontrol.AddField("Aging1", "Currency");
            formcontrol.AddField("Aging2", "Currency");
            formcontrol.AddField("Aging3", "Currency");
            formcontrol.AddField("Aging4", "Currency");
            formcontrol.AddField("Aging5", "Currency");
            formcontrol.AddField("Aging6", "Currency");
            formcontrol.AddField("Aging7", "Currency");
            formcontrol.AddField("Aging8", "Currency");
            formcontrol.AddField("Aging9", "Currency");
            formcontrol.AddField("Aging10", "Currency");
            formcontrol.AddField("Aging11", "Currency");
            formcontrol.AddField("Aging12", "Currency");
            formcontrol.AddField("Aging13", "Currency");
            formcontrol.AddField("Aging14", "Currency");
            formcontrol.AddField("Aging15", "Currency");
            formcontrol.AddField("Aging16", "Currency");
            formcontrol.AddField("Aging17", "Currency");
            formcontrol.AddField("Aging18", "Currency");
            formcontrol.AddField("Aging19", "Currency");
            formcontrol.AddField("Aging20", "Currency");
            formcontrol.AddField("Aging21", "Currency");
            formcontrol.AddField("Aging22", "Currency");
            formcontrol.AddField("Aging23", "Currency");
            formcontrol.AddField("Aging0AndOver", "Currency");
            formcontrol.AddField("Aging1AndOver", "Currency");
            formcontrol.AddField("Aging2AndOver", "Currency");
            formcontrol.AddField("Aging3AndOver", "Currency");
            formcontrol.AddField("Aging4AndOver", "Currency");
            formcontrol.AddField("Aging5AndOver", "Currency");
            formcontrol.AddField("Aging6AndOver", "Currency");
            formcontrol.AddField("Aging7AndOver", "Currency");
            formcontrol.AddField("Aging8AndOver", "Currency");
            formcontrol.AddField("Aging9AndOver", "Currency");
            formcontrol.AddField("Aging10AndOver", "Currency");
            formcontrol.AddField("Aging11AndOver", "Currency");
            formcontrol.AddField("Aging12AndOver", "Currency");
            formcontrol.AddField("Aging13AndOver", "Currency");
            formcontrol.AddField("Aging14AndOver", "Currency");
            formcontrol.AddField("Aging15AndOver", "Currency");
            formcontrol.AddField("Aging16AndOver", "Currency");
            formcontrol.AddField("Aging17AndOver", "Currency");
            formcontrol.AddField("Aging18AndOver", "Currency");
            formcontrol.AddField("Aging19AndOver", "Currency");
            formcontrol.AddField("Aging20AndOver", "Currency");
            formcontrol.AddField("Aging21AndOver", "Currency");
            formcontrol.AddField("Aging22AndOver", "Currency");
            formcontrol.AddField("Aging23AndOver", "Currency");
            formcontrol.AddField("AgingJan", "Currency");
            formcontrol.AddField("AgingFeb", "Currency");
            formcontrol.AddField("AgingMar", "Currency");
            formcontrol.AddField("AgingApr", "Currency");
            formcontrol.AddField("AgingMay", "Currency");
            formcontrol.AddField("AgingJun", "Currency");
            formcontrol.AddField("AgingJul", "Currency");
            formcontrol.AddField("AgingAug", "Currency");
            formcontrol.AddField("AgingSep", "Currency");
            formcontrol.AddField("AgingOct", "Currency");
            formcontrol.AddField("AgingNov", "Currency");
            formcontrol.AddField("AgingDec", "Currency");
            // Must come after every AddField, because only fields registered before this call are
            // formatted.
            formcontrol.InitControls(this);
        }

        #endregion


        #region UI Events
        /// <summary>
        /// Hides or shows only the panel of the active mode, and sets the button text to match the
        /// new visibility. The other mode's panel is left untouched.
        /// </summary>
        private void sbtnToggleOption_Click(object sender, EventArgs e)
        {
            if (myCriteria.AdvancedOptions == true)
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
        /// Re-evaluates the toggle button every time the grid layout changes.
        /// </summary>
        private void gvReport_Layout(object sender, EventArgs e)
        {
            ToggleGridButtons();   
        }

        private void ToggleGridButtons()
        {
            // The button is enabled only when the master view shows its group panel and the grid
            // has data bound. sbtnInquiry_Click enables it unconditionally after a completed
            // inquiry.
            this.sbtnToggleOptions.Enabled = gvCreditor.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }


        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Sub-company display depends on group-company display. Unchecking group company disables
        /// sub company and also clears it, so SaveCriteria can never store ShowSubCompany as true
        /// without ShowGroupCompany.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked  == true)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            // The local-currency control is shown only while the local-currency option is checked.
            if (chkedtShowLocalCurrency.Checked == true)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }

        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }
        #endregion

        #region Inquiry
        /// <summary>
        /// Validation, the search and saving the criteria all read the advanced date editors. In
        /// basic mode the basic editors' values are therefore copied into them first.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (!myCriteria.AdvancedOptions)
            {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }
            // An empty editor may hold either null or DBNull. Either case stops the inquiry and
            // focuses the editor of the mode the user is in.
            if (dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
                if (myCriteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }
            if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));
                if (myCriteria.AdvancedOptions)
                    dateEditTo.Focus();
                else
                    dateEditTo2.Focus();
                return;
            }
            // A From date later than the To date stops the inquiry with an error. No criteria are
            // saved and no data is fetched.
            if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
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

            // The previous cursor is kept so the finally block can restore it, whether the inquiry
            // finishes, returns early or throws.
            Cursor previousCursor = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;

            this.myInSearch = true;

            try
            {
                // Copies the controls into myCriteria before the inquiry, because the search reads
                // only myCriteria.
                SaveCriteria();

                // When the second document date is in use, each original document date column is
                // placed directly after its matching DocDate column. Otherwise those three columns
                // are hidden.
                if (myCriteria.UseDocDate2 == true)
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
                    // A DataAccessException shows its message and returns. The finally block still
                    // logs the activity, restores the cursor and clears myInSearch, but the return
                    // skips the grid binding and the script hook. Other exceptions propagate after
                    // the finally block runs.
                    myCreditorStatement.Inquire(myCriteria, ucLocalCurrency1.dtblCurrency);
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }    
                
                // Binds the fresh result table. The level tree is then cleared and rebuilt, so
                // repeated inquiries do not stack duplicate nodes.
                gctrReport.DataSource = myCreditorStatement.ResultDataTable;
                gctrReport.LevelTree.Nodes.Clear();
                // Each node key is a relation name in the result table's data. The grid shows the
                // given view for rows reached through that relation, and KnockOff and AgingDetail
                // are nested one level deeper, under Statement and AgingMaster.
                gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", this.gvStatement);
                gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvKnockOff);

                gctrReport.LevelTree.Nodes.Add("MasterAgingMasterRelation", this.gvAgingMaster);
                gctrReport.LevelTree.Nodes["MasterAgingMasterRelation"].Nodes.Add("MasterAgingDetailRelation", this.gvAgingDetail);

                gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentRelation", this.gvPDCPayment);

                gctrReport.LevelTree.Nodes.Add("MasterPDCRefundRelation", this.gvPDCRefund);

                this.gvStatement.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
                this.gvAgingMaster.ViewCaption = Localizer.GetString(ARAPStringId.Code_AgingMaster);
                this.gvAgingDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_AgingDetail);
                this.gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
                this.gvPDCRefund.ViewCaption = Localizer.GetString(ARAPStringId.Code_RefundPDC);
                
                // Applies ascending sorts on the account number and on the document date, type and
                // number columns of both detail levels each time an inquiry runs.
                this.colAccNo.SortOrder = ColumnSortOrder.Ascending;
                this.colDocDate1.SortOrder = ColumnSortOrder.Ascending;
                this.colDocDate2.SortOrder = ColumnSortOrder.Ascending;
                this.colDocType1.SortOrder = ColumnSortOrder.Ascending;
                this.colDocType2.SortOrder = ColumnSortOrder.Ascending;
                this.colDocNo1.SortOrder = ColumnSortOrder.Ascending;
                this.colDocNo2.SortOrder = ColumnSortOrder.Ascending;

                FormatZeroCurrencyfield();

                SetAgingMonths();

                // Swaps each original-currency column for its local-currency twin at the same
                // position, using -1 to hide the column. For example, when the option is checked,
                // colLocalBalance takes index 6 and colBalance is hidden. The else branch does the
                // reverse.
                if (chkedtShowLocalCurrency.Checked)
                {
                    this.colCurrencyCode.VisibleIndex = -1;
                    this.colLocalCurrencyCode.VisibleIndex = 5;
                    this.colBalance.VisibleIndex = -1;
                    this.colLocalBalance.VisibleIndex = 6;
                    this.colDebit1.VisibleIndex = -1;
                    this.colLocalDebit1.VisibleIndex = 6;
                    this.colCredit1.VisibleIndex = -1;
                    this.colLocalCredit1.VisibleIndex = 7;
                    this.colBalance1.VisibleIndex = -1;
                    this.colLocalBalance1.VisibleIndex = 8;
                    this.colDebit2.VisibleIndex = -1;
                    this.colLocalDebit2.VisibleIndex = 5;
                    this.colCredit2.VisibleIndex = -1;
                    this.colLocalCredit2.VisibleIndex = 6;
                    this.colBalance2.VisibleIndex = -1;
                    this.colLocalBalance2.VisibleIndex = 7;
                }
                else
                {
                    this.colCurrencyCode.VisibleIndex = 5;
                    this.colLocalCurrencyCode.VisibleIndex = -1;
                    this.colBalance.VisibleIndex = 6;
                    this.colLocalBalance.VisibleIndex = -1;
                    this.colDebit1.VisibleIndex = 6;
                    this.colLocalDebit1.VisibleIndex = -1;
                    this.colCredit1.VisibleIndex = 7;
                    this.colLocalCredit1.VisibleIndex = -1;
                    this.colBalance1.VisibleIndex = 8;
                    this.colLocalBalance1.VisibleIndex = -1;
                    this.colDebit2.VisibleIndex = 5;
                    this.colLocalDebit2.VisibleIndex = -1;
                    this.colCredit2.VisibleIndex = 6;
                    this.colLocalCredit2.VisibleIndex = -1;
                    this.colBalance2.VisibleIndex = 7;
                    this.colLocalBalance2.VisibleIndex = -1;
                }

                // Report design becomes available only once results are bound.
                barBtnDesignReport.Enabled = true;

                // Shows the criteria as readable lines, taken from the values SaveCriteria just
                // stored.
                memoEditCriteria.Lines = myCriteria.ReadableTextArray;
            }
            finally
            {
                // Runs even when the inquiry failed, so every attempt is logged along with the
                // criteria text.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredCreditorStatement, myUserAuthentication.LoginUserID), myCriteria.ReadableText);
                Cursor.Current = previousCursor;
                this.myInSearch = false;
            }
            // Reached only after a completed inquiry, since both the early return and any
            // exception skip it.
            sbtnToggleOptions.Enabled = true;
            FormInquiryEventArgs args = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, 
                tabControl1, gctrReport, this, this.myCreditorStatement.ResultDataTable, this.myCreditorStatement);
            // Calls the script's "OnFormInquiry" method with one FormInquiryEventArgs argument.
            // The argument carries both criteria panels, the bottom panel, the tab control, the
            // grid, this form, the result table and the statement object.
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
        }
        #endregion
        
        //------------Criteria Save--------
        #region void SaveCriteria()

        void SaveCriteria()
        {
            // The selected index is cast straight back to the enum, which mirrors the cast used by
            // InitializeSettings.
            myCriteria.ZeroBalanceMethod = (StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
            
            myCriteria.IsIncludeZeroAmountTransaction = chkedtIncludeZeroAmount.Checked;            
            myCriteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myCriteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myCriteria.UseDocDate2 = chkedtUseDocDate2.Checked;

            myCriteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;

            // Dates always come from the advanced editors. In basic mode sbtnInquiry_Click has
            // already copied the basic editors' values into them.
            myCriteria.FromDate = dateEditFrom.DateTime;
            myCriteria.ToDate = dateEditTo.DateTime;


            myCriteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;

            // The statement type and normal/knock-off choice are read only from the active set of
            // controls. Index 0 of the knock-off combo means a normal statement.
            if (myCriteria.AdvancedOptions == true)
            {
                myCriteria.StatementType = (CreditorStatementStringID)cbStatementType.SelectedIndex;              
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

            // Finishes by storing the report-related choices, which are also split by mode.
            SaveReportCriteria();
        }

        /// <summary>
        /// Stores the sort order and the show-criteria flag from whichever control set the current
        /// mode uses.
        /// </summary>
        void SaveReportCriteria()
        {
            if (myCriteria.AdvancedOptions == true)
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

        #endregion
        
    }
}
