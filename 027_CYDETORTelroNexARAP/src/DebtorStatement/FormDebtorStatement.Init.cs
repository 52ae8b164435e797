/*
 * Runs the debtor statement inquiry window. The constructor fills the option combos from localized
 * enum strings and restores saved criteria and report options. It then copies those criteria into
 * the controls and sets up the seven grid views. The inquiry click checks the date range, writes
 * the control values back into the shared myCriteria object and runs the inquiry. It then binds
 * the result table, rebuilds the master-detail tree and applies sorting and local-currency column
 * swaps. Basic and advanced criteria panels have parallel controls (the "2" suffix serves basic
 * mode), and myCriteria.AdvancedOptions picks which set is read and written.
 */
#region Import Libraries

using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;

#endregion

#region Implement

namespace CYDETOR.TelroNex.ARAP.DebtorStatement 
{
    #region FormDebtorStatement

    public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm 
    {
        #region Initialize
        /// <summary>
        /// Order matters: the combos must hold their items, and myCriteria must be loaded, before
        /// InitializeUserControls and InitializeSettings set SelectedIndex values and dereference
        /// myCriteria.
        /// </summary>
        public FormDebtorStatement(CYDETOR.Data.DBSetting dbSetting) 
        {
            InitializeComponent();
            
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object is kept for the end of sbtnInquiry_Click, where its
            // "OnFormInquiry" method is invoked with the inquiry results.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "DebtorStatementReport");

            // Items are added in enum order, so the code casts between an item's position and the
            // enum (SelectedIndex = (int)value, and back in SaveCriteria); that only round-trips
            // while positions equal the enum's underlying values.
            cbZeroBalance.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));

            cbSortBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));

            // Advanced (cbStatementType) and basic (cbStatementType2) panels each get their own
            // copy of the same option lists.
            cbStatementType.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(DebtorStatementStringID)));
            cbStatementType2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(DebtorStatementStringID)));

            // For these combos, index 0 is read as a normal statement and any other index as not
            // normal, in both InitializeSettings and SaveCriteria.
            cbNormalKnockOff.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));
            cbNormalKnockOff2.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));
       
            // Assigned before LoadCriteriaReportOptionFromDisk, which passes myDBSetting to the
            // criteria loader and to a new criteria object.
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // myInSearch is true only while sbtnInquiry_Click runs its try block; the finally
            // clears it again.
            myInSearch = false;
            myDebtorStatement = DebtorStatement.Create(myDBSetting);
            myReport = new DebtorStatementReport(myDebtorStatement, myDBSetting);

            // Must precede InitializeUserControls and InitializeSettings, which read myCriteria
            // without a null check.
            LoadCriteriaReportOptionFromDisk();

            // Runs against the designer's checkbox states, before InitializeSettings copies the
            // saved criteria into the checkboxes.
            EnablingOthersGroup();


            sbtnPreview.ReportType = "Debtor Statement";
            sbtnPreview.SetDBSetting(myDBSetting);            
            sbtnPrint.ReportType = "Debtor Statement";
            sbtnPrint.SetDBSetting(myDBSetting);

            // The date range always opens as the first of the current month through today (for
            // example, on the 17th: the 1st to the 17th), because InitializeSettings does not
            // restore FromDate or ToDate from saved criteria.
            dateEditFrom.DateTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
            dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
            dateEditTo.DateTime = DateTime.Now.Date;
            dateEditTo2.DateTime = DateTime.Now.Date;

            // Stays disabled until an inquiry has bound results; sbtnInquiry_Click enables it
            // after binding.
            barBtnDesignReport.Enabled = false;
            
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // One layout customizer per grid view, each keyed by this form's name; the objects are
            // not kept in fields.
            new CustomizeGridLayout(myDBSetting, this.Name, gvDebtor);
            new CustomizeGridLayout(myDBSetting, this.Name, gvStatement);
            new CustomizeGridLayout(myDBSetting, this.Name, gvKnockOff);
            new CustomizeGridLayout(myDBSetting, this.Name, gvAgingMaster);
            new CustomizeGridLayout(myDBSetting, this.Name, gvAgingDetail);
            new CustomizeGridLayout(myDBSetting, this.Name, gvPDCPayment);
            new CustomizeGridLayout(myDBSetting, this.Name, gvPDCRefund);

            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvDebtor);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvStatement);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvKnockOff);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingMaster);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingDetail);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCRefund);

            // A single helper instance is shared by all seven grid views.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvDebtor);
            myMouseDownHelper.Init(gvStatement);
            myMouseDownHelper.Init(gvKnockOff);
            myMouseDownHelper.Init(gvAgingMaster);
            myMouseDownHelper.Init(gvAgingDetail);
            myMouseDownHelper.Init(gvPDCPayment);
            myMouseDownHelper.Init(gvPDCRefund);

            // Lets a right click select the row under the mouse in each view.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDebtor);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvStatement);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvKnockOff);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvAgingMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvAgingDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCRefund);

            // Applied once now, then registered as an access-right listener tied to this form so
            // it reruns when the user's rights change.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
            // Applied to the form's control collection, so the date editors reject values outside
            // the SQL Server date range.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Statement_Report.htm");

            // Records the window opening in the activity stream under the login user ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(ARAPStringId.OpenedDebtorStatementWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Shows the panel matching the saved mode and captions the switch button with the other
        /// mode. For example, AdvancedOptions false shows the basic panel and offers "switch to
        /// advanced".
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
           
            
            // Both debtor selectors are given the same myCriteria.DebtorFilter, one for each
            // panel.
            ucDebtorSelector1.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);
            ucDebtorSelector2.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);            
            

            ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.SalesAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myCriteria.DebtorTypeFilter);
            // ucLocalCurrency1 supplies dtblCurrency to Inquire and ReadableTextArray to
            // SaveCriteria.
            ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        /// <summary>
        /// Copies saved criteria into the controls. Only the active panel's statement type,
        /// knock-off, sort and show-criteria controls are set, and the other panel's keep their
        /// designer state.
        /// </summary>
        private void InitializeSettings() 
        {

            // cbZeroBalance exists only once and is shared by both modes.
            cbZeroBalance.SelectedIndex = (int)myCriteria.ZeroBalanceMethod;
            chkedtIncludeZeroAmount.Checked = myCriteria.IsIncludeZeroAmountTransaction;
            chkedtShowPaidTransaction.Checked = myCriteria.ShowPaidTransaction;
            chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;

            // Without the multi-currency module, local currency is forced off and the currency
            // filter is reset to All on myCriteria itself, so that reset is also what later
            // inquiries use.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) 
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
                // Maps the boolean to combo positions: true becomes 0 and false becomes 1;
                // SaveCriteria reverses this mapping.
                if (myCriteria.IsNormalStatement) 
                    cbNormalKnockOff.SelectedIndex = 0;
                else
                    cbNormalKnockOff.SelectedIndex = 1;

                cbSortBy.SelectedIndex = (int)myCriteria.SortBy;
                chkedtShowCriteria.Checked = myCriteria.ShowCriteria;

            }
            else 
            {
                cbStatementType2.SelectedIndex = (int)myCriteria.StatementType;
                if (myCriteria.IsNormalStatement)
                    cbNormalKnockOff2.SelectedIndex = 0;
                else
                    cbNormalKnockOff2.SelectedIndex = 1;

                cbSortBy2.SelectedIndex = (int)myCriteria.SortBy;
                chkedtShowCriteria2.Checked = myCriteria.ShowCriteria;
            }
        }

        #region Persistence

        /// <summary>
        /// Restores criteria and report options; a load that throws or returns null falls back to a
        /// fresh default object, so both fields are non-null afterwards.
        /// </summary>
        private void LoadCriteriaReportOptionFromDisk() 
        {

            try 
            {
                // Criteria are loaded with myDBSetting, whereas the report option below is loaded
                // as a user setting without it.
                myCriteria = (InternalDebtorStatementCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorStatementCriteria.setting");
            } 
            catch (Exception) 
            {
                //ignore invalid file
            }
            // If the load threw, myCriteria keeps its prior value, which is null when called from
            // the constructor, so this branch builds defaults.
            if (myCriteria == null) 
            {
                myCriteria = new InternalDebtorStatementCriteria(myDBSetting);
            } 
            else 
            {
                // Loaded criteria are rebound to the current myDBSetting.
                myCriteria.DBSetting = myDBSetting;
            }

            try 
            {
                myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("DebtorStatementReportOption.setting");
            } 
            catch (Exception) 
            {
                // ignore when invalid
            }

            if (myReportOption == null) 
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Writes the same file name that LoadCriteriaReportOptionFromDisk reads, so a saved
        /// criteria object is what the next window opens with.
        /// </summary>
        public void SaveCriteriaToDisk() 
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorStatementCriteria.setting");
        }

        /// <summary>
        /// Pairs with the LoadUserSetting call for the report option file name.
        /// </summary>
        public void SaveReportOptionToDisk() 
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "DebtorStatementReportOption.setting");
        }




        #endregion

        /// <summary>
        /// Registers grid field names with their display kind ("Currency" or "Date") and then
        /// applies them all to this form's controls in one InitControls call. This covers 24 aging
        /// buckets (Aging0 to Aging23), their "AndOver" totals and twelve month columns.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Balance", "Currency");
            formControlUtil.AddField("Debit", "Currency");
            formControlUtil.AddField("Credit", "Currency");

            formControlUtil.AddField("LocalBalance", "Currency");
            formControlUtil.AddField("TotalOverDue", "Currency");
            formControlUtil.AddField("LocalTotalOverDue", "Currency");
            formControlUtil.AddField("LocalDebit", "Currency");
            formControlUtil.AddField("LocalCredit", "Currency");

            formControlUtil.AddField("CreditLimit", "Currency");
            formControlUtil.AddField("OverdueLimit", "Currency");

            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DueDate", "Date");
            formControlUtil.AddField("AgingDate", "Date");
            formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("ExpiryDate", "Date");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("MTDPay", "Currency");
            formControlUtil.AddField("PDCheque", "Currency");
            formControlUtil.AddField("MTDSPA", "Currency");
            formControlUtil.AddField("YTDSPA", "Currency");
            formControlUtil.AddField("LastPayDate", "Date");
            formControlUtil.AddField("LastPayAmount", "Currency");
            formControlUtil.AddField("LastPayLocalAmount", "Currency");

            formControlUtil.AddField("Aging0", "Currency");
            formControlUtil.AddField("Aging1", "Currency");
            formControlUtil.AddField("Aging2", "Currency");
            formControlUtil.AddField("Aging3", "Currency");
            formControlUtil.AddField("Aging4", "Currency");
            formControlUtil.AddField("Aging5", "Currency");
            formControlUtil.AddField("Aging6", "Currency");
            formControlUtil.AddField("Aging7", "Currency");
            formControlUtil.AddField("Aging8", "Currency");
            formControlUtil.AddField("Aging9", "Currency");
            formControlUtil.AddField("Aging10", "Currency");
            formControlUtil.AddField("Aging11", "Currency");
            formControlUtil.AddField("Aging12", "Currency");
            formControlUtil.AddField("Aging13", "Currency");
            formControlUtil.AddField("Aging14", "Currency");
            formControlUtil.AddField("Aging15", "Currency");
            formControlUtil.AddField("Aging16", "Currency");
            formControlUtil.AddField("Aging17", "Currency");
            formControlUtil.AddField("Aging18", "Currency");
            formControlUtil.AddField("Aging19", "Currency");
            formControlUtil.AddField("Aging20", "Currency");
            formControlUtil.AddField("Aging21", "Currency");
            formControlUtil.AddField("Aging22", "Currency");
            formControlUtil.AddField("Aging23", "Currency");
            formControlUtil.AddField("Aging0AndOver", "Currency");
            formControlUtil.AddField("Aging1AndOver", "Currency");
            formControlUtil.AddField("Aging2AndOver", "Currency");
            formControlUtil.AddField("Aging3AndOver", "Currency");
            formControlUtil.AddField("Aging4AndOver", "Currency");
            formControlUtil.AddField("Aging5AndOver", "Currency");
            formControlUtil.AddField("Aging6AndOver", "Currency");
            formControlUtil.AddField("Aging7AndOver", "Currency");
            formControlUtil.AddField("Aging8AndOver", "Currency");
            formControlUtil.AddField("Aging9AndOver", "Currency");
            formControlUtil.AddField("Aging10AndOver", "Currency");
            formControlUtil.AddField("Aging11AndOver", "Currency");
            formControlUtil.AddField("Aging12AndOver", "Currency");
            formControlUtil.AddField("Aging13AndOver", "Currency");
            formControlUtil.AddField("Aging14AndOver", "Currency");
            formControlUtil.AddField("Aging15AndOver", "Currency");
            formControlUtil.AddField("Aging16AndOver", "Currency");
            formControlUtil.AddField("Aging17AndOver", "Currency");
            formControlUtil.AddField("Aging18AndOver", "Currency");
            formControlUtil.AddField("Aging19AndOver", "Currency");
            formControlUtil.AddField("Aging20AndOver", "Currency");
            formControlUtil.AddField("Aging21AndOver", "Currency");
            formControlUtil.AddField("Aging22AndOver", "Currency");
            formControlUtil.AddField("Aging23AndOver", "Currency");
            formControlUtil.AddField("AgingJan", "Currency");
            formControlUtil.AddField("AgingFeb", "Currency");
            formControlUtil.AddField("AgingMar", "Currency");
            formControlUtil.AddField("AgingApr", "Currency");
            formControlUtil.AddField("AgingMay", "Currency");
            formControlUtil.AddField("AgingJun", "Currency");
            formControlUtil.AddField("AgingJul", "Currency");
            formControlUtil.AddField("AgingAug", "Currency");
            formControlUtil.AddField("AgingSep", "Currency");
            formControlUtil.AddField("AgingOct", "Currency");
            formControlUtil.AddField("AgingNov", "Currency");
            formControlUtil.AddField("AgingDec", "Currency");
            // Must run after all AddField calls; fields added later would not be applied.
            formControlUtil.InitControls(this);
        }


        #endregion

        #region Events

        /// <summary>
        /// Shows or hides whichever criteria panel belongs to the current mode and sets the button
        /// text to the action the next click will take.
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
        /// Enables the toggle only when gvDebtor shows its group panel and the grid has data bound;
        /// a successful inquiry also enables it directly.
        /// </summary>
        private void ToggleGridButtons() 
        {
            sbtnToggleOptions.Enabled = (gvDebtor.OptionsView.ShowGroupPanel && gctrReport.DataSource != null);
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) 
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Sub-company display depends on group-company display: unchecking group company disables
        /// and clears sub company. The local currency selector is visible only while local currency
        /// is checked.
        /// </summary>
        private void EnablingOthersGroup() 
        {
            if (chkedtShowGroupCompany.Checked) 
            {
                chkedtShowSubCompany.Enabled = true;
            } 
            else 
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            if (chkedtShowLocalCurrency.Checked)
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

        /// <summary>
        /// Validates the dates, saves the criteria, runs the inquiry and then reshapes the grid for
        /// the results.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {

            // SaveCriteria reads only dateEditFrom and dateEditTo, so basic mode first copies its
            // own date editors into them.
            if (!myCriteria.AdvancedOptions)
            {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }

            // Missing dates show an error and focus the editor in the active panel. Checks run in
            // order: From empty, To empty, then From after To. Equal dates pass.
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


            if (dateEditFrom.DateTime > dateEditTo.DateTime)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
                if (myCriteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
                return;
            }

            // The finally restores the cursor, clears myInSearch and logs the inquiry even when
            // Inquire fails and the method returns.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            myInSearch = true;
            try
            {
                // Must precede Inquire, which reads myCriteria.
                SaveCriteria();

                try
                {
                    myDebtorStatement.Inquire(myCriteria, ucLocalCurrency1.dtblCurrency);
                }
                catch (DataAccessException err)
                {
                    // On a data access error the method returns after the finally block, so the
                    // grid keeps its previous data source and the script hook below does not run.
                    AppMessage.ShowErrorMessage(this, err.Message);
                    return;
                }

                // The level tree is cleared and rebuilt on each inquiry. DevExpress matches node
                // names to relation names, giving Master→Statement→KnockOff, Master→PDCPayment,
                // Master→PDCRefund and Master→AgingMaster→AgingDetail.
                gctrReport.DataSource = myDebtorStatement.ResultDataTable;

                gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvStatement);                
                gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvKnockOff);
                gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentRelation", gvPDCPayment);
                gctrReport.LevelTree.Nodes.Add("MasterPDCRefundRelation", gvPDCRefund);
                gctrReport.LevelTree.Nodes.Add("MasterAgingMasterRelation", gvAgingMaster);
                gctrReport.LevelTree.Nodes["MasterAgingMasterRelation"].Nodes.Add("MasterAgingDetailRelation", gvAgingDetail);

                gvStatement.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
                gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);
                gvPDCRefund.ViewCaption = Localizer.GetString(ARAPStringId.Code_RefundPDC);
                gvAgingMaster.ViewCaption = Localizer.GetString(ARAPStringId.Code_Aging);
                gvAgingDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_AgingDetail);

                // Detail views sort by date, type and number ascending. colAccNo is set here too,
                // but SortMaster then sets the master sort column from the chosen sort option.
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                colDocDate1.SortOrder = ColumnSortOrder.Ascending;
                colDocDate2.SortOrder = ColumnSortOrder.Ascending;
                colDocType1.SortOrder = ColumnSortOrder.Ascending;
                colDocType2.SortOrder = ColumnSortOrder.Ascending;
                colDocNo1.SortOrder = ColumnSortOrder.Ascending;
                colDocNo2.SortOrder = ColumnSortOrder.Ascending;
                SortMaster();

                // Called after binding and sorting.
                FormatZeroCurrencyfield();

                SetAgingMonths();

                // Local currency swaps each amount column for its local counterpart at the same
                // position, hiding the original with VisibleIndex -1. For example, colDebit1 at 6
                // becomes hidden and colLocalDebit1 takes 6. The else branch does the reverse.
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

                    colDebit2.VisibleIndex = -1;
                    colLocalDebit2.VisibleIndex = 5;

                    colCredit2.VisibleIndex = -1;
                    colLocalCredit2.VisibleIndex = 6;

                    colBalance2.VisibleIndex = -1;
                    colLocalBalance2.VisibleIndex = 7;
                }
                else {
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
                barBtnDesignReport.Enabled = true;

                
                // Shows the criteria as readable lines taken from the criteria just saved.
                memoEditCriteria.Lines = myCriteria.ReadableTextArray;

            }
            finally
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(ARAPStringId.InquiredDebtorStatement, myUserAuthentication.LoginUserID), myCriteria.ReadableText);

                Cursor.Current = oldCursor;
                myInSearch = false;
            }

            // Reached only when the inquiry succeeded.
            sbtnToggleOptions.Enabled = true;

            // Passes the panels, grid, form, result table and statement object to the script's
            // "OnFormInquiry" method, whose single parameter type is FormInquiryEventArgs.
            FormInquiryEventArgs args = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myDebtorStatement.ResultDataTable, myDebtorStatement);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new object[] { args });
        }

        
        #endregion 

        #region Misc Utils

        /// <summary>
        /// Copies control values into myCriteria. Shared controls are read directly, while
        /// statement type, knock-off flag, sort and show-criteria come from the active panel's
        /// controls. Dates always come from the advanced editors, which basic mode has already
        /// filled.
        /// </summary>
        private void SaveCriteria()
        {

            // A SelectedIndex of -1 (nothing selected) is cast to the enum unchanged, as in the
            // other combo casts below.
            myCriteria.ZeroBalanceMethod = (StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
            myCriteria.IsIncludeZeroAmountTransaction = chkedtIncludeZeroAmount.Checked ;
            myCriteria.ShowPaidTransaction = chkedtShowPaidTransaction.Checked ;
            myCriteria.ShowGroupCompany = chkedtShowGroupCompany.Checked ;
            myCriteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myCriteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            myCriteria.FromDate = dateEditFrom.DateTime;
            myCriteria.ToDate = dateEditTo.DateTime;
            myCriteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            if (myCriteria.AdvancedOptions)
            {
                myCriteria.StatementType = (DebtorStatementStringID)cbStatementType.SelectedIndex;
                // Index 0 means normal statement; any other index, including -1, means not normal.
                if (cbNormalKnockOff.SelectedIndex == 0)
                    myCriteria.IsNormalStatement = true;
                else
                    myCriteria.IsNormalStatement = false;

                myCriteria.ZeroBalanceMethod = (StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
            }
            else
            {
                myCriteria.StatementType = (DebtorStatementStringID)cbStatementType2.SelectedIndex;
                if (cbNormalKnockOff2.SelectedIndex == 0)
                    myCriteria.IsNormalStatement = true;
                else
                    myCriteria.IsNormalStatement = false;
            }


            // Sort and show-criteria are saved separately, in the same mode-dependent way.
            SaveReportCriteria();
        }

        /// <summary>
        /// Reads sort order and show-criteria from whichever panel AdvancedOptions selects.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myCriteria.AdvancedOptions)
            {
                myCriteria.SortBy = (DebtorSortByOption2)cbSortBy.SelectedIndex;
                myCriteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {
                myCriteria.SortBy = (DebtorSortByOption2)cbSortBy2.SelectedIndex;
                myCriteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Makes exactly one master column sort ascending and clears the other four. Index 0 sorts
        /// by account number, 1 by company name, 2 by agent, 3 by area, and any other index,
        /// including -1, by debtor type. It reads the active combo, which SaveReportCriteria has
        /// already copied into myCriteria.SortBy.
        /// </summary>
        private void SortMaster()
        {
            
            DevExpress.XtraEditors.ComboBoxEdit comboSortedBy;
            if (myCriteria.AdvancedOptions)
            {
                comboSortedBy = cbSortBy;
            }
            else
            {
                comboSortedBy = cbSortBy2;
            }
            if (comboSortedBy.SelectedIndex == 0)
            {
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (comboSortedBy.SelectedIndex == 1)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.Ascending;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (comboSortedBy.SelectedIndex == 2)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (comboSortedBy.SelectedIndex == 3)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.Ascending;

            }

        }

        #endregion
    }
    #endregion
}

#endregion
