/*
 * Builds a window where the user sets criteria for a creditor aging report grouped by agent and
 * views the result in a master grid with two child views, detail rows and PDC payments. The
 * constructor fills the option lists, creates a helper whose Criteria object holds the saved
 * choices, and copies those choices into one of two parallel sets of controls: an advanced panel
 * and a basic panel, whose controls mostly end in "2". Criteria.AdvancedOptions decides which
 * panel is shown, loaded and refreshed. Load then sizes the layout for the multi-currency module
 * and passes the form's panels and helper to the script method OnFormInitialize. Listeners
 * registered with the access-right and module controllers keep the design-report button and the
 * currency layout current after the form opens.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraGrid;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent {
	public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm {
 
        /// <summary>
        /// The order of setup steps matters: the combo boxes are filled before InitializeSettings
        /// assigns SelectedIndex, and myDBSetting and myFormHelper exist before any Initialize
        /// method reads Criteria.
        /// </summary>
        public FormCreditorAgingByAgent(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The script object is looked up by the name "CreditorAgingByAgentReport" and is used
            // in Load to run OnFormInitialize.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "CreditorAgingByAgentReport");

			// Both combo boxes of each pair get the same enum string list. InitializeSettings
			// casts the saved enum to int and uses it as SelectedIndex, so the index has to point
			// to the same entry in either panel.
			cbedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption)));
            cbedtGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption)));
			cbedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption)));
			cbedtSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption)));
			cbedtDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
			cbedtDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            //Alignment
			cbedtAlignment.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));
			cbedtAlignment2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AlignmentStringID)));

			myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			// The helper is created only after myDBSetting is assigned, and every later step reads
			// its Criteria.
			myFormHelper = CreditorAgingByAgentHelper.Create(myDBSetting);

            // Preview and Print share one report type string and the same DB setting.
            sbtnPreview.ReportType = "Creditor Aging By Agent";
            sbtnPreview.SetDBSetting(myDBSetting);
            sbtnPrint.ReportType = "Creditor Aging By Agent";
            sbtnPrint.SetDBSetting(myDBSetting);

            // Both aging dates default to today with the time cut off.
            dateEditAging.DateTime = DateTime.Now.Date;
            dateEditAging2.DateTime = DateTime.Now.Date;

            // Disabled here. RefreshDesignReport sets only the button's Visibility, so it does not
            // enable the button.
            barBtnDesignReport.Enabled = false;

			// InitializeSettings must run before SetWithPDCheques and EnableOthersGroup, because
			// those two read the check boxes it fills: the with-details boxes, ShowGroupCompany
			// and the user-defined currency boxes.
			InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();
            SetWithPDCheques();
            EnableOthersGroup();
			FormatZeroCurrencyfield();

            // Each group row shows a count of AccNo values, prefixed with a tab and placed into
            // the localized "{0}" text.
            gvMaster.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "AccNo", null, "\t" + Localizer.GetString(GridGroupSummaryItemStringId.CreditorCount1, "{0}"));

            // Each of the three views gets a layout helper keyed by the form name. The PDC payment
            // helper is created but not kept in a field.
            this.myMasterGridLayout = new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvMaster);
            this.myDetailGridLayout = new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvDetail);
            new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(this.myDBSetting, base.Name, this.gvPDCPayment);
            GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvDetail);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(this.gvPDCPayment);

            // One MouseDownHelper serves all three views, and a right mouse button press also
            // selects the row under the pointer.
            this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvMaster);
            this.myMouseDownHelper.Init(this.gvDetail);
            this.myMouseDownHelper.Init(this.gvPDCPayment);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvPDCPayment);
            // The two aging date editors are limited to dates that SQL Server accepts.
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.dateEditAging);
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.dateEditAging2);

            // The level tree is cleared and rebuilt so that each master row has two child levels.
            // The node names must match the relation names in the grid's data source, or those
            // child views stay empty.
            this.gctrReport.LevelTree.Nodes.Clear();
            this.gctrReport.LevelTree.Nodes.Add("MasterDetail", this.gvDetail);
            
            this.gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);

            this.gvDetail.ViewCaption = Localizer.GetString(ARAPStringId.Code_Detail);
            this.gvPDCPayment.ViewCaption = Localizer.GetString(ARAPStringId.Code_PaymentPDC);

            // Called once now for the current rights, then registered so later changes to the
            // user's access rights update the button while the form exists.
            RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Aging_By_Agent_Report.htm");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.OpenedCreditorAgingByAgentWindow, this.myUserAuthentication.LoginUserID), "");
            // Cleared last so the form starts out unmodified once every setup step has run.
            isModified = false;
        }

        #region Private Methods

        #region Initialize Methods

		/// <summary>
		/// The mode flag picks which criteria panel is visible, and the switch button's caption
		/// names the other mode.
		/// </summary>
		private void InitializeUserControls() {
            if (!myFormHelper.Criteria.AdvancedOptions)
            {
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
            }
            else
            {
                this.barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
            }

			// Both creditor selectors are given the same CreditorFilter from Criteria. If any
			// Initialize call throws DataAccessException, the message is shown and the selectors
			// after it in this block are not initialized.
			try {
				ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
                ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
				ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
				ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
				ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
				ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
                ucLocalCurrency1.Initialize(this.myDBSetting, false);                
            } catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Copies saved Criteria values into the check boxes and combo boxes. The currency settings
		/// are shared by both modes; the report options go to only one panel.
		/// </summary>
		private void InitializeSettings() {
            chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myFormHelper.Criteria.UseDocDate2;

            //MultiCurrency
            chkedtShowCreditorCurrency.Checked = myFormHelper.Criteria.ShowCreditorCurrency;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;
            // Any method other than the two tested here falls through to the two user-defined
            // options, told apart by ShowMultiCurrencyByUserDefine as the inquiry saves them.
            if (myFormHelper.Criteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.CreditorCurrency)
            {
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;                
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myFormHelper.Criteria.ShowMultiCurrencyMethod == Report.MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;                
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                // Only this branch sets chkedtMultiCurrencyByUserDefine, and its value is the
                // opposite of chkedtLocalCurrencyByUserDefineOnly. For example,
                // ShowMultiCurrencyByUserDefine true checks the multi-currency box and clears the
                // local-only box.
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefineOnly.Checked = !myFormHelper.Criteria.ShowMultiCurrencyByUserDefine;
                chkedtMultiCurrencyByUserDefine.Checked = myFormHelper.Criteria.ShowMultiCurrencyByUserDefine;
                chkedtLocalCurrencyByDoc.Checked = false;
            }

            // Only the active panel receives the saved values; the other panel keeps its designer
            // defaults. For example, with AdvancedOptions false, cbedtSortBy2 gets (int)SortBy and
            // cbedtSortBy is left untouched.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                cbedtAlignment.SelectedIndex = myFormHelper.Criteria.Alignment;
                cbedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                chkedtWithDetails.Checked = myFormHelper.Criteria.WithDetails;
                chkedtWithPDCheques.Checked = myFormHelper.Criteria.WithPDCheque;
                chkedtWithPurchaseAnalysis.Checked = myFormHelper.Criteria.WithPurchaseAnalysis;
                chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
                cbedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                cbedtDetailSorting.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
                chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
            }
            else
            {
                cbedtAlignment2.SelectedIndex = myFormHelper.Criteria.Alignment;
                cbedtGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                chkedtWithDetails2.Checked = myFormHelper.Criteria.WithDetails;
                chkedtWithPDCheques2.Checked = myFormHelper.Criteria.WithPDCheque;
                chkedtWithPurchaseAnalysis2.Checked = myFormHelper.Criteria.WithPurchaseAnalysis;
                chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
                cbedtSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                cbedtDetailSorting2.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
                chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
            }

		}
        /// <summary>
        /// Module controller callback. The controller argument is ignored, and BeginInvoke queues
        /// SetModuleFeature on the form's message loop so the layout change runs on the UI thread
        /// after the current message.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }
        private void SetModuleFeature()
        {
            // With multi-currency off, the currency filter is reset to All and the method is
            // forced to creditor currency with creditor currency shown, so no hidden currency
            // option can still affect the inquiry. The groups are then resized for the shorter
            // panel.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                myFormHelper.Criteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.All;
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;                
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtShowCreditorCurrency.Checked = true;
                chkedtShowLocalCurrency.Checked = false;                
                chkedtShowCreditorCurrency.Visible = false;
                chkedtShowLocalCurrency.Visible = false;

                //Change size
                gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(132));
                gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(106));
                gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(140));
                gbGripOption.Location = new System.Drawing.Point(CalcNewX(504), CalcNewY(116));
                gbGripOption.Size = new System.Drawing.Size(CalcNewX(146), CalcNewY(44));
                pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(228));
            }
            else
            {
                // Turning the module on only shows the controls again and sets the larger layout;
                // the currency check boxes keep their current states.
                pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;

                chkedtShowCreditorCurrency.Visible = true;
                chkedtShowLocalCurrency.Visible = true;
                //Change size
                gbFilter.Size = new System.Drawing.Size(CalcNewX(499), CalcNewY(154));
                gbOther.Size = new System.Drawing.Size(CalcNewX(268), CalcNewY(286));
                gbReport.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(161));
                gbGripOption.Location = new System.Drawing.Point(CalcNewX(4), CalcNewY(250));
                gbGripOption.Size = new System.Drawing.Size(CalcNewX(496), CalcNewY(44));
                pnAdvancedCriteria.Size = new System.Drawing.Size(CalcNewX(792), CalcNewY(298));
            }
        }
		/// <summary>
		/// SetModuleFeature runs directly once, and later module changes reach it through
		/// InvokeModuleFeature.
		/// </summary>
		private void FormCreditorAging_Load(object sender, EventArgs e)
		{
            SetModuleFeature();
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
			// The grid has no data source yet at this point, so the toggle-options button starts
			// out disabled.
			ToggleGridButtons();

            // The script receives the two criteria panels, the bottom panel, the tab control, the
            // grid, the form and the helper. OnFormInitialize is found by name and by this
            // argument type.
            FormInitializeEventArgs args = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport,this, myFormHelper);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Maps grid field names to named display formats, and InitControls then applies them to
		/// the form. Balances use the ZeroDash format, aging buckets use ZeroEmpty, and limits,
		/// amounts and dates use plain formats.
		/// </summary>
		private void InitializeFormControl()
		{ 
            FormControlUtil myUtil = new FormControlUtil(myDBSetting, false);           
            myUtil.AddField("Balance", "CurrencyZeroDash");
            myUtil.AddField("LocalBalance", "CurrencyZeroDash");
            myUtil.AddField("LocalBalanceAfterGL", "CurrencyZeroDash");
            myUtil.AddField("CreditLimit", "Currency");
            myUtil.AddField("OverdueLimit", "Currency");
            myUtil.AddField("TotalOverDue", "Currency");
            myUtil.AddField("LocalTotalOverDue", "Currency");
            myUtil.AddField("ExpiryDate", "Date");
            myUtil.AddField("DocDate", "Date");
            myUtil.AddField("DocDate2", "Date");
            myUtil.AddField("DueDate", "Date");
            myUtil.AddField("AgingDate", "Date");

            myUtil.AddField("Outstanding", "Currency");
            myUtil.AddField("LocalOutstanding", "Currency");
            myUtil.AddField("MTDPay", "Currency");
            myUtil.AddField("PDCheque", "Currency");
            myUtil.AddField("PaymentAmt", "Currency");
            myUtil.AddField("LocalPaymentAmt", "Currency");
            myUtil.AddField("MTDSPA", "Currency");
            myUtil.AddField("YTDSPA", "Currency");
            myUtil.AddField("LastPayDate", "Date");
            myUtil.AddField("LastPayAmount", "Currency");
            myUtil.AddField("LastPayLocalAmount", "Currency");
            myUtil.AddField("TotalGainLoss", "Currency");
            // Runs for i from 0 to 23, that is 24 passes of four fields each, giving 96 fields.
            // For example, i = 5 adds Aging5, Aging5AndOver, LocalAging5 and LocalAging5AndOver.
            // The invariant culture keeps the digits plain.
            for (int i = 0; i <= 23; i++)
            {
                string monthIndex = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                myUtil.AddField(string.Format("Aging{0}", monthIndex), "CurrencyZeroEmpty");
                myUtil.AddField(string.Format("Aging{0}AndOver", monthIndex), "CurrencyZeroEmpty");
                myUtil.AddField(string.Format("LocalAging{0}", monthIndex), "CurrencyZeroEmpty");
                myUtil.AddField(string.Format("LocalAging{0}AndOver", monthIndex), "CurrencyZeroEmpty");
            }
            
            // Calendar-month buckets get the same format in creditor and local currency, giving 24
            // fields.
            myUtil.AddField("AgingJan", "CurrencyZeroEmpty");
            myUtil.AddField("AgingFeb", "CurrencyZeroEmpty");
            myUtil.AddField("AgingMar", "CurrencyZeroEmpty");
            myUtil.AddField("AgingApr", "CurrencyZeroEmpty");
            myUtil.AddField("AgingMay", "CurrencyZeroEmpty");
            myUtil.AddField("AgingJun", "CurrencyZeroEmpty");
            myUtil.AddField("AgingJul", "CurrencyZeroEmpty");
            myUtil.AddField("AgingAug", "CurrencyZeroEmpty");
            myUtil.AddField("AgingSep", "CurrencyZeroEmpty");
            myUtil.AddField("AgingOct", "CurrencyZeroEmpty");
            myUtil.AddField("AgingNov", "CurrencyZeroEmpty");
            myUtil.AddField("AgingDec", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingJan", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingFeb", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingMar", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingApr", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingMay", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingJun", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingJul", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingAug", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingSep", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingOct", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingNov", "CurrencyZeroEmpty");
            myUtil.AddField("LocalAgingDec", "CurrencyZeroEmpty");
            

			myUtil.InitControls(this);
		}  
		#endregion

		/// <summary>
		/// Shows or hides only the panel of the current mode. The button text follows the new
		/// visibility, so a hidden panel offers "Show" and a visible one offers "Hide".
		/// </summary>
		private void sbtnToggleOption_Click(object sender, EventArgs e) {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                pnAdvancedCriteria.Visible = !pnAdvancedCriteria.Visible;
                if (pnAdvancedCriteria.Visible) {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                } else {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
            else
            {
                pnBasicCriteria.Visible = !pnBasicCriteria.Visible;
                if (pnBasicCriteria.Visible)
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_HideOptions);
                }
                else
                {
                    sbtnToggleOptions.Text = Localizer.GetString(ARAPStringId.Code_ShowOptions);
                }
            }
		}

		private void gvReport_Layout(object sender, EventArgs e) {
			ToggleGridButtons();
		}

		/// <summary>
		/// The toggle button is enabled only when the master view shows its group panel and the
		/// grid has a data source. It is rechecked on every grid layout change and at Load.
		/// </summary>
		private void ToggleGridButtons() {
			sbtnToggleOptions.Enabled = gvMaster.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
			EnableOthersGroup();
		}

		/// <summary>
		/// Show-sub-company depends on show-group-company: clearing the group box disables the
		/// sub-company box and unchecks it. The local currency picker is visible only while one of
		/// the two user-defined currency options is checked.
		/// </summary>
		private void EnableOthersGroup()
		{
            if (chkedtShowGroupCompany.Checked) {
				chkedtShowSubCompany.Enabled = true;
			} else {
				chkedtShowSubCompany.Enabled = false;
				chkedtShowSubCompany.Checked = false;
			}

            if (chkedtLocalCurrencyByUserDefineOnly.Checked || chkedtMultiCurrencyByUserDefine.Checked)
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
			EnableOthersGroup();
		}

		private void sbtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the options panel. Each key
		/// only clicks its button while that button is enabled, so a shortcut cannot run an action
		/// whose button is disabled.
		/// </summary>
		private void FormCreditorAging_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.F9) {
				if (sbtnInquiry.Enabled) {
					sbtnInquiry.PerformClick();
				}
			} else if (e.KeyCode == Keys.F8) {
				if (sbtnPreview.Enabled) {
					sbtnPreview.PerformClick();
				}
			} else if (e.KeyCode == Keys.F7) {
				if (sbtnPrint.Enabled) {
					sbtnPrint.PerformClick();
				}
			} else if (e.KeyCode == Keys.F6) {
				if (sbtnToggleOptions.Enabled) {
					sbtnToggleOptions.PerformClick();
				}
			}
		}

        /// <summary>
        /// Both panels' sort and detail-sorting combo boxes go through the same SortMaster and
        /// SortDetail methods, which receive the control that changed.
        /// </summary>
        private void cbedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster(cbedtSortBy);
        }

        private void cbedtDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(cbedtDetailSorting);
        }

        private void cbedtSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortMaster(cbedtSortBy2);
        }

        private void cbedtDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortDetail(cbedtDetailSorting2);
        }

        /// <summary>
        /// Refreshes the lookup lists each time the window is activated, so records changed
        /// elsewhere show up. Only the active mode's selectors are refreshed, and the currency ones
        /// only while the multi-currency module is enabled.
        /// </summary>
        private void FormCreditorAging_Activated(object sender, EventArgs e)
        {
            try
            {
                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    ucCreditorSelector1.RefreshLookupEditBuilder();
                    ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                    ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
                    ucAreaSelector1.RefreshLookupEditBuilder();
                    if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                    {
                        ucCurrencySelector1.RefreshLookupEditBuilder();
                        ucLocalCurrency1.RefreshUC();
                    }
                }
                else
                {
                    ucCreditorSelector2.RefreshLookupEditBuilder();
                }
            }
            catch (DataAccessException ex)
            {
                // Shown without an owner window, unlike the error in InitializeUserControls.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void chkedtWithDetails_CheckedChanged(object sender, EventArgs e)
        {
            SetWithPDCheques();
        }

        /// <summary>
        /// The PD cheque options depend on a with-details box in either panel. For example,
        /// chkedtWithDetails cleared and chkedtWithDetails2 checked still enables both. When both
        /// are cleared, both PD cheque boxes are disabled and unchecked.
        /// </summary>
        private void SetWithPDCheques()
        {
            if (chkedtWithDetails.Checked || chkedtWithDetails2.Checked)
            {
                chkedtWithPDCheques.Enabled = true;
                chkedtWithPDCheques2.Enabled = true;
            }
            else
            {
                chkedtWithPDCheques.Enabled = false;
                chkedtWithPDCheques.Checked = false;
                chkedtWithPDCheques2.Enabled = false;
                chkedtWithPDCheques2.Checked = false;
            }
        }

        /// <summary>
        /// Updates the caption, then the master aging columns, then the detail aging columns, and
        /// marks the form modified.
        /// </summary>
        private void cbedtAgingMonths_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAgingMonthsCaption();
            SetAgingMonthsColumn();
            SetDetailAgingMonthColumn();
            this.isModified = true;
        }
        
        private void repositoryItemButtonEdit_ContactInfo_ButtonClick(object sender, ButtonPressedEventArgs e) {
			// The focused row handle is converted to a data source row index, because sorting or
			// grouping makes handles differ from table positions. The editor then opens the
			// ContactInfo column of that table row.
			int rowHandle = gvMaster.GetDataSourceRowIndex(gvMaster.FocusedRowHandle);
			// The dialog is modal to this form, and the using block disposes it when it closes.
			using (CYDETOR.TelroNex.CommonForms.FormRichTextEditor form = new CYDETOR.TelroNex.CommonForms.FormRichTextEditor(myDBSetting, myFormHelper.CreditorAgingByAgentTable, rowHandle, "ContactInfo", "Contact Info", false)) {
				form.ShowDialog(this);
			}
		}

        /// <summary>
        /// The design-report button is shown only while the user holds the TOOLS_RPT_SHOW access
        /// right. This runs at construction and whenever access rights change.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool accessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessible);
        }
        #endregion
    }
}
