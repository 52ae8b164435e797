/*
 * Shows a modal dialog of advanced options for a sales analysis by document. The constructor
 * copies the helper's criteria into the check boxes and hands each filter selector its matching
 * criteria filter. It then shows, hides and resizes panels to match the multi-currency and
 * multi-location module flags. Last, it enables or disables the customer-side and item-side filter
 * groups from the two grouping indexes. The read-only properties read the check boxes live, so a
 * caller that reads them after the dialog closes gets whatever the user left ticked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
	[SingleInstanceThreadForm]
	public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
	{
    /// <summary>
    /// Kept so InitializeSettings can look up the module controller; it must be assigned before
    /// InitializeSettings runs.
    /// </summary>
    DBSetting myDBSetting;

    public bool IncludeIV
    {
      get
      {
        return this.chkIncludeIV.Checked;
      }
    }

    public bool IncludeCS
    {
      get
      {
        return this.chkIncludeCS.Checked;
      }
    }

    public bool IncludeCN
    {
      get
      {
        return this.chkIncludeCN.Checked;
      }
    }

    public bool IncludeDN
    {
      get
      {
        return this.chkIncludeDN.Checked;
      }
    }

    /// <summary>
    /// When the POS table is not installed, this box is hidden and never loaded from the criteria,
    /// so the value comes from the designer's default.
    /// </summary>
    public bool IncludeOS
    {
      get
      {
        return this.chkedtIncludeOS.Checked;
      }
    }

    public bool CalculateBalanceBFForThisFiscalYearOnly
    {
      get
      {
        return this.ckEdtCalculateBalanceBFForThisFiscalYearOnly.Checked;
      }
    }

    public bool ShowLocalCurrency
    {
      get
      {
        return this.chkedtShowLocalCurrency.Checked;
      }
    }
     

		/// <summary>
		/// groupLevel1Index runs 0 to 8 and groupLevel2Index runs 1 to 9 for the same groupings,
		/// one higher. Level 2 values of 0 or above 9 fall to the default branch of the second
		/// switch.
		/// </summary>
		public FormAdvOptions(DBSetting dbSetting, SalesAnalysisByDocumentFormHelper myFormHelper
      , int groupLevel1Index, int groupLevel2Index, bool filterByLocation)
		{
			InitializeComponent();

      this.AfterInitializeComponent();

      // Must come before InitializeSettings, which reads myDBSetting through
      // ModuleControl.GetOrCreate.
      this.myDBSetting = dbSetting;

      // Each selector gets the database setting and the criteria filter object it edits: the
      // customer-side ones first, then the item-side ones.
      this.ucSalesAgentSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.AgentFilter);
      this.ucAreaSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.AreaFilter);
      this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);

      this.ucLocationSelector2.Initialize(this.myDBSetting, myFormHelper.Criteria.SalesLocationFilter);
      this.ucLocationSelector2.LocationType = UCLocationType.ItemLocation;
      this.ucItemGroupSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
      this.ucItemTypeSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
      this.ucLocationSelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.ItemLocationFilter);

      this.ucCurrencySelector1.Initialize(this.myDBSetting, myFormHelper.Criteria.CurrencyCodeFilter);
      // Runs after the currency selector was initialized. When multi-currency is off, it changes
      // that selector's filter type afterwards.
      this.InitializeSettings(myFormHelper);

      this.chkedtIncludeOS.Visible = myFormHelper.Criteria.IsPOSTableInstalled;

      // Applied once now for the current module state, then registered as a listener so the same
      // layout logic runs again when the controller reports a change.
      SetModuleFeature(ModuleControl.GetOrCreate(dbSetting).ModuleController);
      ModuleControl.GetOrCreate(dbSetting).ModuleController.AddListener(
        new ModuleControllerListenerDelegate(SetModuleFeature), this);
      
      // Level 1 values 0 to 4 enable the customer-side filters, and 5 to 8 enable the item-side
      // ones. The other side is disabled only when level 2 does not ask for it. Values outside 0
      // to 8 change nothing here.
      switch (groupLevel1Index)
      {
        case 0: //Date
        case 1: //invoice no
        case 2: //Item
        case 3: //fiscal period
        case 4: //Cust Code
          SetDebtorGroupFilter(true);
          if (groupLevel2Index < 6)
            SetItemGroupFilter(false);
          break;

        case 5: //sales agent
        case 6: //area
        case 7: //customer type
        case 8: //Debtor Group
          SetItemGroupFilter(true);
          if (groupLevel2Index == 0 || groupLevel2Index >= 6)
            SetDebtorGroupFilter(false);
          break;
      }
      // This switch runs last, so its settings win. Example: level1=2 and level2=7. The first
      // switch enables the customer side and leaves the item side alone because 7 is not below 6.
      // Case 7 here then enables the item side and keeps the customer side because 2 is below 5,
      // so both groups end up enabled.
      switch (groupLevel2Index)
      {
        case 1: //Date
        case 2: //invoice no
        case 3: //Item
        case 4: //fiscal period
        case 5: //Cust Code
          SetDebtorGroupFilter(true);
          if (groupLevel1Index < 5)
            SetItemGroupFilter(false);
          break;
        
        case 6: //sales agent
        case 7: //area
        case 8: //customer type
        case 9: //Debtor Group
          SetItemGroupFilter(true);
          if (groupLevel1Index >= 5)
            SetDebtorGroupFilter(false);
          break;

        // Reached for level 2 value 0 (and any value above 9). Only one group stays enabled,
        // chosen by whether level 1 is 5 or more.
        default:
          if (groupLevel1Index >= 5)
          {
            SetDebtorGroupFilter(false);
            SetItemGroupFilter(true);
          }
          else
          {
            SetDebtorGroupFilter(true);
            SetItemGroupFilter(false);
          }
          break;
      }

      // Comes after both switches so it overrides whatever they enabled, for both location
      // selectors.
      if (filterByLocation)
      {
        this.ucLocationSelector1.Enabled = false;
        this.ucLocationSelector2.Enabled = false;
      }
    }

    /// <summary>
    /// Also covers the sales location selector, which is part of this group rather than the item
    /// group.
    /// </summary>
    private void SetDebtorGroupFilter(bool enabled)
    {
      this.ucSalesAgentSelector1.Enabled = enabled;
      this.ucAreaSelector1.Enabled = enabled;
      this.ucDebtorTypeSelector1.Enabled = enabled;
      this.ucLocationSelector2.Enabled = enabled;
    }

    /// <summary>
    /// Also covers the item location selector.
    /// </summary>
    private void SetItemGroupFilter(bool enabled)
    {
      this.ucItemGroupSelector1.Enabled = enabled;
      this.ucLocationSelector1.Enabled = enabled;
      this.ucItemTypeSelector1.Enabled = enabled;
    }

    private void InitializeSettings(SalesAnalysisByDocumentFormHelper myFormHelper)
    {      
      chkIncludeIV.Checked = myFormHelper.Criteria.IncludeIV;
      chkIncludeCS.Checked = myFormHelper.Criteria.IncludeCS;
      chkIncludeCN.Checked = myFormHelper.Criteria.IncludeCN;
      chkIncludeDN.Checked = myFormHelper.Criteria.IncludeDN;

      // The OS box is loaded only when the POS table exists; otherwise it keeps its designer state
      // and stays hidden.
      if (myFormHelper.Criteria.IsPOSTableInstalled)
        chkedtIncludeOS.Checked = myFormHelper.Criteria.IncludeOS;

      ckEdtCalculateBalanceBFForThisFiscalYearOnly.Checked = myFormHelper.Criteria.CalculateBalanceBFForThisFiscalYearOnly;
      
      chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;
      // Sets the same visibility that SetModuleFeature sets later for most module combinations.
      if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
        this.chkedtShowLocalCurrency.Visible = true;
      else
        this.chkedtShowLocalCurrency.Visible = false;

      // Writes back into the caller's criteria: without multi-currency, the currency filter is
      // forced to the company currency, whatever was stored before.
      if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
        myFormHelper.Criteria.CurrencyCodeFilter.Type = FilterType.CompanyCurrency;
    }

    /// <summary>
    /// The four branches cover every combination of the two module flags. Sizes and positions are
    /// written in 96-DPI units and scaled by AutoScaleDimensions/96. Example: at a width of 120,
    /// 120/96*474 = 592.5, which Math.Round takes to 592 (midpoint to even).
    /// </summary>
    private void SetModuleFeature(ModuleController controller)
    {
      int width = 0;
      int height = 0;

      // Multi-location only: the currency rows are hidden, the sales location row is shown, and
      // the filter box shrinks to 188 units high.
      if (!controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)//only multi location
      {
        this.panCurrency.Visible = false;
        this.panCurrencyCode.Visible = false;

        this.lblSalesLocation.Visible = true;
        this.ucLocationSelector2.Visible = true;

        this.lblCurrency.Visible = false;
        this.ucCurrencySelector1.Visible = false;

        this.chkedtShowLocalCurrency.Visible = false;

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 474));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 188));
        this.groupBoxFilterOptions.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 320));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 56));
        this.groupBoxOtherOptions.Size = new Size(width, height);
      }
      else if (controller.MultiCurrency.Enable && controller.MultiLocationStock.Enable)//multi location and multi currency
      {
        this.panCurrency.Visible = true;
        this.panCurrencyCode.Visible = true;

        this.lblSalesLocation.Visible = true;
        this.ucLocationSelector2.Visible = true;

        this.lblCurrency.Visible = true;
        this.ucCurrencySelector1.Visible = true;

        this.chkedtShowLocalCurrency.Visible = true;

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 474));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 208));
        this.groupBoxFilterOptions.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 320));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 102));
        this.groupBoxOtherOptions.Size = new Size(width, height);
      }
      else if (!controller.MultiCurrency.Enable && !controller.MultiLocationStock.Enable)//no multi currency, no multi location
      { 
        this.panCurrency.Visible = false;
        this.panCurrencyCode.Visible = false;

        this.lblSalesLocation.Visible = false;
        this.ucLocationSelector2.Visible = false;

        this.lblCurrency.Visible = false;
        this.ucCurrencySelector1.Visible = false;

        this.chkedtShowLocalCurrency.Visible = false;

        this.panLocation.Visible = false;
        this.lblLocation.Visible = false;
        this.ucLocationSelector1.Visible = false;

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 466));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 50));
        this.panStock.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 88));
        this.panStock.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 474));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 148));
        this.groupBoxFilterOptions.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 320));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 56));
        this.groupBoxOtherOptions.Size = new Size(width, height);
      }
      else if (!controller.MultiLocationStock.Enable && controller.MultiCurrency.Enable)//only multi currency
      {
        this.panLocation.Visible = true;

        this.lblSalesLocation.Visible = false;
        this.ucLocationSelector2.Visible = false;
        this.lblLocation.Visible = false;
        this.ucLocationSelector1.Visible = false;

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 134));
        this.panCurrencyCode.Location = new Point(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 96));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 4));
        this.ucCurrencySelector1.Location = new Point(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 4));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 6));
        this.lblCurrency.Location = new Point(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 466));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 48));
        this.panStock.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 6));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 88));
        this.panStock.Location = new System.Drawing.Point(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 474));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 168));
        this.groupBoxFilterOptions.Size = new Size(width, height);

        width = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 320));
        height = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96 * 90));
        this.groupBoxOtherOptions.Size = new Size(width, height);
      }
    }

    /// <summary>
    /// The icon is set on Load, from the application-wide icon.
    /// </summary>
    private void FormAdvOptions_Load(object sender, EventArgs e)
    {
      this.Icon = CYDETOR.TelroNex.Application.Icon;
    }
	}
}
