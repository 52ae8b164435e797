/*
 * Builds and prepares the "Purchase Analysis By Document" report window. The constructor ties
 * preview and print, decimal formats, a script object, the grid and the access-right listener to
 * one DBSetting. It also fills the group-by combos and gives both date-range pairs a default
 * range. The criteria object held by myFormHelper is the shared state: InitializeUserControls
 * binds the filter selectors to it and picks the basic or advanced panel, and InitializeSettings
 * then copies its flags and group levels into the check boxes and combos. Both read
 * Criteria.AdvancedOptions, so the panel choice and the values loaded always agree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Data;
using CYDETOR.ExceptionHandle;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Base;
using System.Windows.Forms;
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
	[SingleInstanceThreadForm]
	public partial class FormPurchaseAnalysisByDocument : XtraForm
	{
		/// <summary>
		/// Quantity and currency format strings, both taken from the decimal setting with argument
		/// 0.
		/// </summary>
		private string myQtyFormatString;
		private string myCurrencyFormatString;
		
		bool myFilterByLocation;
		/// <summary>
		/// Every localized string of PurchaseAnalysisByDocumentGroupByOption, in enum order; used
		/// as the items of the level-2 combos.
		/// </summary>
		string[] myGroupBy2;
		/// <summary>
		/// myGroupBy2 without its first entry; used as the items of the level-1 combos.
		/// </summary>
		string[] myGroupBy1;
		ScriptObject myScriptObject;
		protected DecimalSetting myDecimalSetting;
		protected GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;
		DBSetting myDBSetting;
		/// <summary>
		/// Owns the Criteria object that the initialization methods read and write.
		/// </summary>
		PurchaseAnalysisByDocumentFormHelper myFormHelper;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector2;
		private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector2;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector2;
		private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeEmpty1;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeEmpty12;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeEmpty2;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeEmpty22;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDescription1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDescription2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail12;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowDetail22;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
		private DevExpress.XtraEditors.CheckEdit chkedtShowPurchaseSummary1;
		private DevExpress.XtraEditors.CheckEdit chkedtShowPurchaseSummary2;
		private DevExpress.XtraEditors.CheckEdit chkIncludeCP;
		private DevExpress.XtraEditors.CheckEdit chkIncludePI;
		private DevExpress.XtraEditors.CheckEdit chkIncludePR;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupLevel1;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupLevel12;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupLevel2;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupLevel22;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private DevExpress.XtraEditors.DateEdit dateEditFrom2;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraEditors.DateEdit dateEditTo2;
		/// <summary>
		/// myFromDateEdit and myToDateEdit point at whichever date pair belongs to the visible
		/// panel: dateEditFrom/To for advanced, dateEditFrom2/To2 for basic.
		/// </summary>
		private DevExpress.XtraEditors.DateEdit myFromDateEdit;
		private DevExpress.XtraEditors.DateEdit myToDateEdit;
		private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
		private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
		private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private DevExpress.XtraEditors.PanelControl panCurrency;
		private DevExpress.XtraEditors.PanelControl panCurrencyCode;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panLocation;
		private DevExpress.XtraEditors.PanelControl panStock;
		private DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn TEMP;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPurchase;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblPurchaseLocation;
		private DevExpress.XtraEditors.CheckEdit edtShowTotalWithTaxAdv;
		private DevExpress.XtraEditors.CheckEdit edtShowTotalWithTax;

		public FormPurchaseAnalysisByDocument(DBSetting dbSetting)
		{
			// Designer controls must exist before anything below touches them.
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			// Preview and print get the same report type and DBSetting, so both work on the same
			// report.
			previewButton.ReportType = "Purchase Analysis By Document";
			this.previewButton.SetDBSetting(this.myDBSetting);
			this.printButton.ReportType = "Purchase Analysis By Document";
			this.printButton.SetDBSetting(this.myDBSetting);
			
			// Settings are fetched per DBSetting, and the format strings below come from this
			// decimal setting.
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myQtyFormatString = myDecimalSetting.GetQuantityFormatString(0);
			myCurrencyFormatString = myDecimalSetting.GetCurrencyFormatString(0);
			myFormHelper = new PurchaseAnalysisByDocumentFormHelper(myDBSetting);
				
			myScriptObject = ScriptManager.CreateObject(dbSetting, "PurchaseAnalysisByDocument");
			
			// Default range is the first of the current month through today; if today is the 17th,
			// the range is the 1st to the 17th. Both date pairs get it, so either panel opens with
			// the same range.
			DateTime today = DateTime.Today;
			DateTime firstDay = new DateTime(today.Year, today.Month, 1);
			this.dateEditFrom.DateTime = firstDay;
			this.dateEditTo.DateTime = today;
			
			this.dateEditFrom2.DateTime = firstDay;
			this.dateEditTo2.DateTime = today;
			
			// Starts disabled; RefreshDesignReport below decides its state.
			this.barBtnDesignReport.Enabled = false;
			
			this.myGroupBy2 = Localizer.GetEnumStrings(typeof(PurchaseAnalysisByDocumentGroupByOption));
			List<string> list = new List<string>();
			// Loop starts at 1, so for N enum strings the list holds N-1. Level-1 combo index i
			// therefore matches enum string i+1, while level-2 index i matches enum string i.
			for (int i = 1; i < this.myGroupBy2.Length; i++)
			{
				list.Add(this.myGroupBy2[i]);
			}
			this.myGroupBy1 = new string[this.myGroupBy2.Length - 1];
			list.CopyTo(this.myGroupBy1);
			// Items are cleared before AddRange so each combo holds exactly one copy of the list.
			// The advanced combos (1, 2) and basic combos (12, 22) receive identical lists.
			this.cboedtGroupLevel1.Properties.Items.Clear();
			this.cboedtGroupLevel2.Properties.Items.Clear();
			this.cboedtGroupLevel1.Properties.Items.AddRange(this.myGroupBy1);
			this.cboedtGroupLevel2.Properties.Items.AddRange(this.myGroupBy2);
			this.cboedtGroupLevel12.Properties.Items.Clear();
			this.cboedtGroupLevel22.Properties.Items.Clear();
			this.cboedtGroupLevel12.Properties.Items.AddRange(this.myGroupBy1);
			this.cboedtGroupLevel22.Properties.Items.AddRange(this.myGroupBy2);
					
			SetItemGroupFilter(false);
			SetItemGroupFilter2(false);
			// Order matters: user controls pick the panel and bind the filters, then settings fill
			// the controls from Criteria, and FormControlUtil runs last on the populated form.
			this.InitializeUserControls();
			this.InitializeSettings();
			this.InitializeFormControl();

			// Grid layout customization is keyed by the form's Name.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, Name, gvPurchase);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(this.gvPurchase);
			// Shows the first grid column's cell text in blue.
			gvPurchase.Columns[0].AppearanceCell.ForeColor = Color.Blue;
						
			RefreshDesignReport();
			// Re-runs RefreshDesignReport whenever access rights change, with this form registered
			// alongside the listener.
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.RefreshDesignReport), this);
			
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Purchase_Analysis_By_Document_.htm");
			// Writes an activity entry naming the login user who opened the window.
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(PurchaseAnalysisByDocumentString.OpenedPurchaseAnalysisByDocumentWindow, myUserAuthentication.LoginUserID), "");
		}
		
		/// <summary>
		/// Shows one criteria panel and binds every filter selector to its matching filter on
		/// Criteria.
		/// </summary>
		void InitializeUserControls()
		{
			// Advanced mode shows panelCriteria, and the toolbar caption offers the switch back to
			// basic options. Basic mode does the reverse.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_BasicOptions);
				panelCriteria.Visible = true;
				pnCriteriaBasic.Visible = false;
				// ShowLocalCurrency is loaded into its check box only in advanced mode.
				chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowLocalCurrency;
				myFromDateEdit = dateEditFrom;
				myToDateEdit = dateEditTo;
			}
			else
			{
				this.barbtnAdvancedFilter.Caption = Localizer.GetString(PurchaseAnalysisByDocumentStringId.Code_AdvancedOptions);
				panelCriteria.Visible = false;
				pnCriteriaBasic.Visible = true;
				myFromDateEdit = dateEditFrom2;
				myToDateEdit = dateEditTo2;
			}
			// Runs before ucCurrencySelector1 is initialized, so when multi-currency is disabled
			// the selector is bound to a currency filter already set to FilterType.None.
			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
				myFormHelper.Criteria.CurrencyCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.None;
			
			ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorCodeFilter);
			ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
			ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AgentFilter);
			ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
			
			ucLocationSelector2.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseLocationFilter);
			// The purchase-location selector is switched to the Purchase location type after it is
			// initialized with PurchaseLocationFilter.
			ucLocationSelector2.LocationType = UCLocationType.Purchase;
			ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
			ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
			ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyCodeFilter);
			
			// The basic panel's creditor and item selectors are initialized from the same
			// CreditorCodeFilter and ItemCodeFilter properties as the advanced ones.
			ucCreditorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.CreditorCodeFilter);
			ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
		}
		
		/// <summary>
		/// Copies Criteria values into the form's controls and derives Criteria.GroupType from the
		/// level-1 selection.
		/// </summary>
		void InitializeSettings()
		{
			chkIncludePI.Checked = myFormHelper.Criteria.IncludePI;
			chkIncludeCP.Checked = myFormHelper.Criteria.IncludeCP;
			chkIncludePR.Checked = myFormHelper.Criteria.IncludePR;
			
			// Group levels, tax total, summary and description go into the visible panel's
			// controls only. Level-1 indexes are into the shortened list, which lacks the first
			// enum entry.
			if (myFormHelper.Criteria.AdvancedOptions){
				cboedtGroupLevel1.SelectedIndex = myFormHelper.Criteria.GroupLevel1;
				cboedtGroupLevel2.SelectedIndex = myFormHelper.Criteria.GroupLevel2;	
				edtShowTotalWithTaxAdv.Checked= myFormHelper.Criteria.ShowTotalWithTax;	
				chkedtShowPurchaseSummary1.Checked = myFormHelper.Criteria.showAsPurchaseSummary;
				chkedtShowDescription1.Checked = myFormHelper.Criteria.showDescription;
			}else{
				cboedtGroupLevel12.SelectedIndex = myFormHelper.Criteria.GroupLevel1;
				cboedtGroupLevel22.SelectedIndex = myFormHelper.Criteria.GroupLevel2;
				edtShowTotalWithTax.Checked= myFormHelper.Criteria.ShowTotalWithTax;
				chkedtShowPurchaseSummary2.Checked = myFormHelper.Criteria.showAsPurchaseSummary;
				chkedtShowDescription2.Checked = myFormHelper.Criteria.showDescription;
			}
		
			// GroupType is chosen from the level-1 index: 0 to 4 give 1, 6 gives 3, and 5 or
			// anything else gives 2. For example, index 3 gives 1, index 5 gives 2 and index 6
			// gives 3.
			int groupLevel1Index = myFormHelper.Criteria.AdvancedOptions ? cboedtGroupLevel1.SelectedIndex : cboedtGroupLevel12.SelectedIndex;
			if (groupLevel1Index < 5)
				myFormHelper.Criteria.GroupType = 1;
			else if (groupLevel1Index == 6)
				myFormHelper.Criteria.GroupType = 3;
			else
				myFormHelper.Criteria.GroupType = 2;
			
			
			// Reads the advanced level-2 combo in either mode. Index 0 there is the first enum
			// entry, the one left out of level 1. In that case the level-2 show-detail and
			// include-empty boxes are cleared and disabled.
			if (cboedtGroupLevel2.SelectedIndex == 0)
			{
				chkedtShowDetail2.Checked = false;
				chkedtShowDetail2.Enabled = false;
				
				chkedtIncludeEmpty2.Checked = false;
				chkedtIncludeEmpty2.Enabled = false;
			}
			
			// Both panels' copies of these flags are set whatever the mode, so the basic and
			// advanced check boxes start with the same values.
			this.chkedtShowCriteria.Checked = myFormHelper.Criteria.showCriteriaInReport;
			this.chkedtShowCriteria2.Checked = myFormHelper.Criteria.showCriteriaInReport;
			chkedtShowPurchaseSummary1.Checked = myFormHelper.Criteria.showAsPurchaseSummary;
			chkedtShowPurchaseSummary2.Checked = myFormHelper.Criteria.showAsPurchaseSummary;
			chkedtShowDescription1.Checked = myFormHelper.Criteria.showDescription;
			chkedtShowDescription2.Checked = myFormHelper.Criteria.showDescription;
		}
		
		/// <summary>
		/// Runs FormControlUtil with the form's DBSetting over the whole form.
		/// </summary>
		void InitializeFormControl()
		{
			FormControlUtil saveForm = new FormControlUtil(myDBSetting, false);
			saveForm.InitControls(this);
		}
	}
}
