/*
 * Drives a creditor balance inquiry window that can show either basic or advanced criteria panels,
 * with both reading and writing one shared CreditorBalanceHelper criteria object. The constructor
 * fills the combo boxes, loads saved criteria into the controls, and wires up grid layout, mouse
 * and access-right helpers. The Inquire button copies the basic-panel dates into the advanced date
 * editors, validates them, and writes the controls back into the criteria with SaveCriteria. It
 * then runs the helper query and binds the result to a three-level grid: summary, balance and
 * detail. Print, preview, the design-report menu and double-click drill-down all work on that
 * bound data, and closing the form saves the helper's settings.
 */
using System;
using System.Data; // For DataRow
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid; // For GridView
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using System.Drawing; // For New Point(x,y)
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
	[SingleInstanceThreadForm]
	public partial class FormCreditorBalance : XtraForm
	{
		#region PrivateMembers
		private DBSetting myDBSetting;
		/// <summary>
		/// Holds the criteria, query results and report options; both panels, the options dialog
		/// and the print paths all read and write its Criteria, and it is set to null once the form
		/// has closed.
		/// </summary>
		private CreditorBalanceHelper myHelper;
		/// <summary>
		/// Tracks which mouse button went down in the three grid views, so the double-click
		/// handlers can ignore clicks that are not left-button clicks.
		/// </summary>
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		private UserAuthentication myUserAuthentication;
		#endregion

		public FormCreditorBalance(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// The enum strings are added before InitializeSettings runs, so the SelectedIndex
			// values it restores from the criteria have items to point at.
			this.cbGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
			// The None entry is taken out of both group-by lists, so None cannot be picked there.
			this.cbGroupBy.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.None));
			this.cbGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorGroupByOption2)));
			this.cbGroupBy2.Properties.Items.Remove(Localizer.GetString(CreditorGroupByOption2.None));
			this.cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
			this.cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CreditorSortByOption2)));
			this.cbDetailSorting.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));
            this.cbDetailSorting2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// The helper must exist before InitializeUserControls and InitializeSettings run,
			// because both read myHelper.Criteria.
			myHelper = CreditorBalanceHelper.Create(myDBSetting);
			sbtnPreview.ReportType = "Creditor Balance";
			sbtnPreview.SetDBSetting(myDBSetting);
			sbtnPrint.ReportType = "Creditor Balance";
			sbtnPrint.SetDBSetting(myDBSetting);

			// Both date ranges default to the first day of the current month through today, for
			// example the 1st to the 17th if today is the 17th.
			this.dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			this.dateEditTo2.DateTime = DateTime.Now.Date;
			this.dateEditTo.DateTime = DateTime.Now.Date;

			// Design Report stays disabled until an inquiry succeeds, because sbtnInquiry_Click is
			// the only place that enables it.
			barBtnDesignReport.Enabled = false;

			InitializeUserControls();

            InitializeSettings();
            InitializeFormControl();

			// This runs after InitializeSettings so the sub-company box and the local-currency
			// control match the restored check states.
			EnablingOthersGroup();
			FormatSummaryFooter();

			new CustomizeGridLayout(dbSetting, this.Name, this.gvSummary);
			new CustomizeGridLayout(dbSetting, this.Name, this.gvBalance);
			new CustomizeGridLayout(dbSetting, this.Name, this.gvDetail);

			GridViewUtils.SetEvenOddRowAppearance(gvSummary);
			GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvBalance);
            GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvDetail);

			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvSummary);
			myMouseDownHelper.Init(gvBalance);
			myMouseDownHelper.Init(gvDetail);

			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvSummary);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvBalance);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);

            RefreshDesignReport();
            // The same refresh is registered as an access-right listener, so the Design Report
            // item is shown or hidden again when the user's rights change while the form is open.
            myUserAuthentication.AccessRight.AddListener(
                new AccessRightListenerDelegate(RefreshDesignReport), this);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Creditor_Balance_Report.htm");
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,
                "", 0, 0, Localizer.GetString(ARAPStringId.OpenedCreditorBalanceWindow, myUserAuthentication.LoginUserID), "");
		}

		private void InitializeUserControls()
		{
            // Only one criteria panel is visible at a time, and the saved AdvancedOptions flag
            // decides which one opens first and which caption the switch menu item offers.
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

			// Both creditor selectors are bound to the same CreditorFilter object, so a creditor
			// choice made in either panel is the same filter.
			ucCreditorSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorFilter, true, false);
			ucCreditorSelector2.Initialize(myDBSetting, myHelper.Criteria.CreditorFilter, true, false);
			
			ucPurchaseAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.PurchaseAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
			ucCreditorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorTypeFilter);
			ucLocalCurrency1.Initialize(myDBSetting, false);
		}

        private void InitializeSettings()
        {
            chkedtZeroBalance.Checked = myHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
            chkedtUseDocDate2.Checked = myHelper.Criteria.UseDocDate2;

            // The three currency check edits share RadioGroupIndex 0 in the designer, so exactly
            // one is set here; any value other than the first two means the user-defined local
            // currency option.
            if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.CreditorCurrency)
            {
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myHelper.Criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyFromUpperModule)
            {
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                chkedtCreditorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefine.Checked = true;
                chkedtLocalCurrencyByDoc.Checked = false;
            }

            // When multi-currency is off, the saved choice is overridden: creditor currency is
            // forced and the currency filter type is set to BlankOrBlank.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                chkedtCreditorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;

                myHelper.Criteria.CurrencyFilter.Type = FilterType.BlankOrBlank;
            }

            // Sort, detail sorting, group-by and show-criteria values are restored only into the
            // panel that is currently active; barbtnSwitchOptions_ItemClick copies them across
            // when the user switches panels.
            if (myHelper.Criteria.AdvancedOptions)
            {
                cbSortBy.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria.Checked = myHelper.Criteria.ShowCriteria;
            }
            else
            {
                cbSortBy2.SelectedIndex = (int)myHelper.Criteria.SortBy;
                cbDetailSorting2.SelectedIndex = (int)myHelper.Criteria.DetailSorting;
                cbGroupBy2.SelectedIndex = (int)myHelper.Criteria.GroupBy;
                chkedtShowCriteria2.Checked = myHelper.Criteria.ShowCriteria;
            }
        }

		private void InitializeFormControl()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

			// Each field name listed here is given a format category (Currency, CurrencyRate or
			// Date); InitControls then applies these formats to the form's controls.
			formControlUtil.AddField("BalanceBF", "Currency");
			formControlUtil.AddField("CurrentBalance", "Currency");
			formControlUtil.AddField("BalanceCF", "Currency");
			formControlUtil.AddField("Amount", "Currency");
            formControlUtil.AddField("LocalBalanceBF", "Currency");
            formControlUtil.AddField("LocalCurrentBalance", "Currency");
            formControlUtil.AddField("LocalBalanceCF", "Currency");
            formControlUtil.AddField("LocalAmount", "Currency");
            formControlUtil.AddField("LocalCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("GainLossAmount", "Currency");
            formControlUtil.AddField("LocalAmountBeforeGL", "Currency");
            formControlUtil.AddField("TotalCurrentBalanceGainLoss", "Currency");
            formControlUtil.AddField("TotalBFGainLoss", "Currency");
			formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DocDate2", "Date");
			formControlUtil.AddField("DueDate", "Date");

			formControlUtil.InitControls(this);
		}
		
		private void sbtnToggleOption_Click(object sender, EventArgs e)
		{
            // Show/hide applies only to whichever criteria panel is active; the button text is
            // then set to the action that a second press would perform.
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

		private void gvReport_Layout(object sender, EventArgs e)
		{
			ToggleGridButtons();
		}

		private void ToggleGridButtons()
		{
			// The toggle button is enabled here only when the summary view shows its group panel
			// and data is bound; sbtnInquiry_Click also enables it unconditionally after a
			// completed inquiry.
			sbtnToggleOptions.Enabled = gvSummary.OptionsView.ShowGroupPanel && (gctrReport.DataSource != null);
		}

		private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
		{
			EnablingOthersGroup();
		}

		private void EnablingOthersGroup()
		{
			// Sub-company can only be chosen together with group company; unchecking group company
			// both disables and clears it, so SaveCriteria never saves ShowSubCompany true without
			// ShowGroupCompany.
			if (chkedtShowGroupCompany.Checked == true)
			{
				chkedtShowSubCompany.Enabled = true;
			}
			else
			{
				chkedtShowSubCompany.Enabled = false;
				chkedtShowSubCompany.Checked = false;
			}

			// The local-currency control is visible only for the user-defined local-currency
			// option.
			if (chkedtLocalCurrencyByUserDefine.Checked == true)
            {
                ucLocalCurrency1.Visible = true;
            }
            else 
            {
                ucLocalCurrency1.Visible = false;
            }
		}

		/// <summary>
		/// This handler is wired only to the user-defined option; because the three check edits
		/// form one radio group, that option's CheckedChanged also fires whenever the user moves to
		/// or from another option.
		/// </summary>
		private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
		{
			EnablingOthersGroup();
		}

		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
            // In basic mode the dates are copied into the advanced editors first, so the
            // validation and SaveCriteria below can read one pair of editors in either mode.
            if (!myHelper.Criteria.AdvancedOptions)
            {
                dateEditFrom.EditValue = dateEditFrom2.EditValue;
                dateEditTo.EditValue = dateEditTo2.EditValue;
            }

			// Each validation failure puts focus on the editor in the panel the user can see, then
			// stops before anything is saved or queried.
			if (dateEditFrom.EditValue == null || dateEditFrom.EditValue == DBNull.Value)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
				return;
			}

			if (dateEditTo.EditValue == null || dateEditTo.EditValue == DBNull.Value)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));

                if (myHelper.Criteria.AdvancedOptions)
                    dateEditTo.Focus();
                else
                    dateEditTo2.Focus();
				return;
			}

			// Example: From 2024-03-10 with To 2024-03-01 is rejected; equal dates pass.
			if (dateEditFrom.DateTime > dateEditTo.DateTime)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));

                if (myHelper.Criteria.AdvancedOptions)
                    dateEditFrom.Focus();
                else
                    dateEditFrom2.Focus();
				return;
			}

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
            // The finally block logs the inquiry and restores the cursor on every path, including
            // the early return after a DataAccessException.
            try
			{
				SaveCriteria();
                
                // With the second document date option on, each original-date column is placed
                // directly after its DocDate column; with it off, both columns are hidden.
                if (myHelper.Criteria.UseDocDate2)
                {
                    colOrgDocDate.VisibleIndex = colDocDate.VisibleIndex + 1;
                    colOrgDocDate2.VisibleIndex = colDocDate2.VisibleIndex + 1;
                }
                else
                {
                    colOrgDocDate.Visible = false;
                    colOrgDocDate2.Visible = false;
                }

				// Only DataAccessException is caught, and it leaves the previous grid contents
				// bound; any other exception leaves this method after the finally block runs.
				try
				{
					myHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime, ucLocalCurrency1.dtblCurrency);
				}
				catch (DataAccessException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
					return;
				}

				gctrReport.DataSource = myHelper.dtblCreditorBalance;
				// The level tree is rebuilt on every inquiry. XtraGrid matches node names to
				// relation names in the data source, so these two names must match the relations
				// the helper builds between its tables.
				gctrReport.LevelTree.Nodes.Clear();
                gctrReport.LevelTree.Nodes.Add("SummaryBalanceRelation", gvBalance);
                gctrReport.LevelTree.Nodes["SummaryBalanceRelation"].Nodes.Add("BalanceDetailRelation", gvDetail);

				// Sorting is applied after binding because SortByOption and SortByDetailOption
				// look up columns by field name in gvSummary and gvDetail.
				if (myHelper.Criteria.AdvancedOptions)
				{
					SortMaster(cbSortBy);
					SortDetail(cbDetailSorting);
				}
				else
				{
					SortMaster(cbSortBy2);
					SortDetail(cbDetailSorting2);
				}

                // A VisibleIndex of -1 hides a column. Each amount is shown in either its
                // creditor-currency column or its local-currency column, never both, and the
                // chosen column keeps the same slot: 5 to 8 in the summary view, 9 and 10 in the
                // balance view, 5 in the detail view.
                if (!chkedtCreditorCurrency.Checked) //local currency
                {
                    colCurrencyCode.VisibleIndex = -1;
                    colLocalCurrencyCode.VisibleIndex = 5;
                    colBalanceBF.VisibleIndex = -1;
                    colLocalBalanceBF.VisibleIndex = 6;
                    colCurrentBalance.VisibleIndex = -1;
                    colLocalCurrentBalance.VisibleIndex = 7;
                    colBalanceCF.VisibleIndex = -1;
                    colLocalBalanceCF.VisibleIndex = 8;
                    colAmount1.VisibleIndex = -1;
                    colLocalAmount1.VisibleIndex = 9;
                    colBalanceCF1.VisibleIndex = -1;
                    colLocalBalanceCF1.VisibleIndex = 10;
                    colAmount2.VisibleIndex = -1;
                    colLocalAmount2.VisibleIndex = 5;
                }
                else //creditor currency
                {
                    colCurrencyCode.VisibleIndex = 5;
                    colLocalCurrencyCode.VisibleIndex = -1;
                    colBalanceBF.VisibleIndex = 6;
                    colLocalBalanceBF.VisibleIndex = -1;
                    colCurrentBalance.VisibleIndex = 7;
                    colLocalCurrentBalance.VisibleIndex = -1;
                    colBalanceCF.VisibleIndex = 8;
                    colLocalBalanceCF.VisibleIndex = -1;
                    colAmount1.VisibleIndex = 9;
                    colLocalAmount1.VisibleIndex = -1;
                    colBalanceCF1.VisibleIndex = 10;
                    colLocalBalanceCF1.VisibleIndex = -1;
                    colAmount2.VisibleIndex = 5;
                    colLocalAmount2.VisibleIndex = -1;
                }

                // When multi-currency is on, the summary footer totals are shown only for the
                // local-currency layout; when it is off, the footer keeps the designer setting.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    gvSummary.OptionsView.ShowFooter = !chkedtCreditorCurrency.Checked;
                }

				barBtnDesignReport.Enabled = true;
				memoEditCriteria.Lines = myHelper.Criteria.ReadableTextArray;
			}
            finally
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,
                    "", 0, 0, Localizer.GetString(ARAPStringId.InquiredCreditorBalance, myUserAuthentication.LoginUserID), myHelper.Criteria.ReadableText);

                Cursor.Current = cursor;
            }

			// This is reached only when the inquiry completed without a caught
			// DataAccessException, because that path returns earlier.
			sbtnToggleOptions.Enabled = true;
		} // End sbtnInquiry_Click(...)

		/// <summary>
		/// Copies every control value into myHelper.Criteria; callers must run it before Inquire or
		/// before switching panels, or the helper works on stale criteria.
		/// </summary>
		private void SaveCriteria()
		{
			// For Save Report Setting only
			SaveReportCriteria();

			myHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
			myHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
			myHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myHelper.Criteria.UseDocDate2 = chkedtUseDocDate2.Checked;

            // The check edits are read in priority order, and the final else maps to
            // LocalCurrencyByUser. This mirrors the mapping in InitializeSettings, so a save
            // followed by a reload restores the same radio choice.
            if (chkedtCreditorCurrency.Checked == true)
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.CreditorCurrency;
            }
            else if (chkedtLocalCurrencyByDoc.Checked == true)
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyFromUpperModule;
            }
            else
            {
                myHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUser;
            }

            myHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            
			// Only the date part is stored, so any time of day in the editors is dropped from the
			// saved range.
			myHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
			myHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
		}

		/// <summary>
		/// Reads sort, grouping and show-criteria from the active panel's controls only; print,
		/// preview and design call this alone, without the full SaveCriteria.
		/// </summary>
		private void SaveReportCriteria()
		{
			if (myHelper.Criteria.AdvancedOptions)
			{
				myHelper.Criteria.SortBy = (CreditorSortByOption2)cbSortBy.SelectedIndex;
				myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting.SelectedIndex;
				myHelper.Criteria.GroupBy = (CreditorGroupByOption2)cbGroupBy.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			}
			else
			{
                myHelper.Criteria.SortBy = (CreditorSortByOption2)cbSortBy2.SelectedIndex;
				myHelper.Criteria.DetailSorting = (ListingSortByOption)cbDetailSorting2.SelectedIndex;
				myHelper.Criteria.GroupBy = (CreditorGroupByOption2)cbGroupBy2.SelectedIndex;
                myHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
			}

		} // End SaveReportCriteria()
        /// <summary>
        /// The option's integer value is used as an index into fieldNames, so the enum order must
        /// match this array. For example, value 1 sorts CompanyName ascending and clears the sort
        /// on the other four; a value outside 0 to 4 clears all five.
        /// </summary>
        private void SortByOption(CreditorSortByOption2 sortByOption)
        {
            string[] fieldNames = new string[] { "CreditorCode", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };

            for (int i = 0; i < fieldNames.Length; i++)
            {
                string fieldName = fieldNames[i];
                gvSummary.Columns[fieldName].SortOrder = (i == (int)sortByOption) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
            }
        }

        private void SortMaster(ComboBoxEdit cbSort)
        {
            CreditorSortByOption2 sortByOption = (CreditorSortByOption2)cbSort.SelectedIndex;
            SortByOption(sortByOption);
        }

        /// <summary>
        /// Same index scheme for the detail view: 0 sorts by DocNo and 1 by DocDate, each
        /// ascending, and the other column's sort is cleared.
        /// </summary>
        private void SortByDetailOption(ListingSortByOption sortByDetailOption)
		{
			string[] fieldNames = new string[] { "DocNo", "DocDate" };

			for (int i = 0; i < fieldNames.Length; i++)
			{
				string fieldName = fieldNames[i];
				gvDetail.Columns[fieldName].SortOrder = (i == (int) sortByDetailOption) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
			}
		}

        private void SortDetail(ComboBoxEdit cbDetailSort)
        {
            ListingSortByOption detailSortByOption = (ListingSortByOption)cbDetailSort.SelectedIndex;
            SortByDetailOption(detailSortByOption);
        }

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// If nothing has been queried yet, printing first runs the inquiry; if that fails
			// validation or the query, DataSource stays null and printing stops.
			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
				if (gctrReport.DataSource == null)
					return;
			}

			// The access right is checked after the automatic inquiry, so a user without print
			// rights can still cause a query to run.
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_BALANCE_PRINT", this))
				return;

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Only the report criteria are refreshed here, so sort and grouping changes made
				// since the last inquiry reach the printed report without querying again.
				SaveReportCriteria();
				myHelper.PrintReport(e);
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				SaveReportCriteria();
				myHelper.DesignReport();
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Shows the shared report-option dialog on the helper's ReportOption and then always
			// saves the options, whatever the dialog returned.
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myHelper.ReportOption);
			myHelper.SaveReportOption();
		}

		private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// Follows the same order as printing: inquire if nothing is bound, check the preview
			// right, refresh the report criteria, then preview.
			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
				if (gctrReport.DataSource == null)
					return;
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_BALANCE_PREVIEW", this))
				return;

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				SaveReportCriteria();

				myHelper.PreviewReport(e);
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		private void FormCreditorBalance_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is set in the designer, so the form sees F6 to F9 before the focused
			// control does. Each key acts only if its button is enabled; otherwise the key is
			// ignored.
			if (e.KeyCode == Keys.F9)
			{
				if (sbtnInquiry.Enabled)
				{
					sbtnInquiry.PerformClick();
					return;
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (sbtnPreview.Enabled)
				{
					sbtnPreview.PerformClick();
					return;
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (sbtnPrint.Enabled)
				{
					sbtnPrint.PerformClick();
					return;
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (sbtnToggleOptions.Enabled)
				{
					sbtnToggleOptions.PerformClick();
					return;
				}
			}
		}

		/// <summary>
		/// Module-controller callback; BeginInvoke queues SetModuleFeature on the form's UI thread
		/// instead of changing controls inside the callback.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		private void SetModuleFeature()
		{
			// Without multi-currency, the currency choices and currency filter are hidden and the
			// advanced panel is made 24 logical pixels shorter (230 instead of 254), scaled for
			// the current DPI.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(230));
			}
			else
			{
				pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                pnAdvancedCriteria.Size = new Size(CalcNewX(736), CalcNewY(254));
			}
		}

		private void FormCreditorBalance_Load(object sender, EventArgs e)
		{
			// The module features are applied once at load, then again through the listener each
			// time the module settings change.
			SetModuleFeature();
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
		}

		/// <summary>
		/// Both sort combos share this handler, and the active panel's combo is used whichever one
		/// raised the event, so changes in the hidden panel's combo are ignored.
		/// </summary>
		private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (myHelper.Criteria.AdvancedOptions)
                SortMaster(cbSortBy);
            else
                SortMaster(cbSortBy2);
		}

		private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (myHelper.Criteria.AdvancedOptions)
                SortDetail(cbDetailSorting);
            else
                SortDetail(cbDetailSorting2);
		}

		private void FormCreditorBalance_Activated(object sender, EventArgs e)
		{
			// The lookup lists are refreshed each time the form is activated, and only for the
			// selectors in the active panel; the currency selectors are refreshed only when
			// multi-currency is enabled.
			if (myHelper.Criteria.AdvancedOptions)
			{
                ucCreditorSelector1.RefreshLookupEditBuilder();
                ucAreaSelector1.RefreshLookupEditBuilder();
                ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                ucPurchaseAgentSelector1.RefreshLookupEditBuilder();

				if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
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

		/// <summary>
		/// Format the balance footers with the currency decimal setting
		/// </summary>
		private void FormatSummaryFooter()
		{
			// The decimal count comes from the database setting; for example, CurrencyDecimal 2
			// produces the format "{0:n2}", so a total of 1234.5 shows as 1,234.50.
			string currencyDecimal = "{0:n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";

			this.colBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colBalanceBF.SummaryItem.DisplayFormat = currencyDecimal;
			this.colCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colCurrentBalance.SummaryItem.DisplayFormat = currencyDecimal;
			this.colBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colBalanceCF.SummaryItem.DisplayFormat = currencyDecimal;
            this.colLocalBalanceBF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalBalanceBF.SummaryItem.DisplayFormat = currencyDecimal;
            this.colLocalCurrentBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalCurrentBalance.SummaryItem.DisplayFormat = currencyDecimal;
            this.colLocalBalanceCF.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalBalanceCF.SummaryItem.DisplayFormat = currencyDecimal;
		}

        private void GoToDocument()
        {
            // Drills into the row focused in whichever grid level has focus. A summary row may
            // have no DocType or SourceDocKey column, which is why the popup menu offers this item
            // only on the lower levels.
            ColumnView gv = (ColumnView)gctrReport.FocusedView;
            DataRow row = gv.GetDataRow(gv.FocusedRowHandle);

            if (row != null)
            {
                // The row's DocType is mapped to the document type code passed to
                // DocumentDispatcher; any code not listed shows a drill-down-unavailable message
                // and opens nothing.
                string docType = row["DocType"].ToString();
                if (docType == "IN")
                    docType = "PB";
                else if (docType == "PV" || docType == "RCHQ")
                    docType = "PP";
                else if (docType == "CN")
                    docType = "PC";
                else if (docType == "DN")
                    docType = "PD";
                else if (docType == "CON")
                    docType = "CT";
                else if (docType == "RF" || docType == "RFRQ")
                    docType = "PF";
                else
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }

                // The document is opened by SourceDocKey, not by the DocKey column shown in the
                // grid.
                long docKey = CYDETOR.Data.Convert.ToInt64(row["SourceDocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        private void gvBalance_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicks are ignored unless MouseDownHelper recorded a left-button press, and
            // they act only on a data row and only with the drill-down right.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);

            if (gridHitInfo.InRow && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gvBalance_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The view-source menu item is enabled only while the view that raised the event has
            // at least one row.
            bool hasRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = hasRow;
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);

            if (gridHitInfo.InRow && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = hasRow;
        }

        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            // Only the report popup menu is handled here; any other menu is left to show as
            // normal.
            if (e.Menu != this.popupMenuReport)
                return;

            // If user has no permission, return immediate.
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            // GetGridHitInfo fills gridView with the view under the pointer, so the summary level
            // can be told apart from the balance and detail levels.
            GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref gridView);

            if (gridHitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // Over a data row of a lower level the view-source item is shown. Elsewhere in the
            // grid the menu still opens, but with the item hidden. Over the column header panel or
            // the group panel the menu is cancelled.
            if (gridHitInfo.InRow && gridView != gvSummary)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!gridHitInfo.InColumnPanel && !gridHitInfo.InGroupPanel)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Before switching, the visible panel's dates are copied into the other panel's
            // editors so SaveCriteria reads the dates the user actually sees. The basic panel
            // being visible means the advanced editors receive the basic values.
            if (!pnAdvancedCriteria.Visible)
            {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }

            // SaveCriteria runs while AdvancedOptions still names the old panel, so it reads the
            // combos the user was using before the flag is flipped below.
            SaveCriteria();
            this.SuspendLayout();

            if (myHelper.Criteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;

                myHelper.Criteria.AdvancedOptions = false;
                // The basic panel has only a creditor selector, so only that filter is pushed into
                // it; the advanced panel's other filters stay in the criteria unchanged.
                ucCreditorSelector2.ApplyFilter(myHelper.Criteria.CreditorFilter);

                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;

                cbGroupBy2.SelectedIndex = cbGroupBy.SelectedIndex;
                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
                cbDetailSorting2.SelectedIndex = cbDetailSorting.SelectedIndex;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;

                myHelper.Criteria.AdvancedOptions = true;

                // SetModuleFeature is called again because the advanced panel's size and currency
                // controls depend on the multi-currency setting.
                SetModuleFeature();
                ucCreditorSelector1.ApplyFilter(myHelper.Criteria.CreditorFilter);
                ucPurchaseAgentSelector1.ApplyFilter(myHelper.Criteria.PurchaseAgentFilter);
                ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
                ucCreditorTypeSelector1.ApplyFilter(myHelper.Criteria.CreditorTypeFilter);

                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;

                cbGroupBy.SelectedIndex = cbGroupBy2.SelectedIndex;
                cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;
                cbDetailSorting.SelectedIndex = cbDetailSorting2.SelectedIndex;
            }

            this.ResumeLayout();
        }

        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            // Saving first lets the dialog start from the current basic-panel values. The four
            // filters are copied because the dialog works on the shared helper, so a cancel can
            // put the old filter objects back.
            SaveCriteria();
            Filter areaFilter = myHelper.Criteria.AreaFilter.Copy();
            Filter currencyFilter = myHelper.Criteria.CurrencyFilter.Copy();
            Filter creditorTypeFilter = myHelper.Criteria.CreditorTypeFilter.Copy();
            Filter purchaseAgentFilter = myHelper.Criteria.PurchaseAgentFilter.Copy();

            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myHelper, ucLocalCurrency1))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's choices go into the hidden advanced-panel controls,
                    // because SaveCriteria reads those controls even in basic mode.
                    chkedtShowGroupCompany.Checked = frm.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = frm.ShowSubCompany;

                    if (frm.ShowMultiCurrencyMethod == MultiCurrencyMethod.CreditorCurrency)
                    {
                        chkedtCreditorCurrency.Checked = true;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }
                    else if (frm.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyFromUpperModule)
                    {
                        chkedtCreditorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = false;
                        chkedtLocalCurrencyByDoc.Checked = true;
                    }
                    else
                    {
                        chkedtCreditorCurrency.Checked = false;
                        chkedtLocalCurrencyByUserDefine.Checked = true;
                        chkedtLocalCurrencyByDoc.Checked = false;
                    }

                    chkedtZeroBalance.Checked = frm.IncludeZeroBalance;
                    chkedtUseDocDate2.Checked = frm.UseDocDate2;

                    // The local-currency rates chosen in the dialog replace the data in this
                    // form's own local-currency control.
                    ucLocalCurrency1.ResetDataSource(frm.DialogUC);
                }
                else
                {
                    myHelper.Criteria.AreaFilter = areaFilter;
                    myHelper.Criteria.CurrencyFilter = currencyFilter;
                    myHelper.Criteria.CreditorTypeFilter = creditorTypeFilter;
                    myHelper.Criteria.PurchaseAgentFilter = purchaseAgentFilter;
                }
            }
        }

        private void RefreshDesignReport()
        {
            // The Design Report item is hidden entirely, not just disabled, when the user lacks
            // the report-tools right.
            bool enable = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(enable);
        }

        private void FormCreditorBalance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saving settings on close is best effort: any exception is swallowed so closing is
            // never blocked, and the helper is then released.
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

        private int CalcNewX(int x)
        {
            // Scales a size given for 96 DPI to this form's AutoScaleDimensions; for example, a
            // width of 120 and x of 736 give 120 * 736 / 96 = 920.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width * x) / 96f));
        }

        private int CalcNewY(int y)
        {
            // Same scaling vertically; for example, a height of 120 and y of 254 give 317.5, which
            // Math.Round rounds to the even value 318.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height * y) / 96f));
        }


        private void gvBalance_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);            
        }

        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void ChangeGridDocDate2FontStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;

            // A DocDate2 cell is made bold when its date differs from the same row's DocDate; for
            // example, DocDate 2024-03-01 and DocDate2 2024-02-15 give bold. Nothing changes if
            // either value is null or DBNull.
            if (e.Column.FieldName == "DocDate2")
            {
                object docDate = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate"]);
                object docDate2 = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate2"]);

                if (docDate != null && docDate2 != null && docDate != DBNull.Value && docDate2 != DBNull.Value)
                {
                    if (((DateTime)docDate).CompareTo((DateTime)docDate2) != 0)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }
    } // End class FormCreditorBalance
} // End namespace CYDETOR.TelroNex.ARAP.CreditorBalance
