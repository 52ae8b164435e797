/*
 * Collects the options for the "Sales Analysis By Document" report and keeps them in sync with the
 * form helper's Criteria object. The constructor links the preview and print buttons to the
 * database setting and loads number formats and the user's access rights. It then sets the date
 * range, fills the group-level combos and copies the stored criteria into the controls. The form
 * has two copies of most controls, an advanced panel and a basic panel, and
 * Criteria.AdvancedOptions decides which one is visible and read. GroupDetail copies the active
 * panel's values back into Criteria, and GetGroupSortCriteria copies them the other way.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;   
    using System.Drawing;
    using CYDETOR.Application;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.FilterUI;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils; //FormControlUtil
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.XtraUtils;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;
    using GridViewUtils = CYDETOR.TelroNex.XtraUtils.GridViewUtils;

    #endregion
    
    public partial class FormSalesAnalysisByDocument : DevExpress.XtraEditors.XtraForm
    {
        #region Local Declaration

        ArrayList myDateRange = new ArrayList();
        #endregion
        #region Constructor
        /// <summary>
        /// The order of steps matters: myDBSetting must be set before the buttons receive it, and
        /// myFormHelper must exist before InitializeUserControls and InitializeSettings read its
        /// Criteria.
        /// </summary>
        public FormSalesAnalysisByDocument(DBSetting dbSetting)
        {
            #region Closing Designer
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            #endregion
            #region Initialization

            myDBSetting = dbSetting;
            
            // Preview and print use the same report type string, so both work with the same
            // report.
            previewButton.ReportType = "Sales Analysis By Document";
            previewButton.SetDBSetting(myDBSetting);

            printButton.ReportType = "Sales Analysis By Document";
            printButton.SetDBSetting(myDBSetting);

            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCurrencyStringFormat = myDecimalSetting.GetCurrencyFormatString(0);
            myQtyFormatString = myDecimalSetting.GetQuantityFormatString(0);
            // The helper owns the Criteria object that the selectors, checkboxes and combos below
            // read from and write to.
            myFormHelper = new SalesAnalysisByDocumentFormHelper(myDBSetting);            
            myScriptObject = ScriptManager.CreateObject(dbSetting, "SalesAnalysisByDocument");
            #endregion
            #region Set Date Range

            // Both panels start on the same range, from the first of the current month to today;
            // if today is the 17th, that is the 1st through the 17th.
            DateTime toDay = DateTime.Today;
            DateTime firstOfMonth = new DateTime(toDay.Year, toDay.Month, 1);
            dateEditFrom.DateTime = firstOfMonth;
            dateEditTo.DateTime = toDay;
            dateEditFrom2.DateTime = firstOfMonth;
            dateEditTo2.DateTime = toDay;            
            #endregion

            // Only disabled here; RefreshDesignReport later sets the button's visibility from the
            // user's access rights.
            barBtnDesignReport.Enabled = false;
            #region Initialize Group Level
            // The combos are cleared before being filled so they hold only the enum strings.
            // GroupDetail and GetGroupSortCriteria cast between SelectedIndex and enum values, so
            // each item's position must match the order Localizer.GetEnumStrings returns.
            cboedtGroupLevel1.Properties.Items.Clear();
            cboedtGroupLevel2.Properties.Items.Clear();
            cboedtGroupLevel12.Properties.Items.Clear();
            cboedtGroupLevel22.Properties.Items.Clear();

            cboedtGroupLevel1.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));
            cboedtGroupLevel12.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy1Option)));

            cboedtGroupLevel2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));
            cboedtGroupLevel22.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(SalesAnalysisByDocumentGroupBy2Option)));

            SetItemGroupFilter(false);
            SetItemGroupFilter2(false);
            #endregion
            #region Load Option Settings
            // InitializeUserControls runs first because it chooses the active panel and binds the
            // selectors. InitializeSettings then sets the combo indices that its group-type logic
            // depends on.
            InitializeUserControls();
            InitializeSettings();            
            #endregion

            #region Initialize Controls
            InitializeFormControl();

            // The include-OS checkbox is shown only when the helper reports that the POS table is
            // installed.
            chkedtIncludeOS.Visible = myFormHelper.Criteria.IsPOSTableInstalled;            

            CustomizeGridLayout customizer = new CustomizeGridLayout(myDBSetting, this.Name, gvSales);

            GridViewUtils.SetEvenOddRowAppearance(this.gvSales);
            // The first grid column gets blue text, after the even/odd row appearance has been
            // applied.
            gvSales.Columns[0].AppearanceCell.ForeColor = Color.Blue;

            #endregion
            #region Refresh ShowDesignReport

            // The method runs once now and is also registered with AccessRight, so it runs again
            // when access rights notify their listeners.
            this.RefreshDesignReport();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            #endregion
            // Links this form's help to the header panel.
            HelpProvider.SetHelpTopic(panelHeader1, "Sales_Analysis_by_Document_Rep.htm");

            // Conventional Activity Logging.
            Activity.Log(myDBSetting, "", 0,
                0, Localizer.GetString(SalesAnalysisByDocumentStringId.OpenedSalesAnalysisByDocumentWindow,
                myUserAuthentication.LoginUserID), "");
        }
        #endregion
        #region Private Function
        #region InitializeUserControl
        /// <summary>
        /// Shows the panel chosen by Criteria.AdvancedOptions and hides the other. The toggle
        /// button's caption names the mode it would switch to. myFromDateEdit and myToDateEdit are
        /// pointed at the visible panel's date edits, and that panel's detail and include-empty
        /// boxes are loaded.
        /// </summary>
        private void InitializeUserControls()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_BasicOptions);
                panelCriteria.Visible = true;
                pnCriteriaBasic.Visible = false;
                myFromDateEdit = this.dateEditFrom;
                myToDateEdit = this.dateEditTo;
                chkedtShowDetail1.Checked = myFormHelper.Criteria.ShowDetail1;
                chkedtIncludeEmpty1.Checked = myFormHelper.Criteria.IncludeEmpty1;
                chkedtShowDetail2.Checked = myFormHelper.Criteria.ShowDetail2;
                chkedtIncludeEmpty2.Checked = myFormHelper.Criteria.IncludeEmpty2;

            }
            else
            {
                barbtnAdvancedFilter.Caption = Localizer.GetString(SalesAnalysisByDocumentStringId.Code_AdvancedOptions);
                panelCriteria.Visible = false;
                pnCriteriaBasic.Visible = true;
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;
                chkedtShowDetail12.Checked = myFormHelper.Criteria.ShowDetail1;
                chkedtIncludeEmpty12.Checked = myFormHelper.Criteria.IncludeEmpty1;
                chkedtShowDetail22.Checked = myFormHelper.Criteria.ShowDetail2;
                chkedtIncludeEmpty22.Checked = myFormHelper.Criteria.IncludeEmpty2;

            }

            // With multi-currency switched off, the currency filter is set to None. This happens
            // before ucCurrencySelector1 is initialized with that filter.
            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                myFormHelper.Criteria.CurrencyCodeFilter.Type = FilterType.None;

            // Selector pairs such as ucDebtorSelector1/ucDebtorSelector2 and
            // ucItemSelector1/ucItemSelector2 receive the same Criteria filter property, so both
            // panels start from the same filter.
            ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorCodeFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AgentFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
            ucLocationSelector2.Initialize(myDBSetting, myFormHelper.Criteria.SalesLocationFilter);
            // The location type is set after Initialize, which restricts this selector to
            // sales-only selection.
            ucLocationSelector2.LocationType = UCLocationType.SalesOnlySelection;

            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
            ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyCodeFilter);
            ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorCodeFilter);
            ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                            
        }
        #endregion
        #region Initialize Setting
        /// <summary>
        /// Loads document-type switches, balance and currency options, grouping and display flags
        /// from Criteria into the controls. The group type is computed from whichever group-level
        /// combo GetGroupSortCriteria has just set.
        /// </summary>
        private void InitializeSettings()
        {
            chkIncludeIV.Checked = myFormHelper.Criteria.IncludeIV;
            chkIncludeCS.Checked = myFormHelper.Criteria.IncludeCS;
            chkIncludeCN.Checked = myFormHelper.Criteria.IncludeCN;
            chkIncludeDN.Checked = myFormHelper.Criteria.IncludeDN;
            chkedtIncludeOS.Checked = myFormHelper.Criteria.IncludeOS;
            ckEdtCalculateBalanceBFForThisFiscalYearOnly.Checked = myFormHelper.Criteria.CalculateBalanceBFForThisFiscalYearOnly;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;
            #region Group & Sorting

            // This must come before the group-type test below, because that test reads the combo
            // SelectedIndex this call assigns.
            GetGroupSortCriteria();

            // The group type is taken from the level-1 combo of the active panel. Any index before
            // the position of the ItemGroup entry is plain grouping, index 6 exactly is grouping
            // by date range, and every other index is grouping by date-time period.
            int groupLevel1Index = myFormHelper.Criteria.AdvancedOptions ? cboedtGroupLevel1.SelectedIndex : cboedtGroupLevel12.SelectedIndex;
            // The ItemGroup position is looked up in cboedtGroupLevel1 even in basic mode, which
            // works because both level-1 combos are filled from the same enum strings. Example:
            // with ItemGroup at position 4, index 2 gives Normal, 6 gives GroupByDateRange, and 4,
            // 5 or 7 give GroupByDateTimePeriod. If the string is missing, IndexOf returns -1 and
            // no index counts as Normal.
            if (groupLevel1Index < cboedtGroupLevel1.Properties.Items.IndexOf(Localizer.GetString(SalesAnalysisByDocumentGroupBy1Option.ItemGroup)))
                myFormHelper.Criteria.GroupType = ReportGroupingType.Normal;
            else if (groupLevel1Index == 6)
                myFormHelper.Criteria.GroupType = ReportGroupingType.GroupByDateRange;
            else
                myFormHelper.Criteria.GroupType = ReportGroupingType.GroupByDateTimePeriod;

            // When the advanced panel's level-2 combo is at index 0, its level-2 detail and
            // include-empty boxes are unchecked and disabled.
            if (cboedtGroupLevel2.SelectedIndex == 0)
            {
                chkedtShowDetail2.Checked = false;
                chkedtShowDetail2.Enabled = false;
                chkedtIncludeEmpty2.Checked = false;
                chkedtIncludeEmpty2.Enabled = false;                
            }
            #endregion
            // Both panels' show-criteria, sales-summary and description boxes get the same values,
            // so switching panels shows consistent settings.
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowCriteria2.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtShowSalesSummary1.Checked = myFormHelper.Criteria.showAsSalesSummary;
            chkedtShowSalesSummary2.Checked = myFormHelper.Criteria.showAsSalesSummary;
            chkedtShowDescription1.Checked = myFormHelper.Criteria.showDescription;
            chkedtShowDescription2.Checked = myFormHelper.Criteria.showDescription;

            

        }
        #endregion
        #region Initialize Form Control

        /// <summary>
        /// Registers each quantity column under "Quantity" and each amount column under "Currency",
        /// then passes the form to InitControls.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil fcu = new FormControlUtil(myDBSetting, false);

            fcu.AddField("BalanceCFQty", "Quantity");
            fcu.AddField("BalanceBFQty", "Quantity");
            fcu.AddField("CurrentBalanceQty", "Quantity");
            fcu.AddField("IVQty", "Quantity");
            fcu.AddField("CSQty", "Quantity");
            fcu.AddField("CNQty", "Quantity");
            fcu.AddField("DNQty", "Quantity");
            fcu.AddField("OSQty", "Quantity");

            fcu.AddField("BalanceCF", "Currency");
            fcu.AddField("BalanceBF", "Currency");
            fcu.AddField("CurrentBalance", "Currency");
            fcu.AddField("IV", "Currency");
            fcu.AddField("CS", "Currency");
            fcu.AddField("CN", "Currency");
            fcu.AddField("DN", "Currency");
            fcu.AddField("OS", "Currency");
            fcu.InitControls(this);
        }
        #endregion
        #region GroupDetail

        /// <summary>
        /// Copies the active panel's grouping and display choices back into Criteria, the reverse
        /// of GetGroupSortCriteria. Without multi-location stock, combo indexes are converted to
        /// enum values with an offset.
        /// </summary>
        private void GroupDetail()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel1.SelectedIndex;
                    myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel2.SelectedIndex;
                }
                else
                {
                    // Level-1 indexes above 3 move up one enum value: index 4 stores value 5, and
                    // indexes 0 to 3 are stored unchanged.
                    if (cboedtGroupLevel1.SelectedIndex > 3)
                        myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel1.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel1.SelectedIndex;


                    // Level 2 uses a threshold of 4 instead: index 5 stores value 6, and index 4
                    // stores 4.
                    if (cboedtGroupLevel2.SelectedIndex > 4)
                        myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel2.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel2.SelectedIndex;

                }
                // Only the advanced panel's checkboxes are read here; the basic panel's copies are
                // ignored in this branch.
                myFormHelper.Criteria.ShowDetail1 = chkedtShowDetail1.Checked;
                myFormHelper.Criteria.IncludeEmpty1 = chkedtIncludeEmpty1.Checked;
                myFormHelper.Criteria.ShowDetail2 = chkedtShowDetail2.Checked;
                myFormHelper.Criteria.IncludeEmpty2 = chkedtIncludeEmpty2.Checked;
                myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
                myFormHelper.Criteria.showAsSalesSummary  = chkedtShowSalesSummary1.Checked;
                myFormHelper.Criteria.showDescription  = chkedtShowDescription1.Checked;
            }
            else
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
                {
                    myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel12.SelectedIndex;
                    myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel22.SelectedIndex;
                }
                else
                {
                    // Same offsets as the advanced branch, applied to the basic panel's combos.
                    if (cboedtGroupLevel12.SelectedIndex > 3)
                        myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel12.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel1 = (SalesAnalysisByDocumentGroupBy1Option)cboedtGroupLevel12.SelectedIndex;

                    if (cboedtGroupLevel22.SelectedIndex > 4)
                        myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel22.SelectedIndex + 1;
                    else
                        myFormHelper.Criteria.GroupLevel2 = (SalesAnalysisByDocumentGroupBy2Option)cboedtGroupLevel22.SelectedIndex;
                }
                myFormHelper.Criteria.ShowDetail1 = chkedtShowDetail12.Checked;
                myFormHelper.Criteria.IncludeEmpty1 = chkedtIncludeEmpty12.Checked;
                myFormHelper.Criteria.ShowDetail2 = chkedtShowDetail22.Checked;
                myFormHelper.Criteria.IncludeEmpty2 = chkedtIncludeEmpty22.Checked;
                myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria2.Checked;
                myFormHelper.Criteria.showAsSalesSummary = chkedtShowSalesSummary2.Checked;
                myFormHelper.Criteria.showDescription = chkedtShowDescription2.Checked;
            }
        }
       
        #endregion
        #region GetGroupSortCriteria

        /// <summary>
        /// Sets the active panel's combos straight from the enum values by casting them to int,
        /// with no offset, and loads that panel's summary and description boxes.
        /// </summary>
        private void GetGroupSortCriteria()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                cboedtGroupLevel1.SelectedIndex = (int)myFormHelper.Criteria.GroupLevel1;
                cboedtGroupLevel2.SelectedIndex = (int)myFormHelper.Criteria.GroupLevel2;
                chkedtShowSalesSummary1.Checked = myFormHelper.Criteria.showAsSalesSummary;
                chkedtShowDescription1.Checked = myFormHelper.Criteria.showDescription;
            }
            else
            {
                cboedtGroupLevel12.SelectedIndex = (int)myFormHelper.Criteria.GroupLevel1;
                cboedtGroupLevel22.SelectedIndex = (int)myFormHelper.Criteria.GroupLevel2;
                chkedtShowSalesSummary2.Checked = myFormHelper.Criteria.showAsSalesSummary;
                chkedtShowDescription2.Checked = myFormHelper.Criteria.showDescription;
            }
        }
        #endregion
        #region CheckTwoCurrency

        /// <summary>
        /// Returns true as soon as any row's CurrencyCode differs from the first row's. Codes X, X,
        /// Y give true at the third row; an empty table or all-equal codes give false. The table
        /// "SalesAnalysis" must exist in the helper's dataset.
        /// </summary>
        private bool CheckTwoCurrency()
        {
            if (myFormHelper.dsSalesAnalysisByDocument.Tables["SalesAnalysis"].Rows.Count > 0)
            {
                string currCode = myFormHelper.dsSalesAnalysisByDocument.Tables["SalesAnalysis"].Rows[0]["CurrencyCode"].ToString();
                foreach (DataRow dr in myFormHelper.dsSalesAnalysisByDocument.Tables["SalesAnalysis"].Rows)
                {
                    if (currCode != dr["CurrencyCode"].ToString())
                        return true; // found
                }
            }
            return false;
        }

        #endregion
        #region ToggleGridButtons

        /// <summary>
        /// The options button is enabled only when the grid's group panel is shown and the grid has
        /// a data source.
        /// </summary>
        private void ToggleGridButtons()
        {
            sbtnToggleOptions.Enabled = gvSales.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        #endregion
        #region RefreshDesignReport

        /// <summary>
        /// Shows the design-report button only for users with the TOOLS_RPT_SHOW right. The system
        /// policy is read again on each call.
        /// </summary>
        private void RefreshDesignReport()
        {
            bool showDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignReport.Visibility = showDesignReport ? XtraBarsUtils.ToBarItemVisibility(true) : XtraBarsUtils.ToBarItemVisibility(false);

            SystemOptionPolicy myPolicy = SystemOptionPolicy.GetOrCreate(myDBSetting);
            myFilterByLocation = myPolicy.GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;

            // When filtering by the user's location is on, both location selectors are fixed to a
            // one-value range, from the user's main location to the same location. They are
            // applied and then disabled so the user cannot widen them.
            if (myFilterByLocation)
            {
                // Each selector is null-checked separately, so one missing selector does not stop
                // the other from being set.
                if (this.ucLocationSelector1 != null)
                {
                    ucLocationSelector1.Filter.Type = FilterType.ByRange;
                    ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                    ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                    ucLocationSelector1.ApplyFilter();
                    ucLocationSelector1.Enabled = false;
                }

                if (this.ucLocationSelector2 != null)
                {
                    ucLocationSelector2.Filter.Type = FilterType.ByRange;
                    ucLocationSelector2.Filter.From = myUserAuthentication.MainLocation;
                    ucLocationSelector2.Filter.To = myUserAuthentication.MainLocation;
                    ucLocationSelector2.ApplyFilter();
                    ucLocationSelector2.Enabled = false;
                }
            }
        }
        #endregion
        #endregion
    }
}
