/*
 * Sets up a global price change form from stored criteria and company module settings. The
 * constructor keeps the database setting, command and entity. It builds a GlobalPriceChange
 * object, calls LoadCriteria to copy the saved criteria into the designer-created controls, then
 * runs the other setup helpers. It then pairs each entity table with the matching
 * GlobalPriceChange table through SetMarkupValue. Next, the multi-currency and multi-location
 * modules and the presence of POS and MemberPrice tables decide which tabs and panels show. It
 * ends by setting the help topic and logging that the window was opened.
 */
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
	[SingleInstanceThreadForm]
	public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Database setting passed to every selector, the module checks, the POS check, the schema
		/// query and the activity log.
		/// </summary>
		private DBSetting myDBSetting;
		private GlobalPriceChangCommand myCmd;
		/// <summary>
		/// Entity that supplies the saved form criteria and the source tables for the markup
		/// values.
		/// </summary>
		private GlobalPriceChangeEntity myEntity;		
		/// <summary>
		/// Created for each form instance in the constructor; its tables are the second argument of
		/// each SetMarkupValue call.
		/// </summary>
		private GlobalPriceChange myGlobalPriceChange;	
		/// <summary>
		/// Assigned only in LoadCriteria from the entity's criteria; the public property returns
		/// this same reference.
		/// </summary>
		private GlobalPriceChangeFormCriteria myCriteria;
		/// <summary>
		/// Gives the login user ID that is written into the activity log entry when the window
		/// opens.
		/// </summary>
		private UserAuthentication myUserAuthentication;
		private IContainer components;
		private PanelHeader panelHeader1;
		private UCItemGroupSelector ucItemGroupSelector1;
		private UCItemSelector ucItemSelector1;
		private UCItemTypeSelector ucItemTypeSelector1;
		private CalcEdit txtFromPrice;
		private CalcEdit txtToPrice;
		private CheckEdit chkedtUnitPrice;
		private CheckEdit ckEdtUpdateMaxPurchasePrice;
		private CheckEdit ckEdtUpdateMaxSalePrice;
		private CheckEdit ckEdtUpdateMinPurchasePrice;
		private CheckEdit ckEdtUpdateMinSalePrice;
		private CheckEdit ckEdtUpdateStandardPrice;
		private CheckEdit chkedtByCustomerPrice;
		private CheckEdit chkedtByItemCode;
		private CheckEdit chkedtByItemGroup;
		private CheckEdit chkedtByItemType;
		private CheckEdit chkedtByPriceBook;
		private CheckEdit chkedtBySamePercentageCustomerPrice;
		private CheckEdit chkedtBySamePercentagePriceBook;
		private CheckEdit chkedtBySamePercentageStandardPrice;
		private CheckEdit chkedtBySamePercentageSupplierPrice;
		private CheckEdit chkedtBySupplierPrice;
		private CheckEdit chkedtNewCustomerPrice;
		private CheckEdit chkedtNewPriceBook;
		private CheckEdit chkedtNewSupplierPrice;
		private CheckEdit chkedtRealCost;
		private CheckEdit chkedtShowCustomerPrice;
		private CheckEdit chkedtShowPriceBook;
		private CheckEdit chkedtShowStandardItemPrice;
		private CheckEdit chkedtShowSupplierPrice;
		private CheckEdit chkedtStandardCost;
		private CheckEdit chkedtStandardSellingPrice;
		private CheckEdit chkedtUpToDateCost;
		private ComboBoxEdit cbCalculateMethod;
		private ComboBoxEdit cbRound;
		private PanelControl panelControl1;
		private PanelControl panelControl10;
		private PanelControl panelControl11;
		private PanelControl panelControl12;
		private PanelControl panelControl13;
		private PanelControl panelControl16;
		private PanelControl panelControl17;
		private PanelControl panelControl18;
		private PanelControl panelControl2;
		private PanelControl panelControl3;
		private PanelControl panelControl4;
		private PanelControl panelControl5;
		private PanelControl panelControl6;
		private PanelControl panelControl7;
		private PanelControl panelControl8;
		private PanelControl panelControl9;
		private PanelControl panelItemCode;
		private PanelControl panelItemGroup;
		private PanelControl panelItemType;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private RepositoryItemCheckEdit repositoryItemCheckEdit6;
		private RepositoryItemCheckEdit repositoryItemCheckEdit7;
		private SimpleButton sbtnBack;
		private SimpleButton sbtnCheckAllCustomerPrice;
		private SimpleButton sbtnCheckAllItem;
		private SimpleButton sbtnCheckAllItemGroup;
		private SimpleButton sbtnCheckAllItemType;
		private SimpleButton sbtnCheckAllPriceBook;
		private SimpleButton sbtnCheckAllSupplierPrice;
		private SimpleButton sbtnClose;
		private SimpleButton sbtnNext;
		private SimpleButton sbtnUncheckAllCustomerPrice;
		private SimpleButton sbtnUncheckAllItem;
		private SimpleButton sbtnUncheckAllItemGroup;
		private SimpleButton sbtnUncheckAllItemType;
		private SimpleButton sbtnUncheckAllPriceBook;
		private SimpleButton sbtnUncheckAllSupplierPrice;
		private SimpleButton sbtnUpdate;
		private SpinEdit spinEdit;
		private SpinEdit spinEditCents;
		private TextEdit txtBySamePercentageCustomerPrice;
		private TextEdit txtBySamePercentagePriceBook;
		private TextEdit txtBySamePercentageStandardPrice;
		private TextEdit txtBySamePercentageSupplierPrice;
		private GridColumn colCompanyName;
		private GridColumn colCompanyName1;
		private GridColumn colCreditorCode;
		private GridColumn colDebtorCode;
		private GridColumn colDescription;
		private GridColumn colDescription1;
		private GridColumn colDescription2;
		private GridColumn colDescription3;
		private GridColumn colItemCode;
		private GridColumn colItemGroup;
		private GridColumn colItemType;
		private GridColumn colMarkupRatio;
		private GridColumn colMarkupRatio1;
		private GridColumn colMarkupRatio2;
		private GridColumn colMarkupRatio3;
		private GridColumn colMarkupRatio4;
		private GridColumn colMarkupRatio5;
		private GridColumn colPriceCategory;
		private GridColumn colToBeUpdate;
		private GridColumn colToBeUpdate1;
		private GridColumn colToBeUpdate2;
		private GridColumn colToBeUpdate3;
		private GridColumn colToBeUpdate4;
		private GridColumn colToBeUpdate5;
		private GridColumn gridColumn1;
		private GridColumn gridColumn2;
		private GridColumn gridColumn3;
		private GridColumn gridColumn4;
		private GridControl gctrCustomerPrice;
		private GridControl gctrItem;
		private GridControl gctrItemGroup;
		private GridControl gctrItemType;
		private GridControl gctrPriceBook;
		private GridControl gctrSupplierPrice;
		private GridView gridView1;
		private GridView gridView2;
		private GridView gridView3;
		private GridView gridView4;
		private GridView gridView5;
		private GridView gridView7;
		private XtraTabControl xtraTabControl1;
		private XtraTabPage xtraTabPage1;
		private XtraTabPage xtraTabPage2;
		private XtraTabPage xtraTabPage3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private Panel panelPriceRange;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblCents;
		private System.Windows.Forms.Label lblSameMarkupRatioCustomerPrice;
		private System.Windows.Forms.Label lblSameMarkupRatioPriceBook;
		private System.Windows.Forms.Label lblSameMarkupRatioStandardPrice;
		private System.Windows.Forms.Label lblSameMarkupRatioSupplierPrice;
		private CheckEdit ckEdtUpdateStandardPrice2;
		private SplitterControl splitterControl1;
		private SplitterControl splitterControl2;
		/// <summary>
		/// Tab whose title and visible panels depend on which of the multi-currency and
		/// multi-location modules are enabled.
		/// </summary>
		private XtraTabPage xtraTabPage4;
		private PanelControl panelControl14;
		private CheckEdit chkedtBySamePercentageMemberPrice;
		private CheckEdit chkedtByMemberPrice;
		private CheckEdit chkedtShowMemberPrice;
		private System.Windows.Forms.Label lblSameMarkupRatioMemberPrice;
		private TextEdit txtBySamePercentageMemberPrice;
		private CheckEdit chkedtNewMemberPrice;
		private PanelControl panelControl15;
		private GridControl gctrMemberPrice;
		private GridView gridView6;
		private GridColumn gridColumn5;
		private RepositoryItemCheckEdit repositoryItemCheckEdit8;
		private GridColumn gridColumn6;
		private GridColumn gridColumn7;
		private GridColumn gridColumn8;
		private PanelControl panelControl19;
		private SimpleButton sbtnUncheckAllMemberPrice;
		private SimpleButton sbtnCheckAllMemberPrice;
		/// <summary>
		/// Tab shown or hidden by the constructor's check for POS tables and a MemberPrice table.
		/// </summary>
		private XtraTabPage xtraTabPage5;
		private PanelControl panelControl23;
		private CheckEdit chkedtShowLocationPrice;
		private System.Windows.Forms.Label lblSameMarkupRatioLocationPrice;
		private CheckEdit chkedtBySamePercentageLocationPrice;
		private TextEdit txtBySamePercentageLocationPrice;
		private CheckEdit chkedtNewLocationPrice;
		private PanelControl panelControl24;
		private GridControl gctrLocationPrice;
		private GridView gridView9;
		private GridColumn gridColumn13;
		private RepositoryItemCheckEdit repositoryItemCheckEdit10;
		private GridColumn gridColumn14;
		private GridColumn gridColumn15;
		private GridColumn gridColumn16;
		private PanelControl panelControl25;
		private SimpleButton sbtnUncheckAllLocationPrice;
		private SimpleButton sbtnCheckAllLocationPrice;
		private CheckEdit chkedtByLocationPrice;
		private SplitterControl splitterControl3;
		private PanelControl panelControl20;
		private CheckEdit chkedtShowCurrencyPrice;
		private System.Windows.Forms.Label lblSameMarkupRatioCurrencyPrice;
		private CheckEdit chkedtBySamePercentageCurrencyPrice;
		private TextEdit txtBySamePercentageCurrencyPrice;
		private CheckEdit chkedtByCurrencyPrice;
		private CheckEdit chkedtNewCurrencyPrice;
		private PanelControl panelControl21;
		private GridControl gctrCurrencyPrice;
		private GridView gridView8;
		private GridColumn gridColumn9;
		private RepositoryItemCheckEdit repositoryItemCheckEdit9;
		private GridColumn gridColumn10;
		private GridColumn gridColumn11;
		private GridColumn gridColumn12;
		private PanelControl panelControl22;
		private SimpleButton sbtnUncheckAllCurrencyPrice;
		private SimpleButton sbtnCheckAllCurrencyPrice;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label12;
		private UCPurchaseTaxTypeSelector ucPurchaseTaxTypeSelector1;
		private UCSalesTaxTypeSelector ucSalesTaxTypeSelector1;

		/// <summary>
		/// Returns the criteria held by the form, which the constructor has already set through
		/// LoadCriteria before any caller can read it.
		/// </summary>
		public GlobalPriceChangeFormCriteria GlobalPriceChangeFormCriteria
		{
			get { return myCriteria; }
		}

        public FormGlobalPriceChange(DBSetting dbSetting, GlobalPriceChangCommand cmd, GlobalPriceChangeEntity entity)
		{
			// Must run first: every later step writes into controls that only exist after the
			// designer code has created them.
			InitializeComponent();
			FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			myCmd = cmd;
			myEntity = entity;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// A new GlobalPriceChange is made for each form, so its tables start apart from the
			// entity's until the SetMarkupValue calls below pair them.
			myGlobalPriceChange = GlobalPriceChange.Create(myDBSetting);
			myGlobalPriceChange.CheckAllAndUncheckAll();
			// Loads the criteria before the other setup helpers run, so those helpers see control
			// states that already match the saved criteria.
			LoadCriteria();
			IsChecked();
			InitializeUserControls();
			SelectedPage();
			// Ten calls, each pairing an entity table with the same-named table on
			// myGlobalPriceChange; adding a new price table kind needs a matching call here.
			SetMarkupValue(myEntity.ItemTable, myGlobalPriceChange.ItemTable);
			SetMarkupValue(myEntity.ItemGroupTable, myGlobalPriceChange.ItemGroupTable);
			SetMarkupValue(myEntity.ItemTypeTable, myGlobalPriceChange.ItemTypeTable);
			SetMarkupValue(myEntity.GlobalPriceChangeTable, myGlobalPriceChange.GlobalPriceChangeTable);
			SetMarkupValue(myEntity.PriceCategoryTable, myGlobalPriceChange.PriceCategoryTable);
			SetMarkupValue(myEntity.DebtorTable, myGlobalPriceChange.DebtorTable);
			SetMarkupValue(myEntity.CreditorTable, myGlobalPriceChange.CreditorTable);
			SetMarkupValue(myEntity.CurrencyTable, myGlobalPriceChange.CurrencyTable);
			SetMarkupValue(myEntity.LocationTable, myGlobalPriceChange.LocationTable);
			SetMarkupValue(myEntity.MemberTable, myGlobalPriceChange.MemberTable);

		    // Four module combinations are handled. With neither module on, the tab is hidden.
		    // With currency only, the location panel and splitter are hidden and the page is
		    // titled Currency Price. With location only, the currency panel and splitter are
		    // hidden and the page is titled Location Price. With both on, no branch runs and the
		    // designer layout stays as it is. ModuleControl.GetOrCreate is called again for each
		    // test.
		    if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
				xtraTabPage4.PageVisible = false;
			}

            else if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
                splitterControl3.Visible = false;
				panelControl23.Visible = false;
				// Fill docking lets the currency panel take the space left empty by the hidden
				// location panel and splitter.
				panelControl20.Dock = DockStyle.Fill;
				xtraTabPage4.Text = "Currency Price";
			}

			else if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
				splitterControl3.Visible = false;
				panelControl20.Visible = false;
				xtraTabPage4.Text = "Location Price";

			}

			// Tab 5 changes only when the POS tables are installed; otherwise it keeps its
			// designer visibility. When they are installed, the tab shows only if the schema query
			// finds a table named MemberPrice. No matching row gives null here, and the tab is
			// hidden.
			if (POSHelper.IsPOSTableInstalled(myDBSetting))
			{
				object temp= myDBSetting.ExecuteScalar("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='MemberPrice'");
				xtraTabPage5.PageVisible = temp == null ? false : true;
			}

			// Ties the header panel to its help page so that help requests from the form open that
			// topic.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Global_Price_Change.htm");

            // Logs the opening with an empty key, zero IDs and a localized message built from the
            // current login user ID.
            Activity.Log(dbSetting, "", 0L, 0L, Localizer.GetString(GlobalPriceChangeString.OpenedGlobalPriceChangeWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Copies every saved criterion into its control, one field to one control, with no checks
		/// between fields. The only exceptions are the calculate method index and the rounding
		/// choice, which are mapped below.
		/// </summary>
		private void LoadCriteria()
		{
			myCriteria = myEntity.GlobalPriceChangeFormCriteria;

			// Each selector gets the database setting and its own saved filter; the sales tax
			// selector reads TaxTypeFilter, and the purchase tax selector reads
			// PurchaseTaxTypeFilter.
			ucItemSelector1.Initialize(myDBSetting, myCriteria.ItemCodeFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myCriteria.ItemGroupFilter);
			ucItemTypeSelector1.Initialize(myDBSetting, myCriteria.ItemTypeFilter);
			ucSalesTaxTypeSelector1.Initialize(myDBSetting, myCriteria.TaxTypeFilter);
			ucPurchaseTaxTypeSelector1.Initialize(myDBSetting, myCriteria.PurchaseTaxTypeFilter);

			// The four calculation base flags are copied as stored; this code does not make them
			// exclusive, so several can load checked at once.
			chkedtStandardCost.Checked = myCriteria.CalculateOnStandardCost;
			chkedtRealCost.Checked = myCriteria.CalculateOnRealCost;
			chkedtUpToDateCost.Checked = myCriteria.CalculateOnUpToDateCost;
			chkedtStandardSellingPrice.Checked = myCriteria.CalculateOnPrice;

			// Same-percentage flags are copied for the standard price and for each of the six
			// other price kinds.
			chkedtBySamePercentageStandardPrice.Checked = myCriteria.BySamePercentageStandardPrice;
			chkedtBySamePercentagePriceBook.Checked = myCriteria.BySamePercentagePriceBook;
			chkedtBySamePercentageCustomerPrice.Checked = myCriteria.BySamePercentageCustomerPrice;
			chkedtBySamePercentageSupplierPrice.Checked = myCriteria.BySamePercentageSupplierPrice;
			chkedtBySamePercentageCurrencyPrice.Checked = myCriteria.BySamePercentageCurrencyPrice;
            chkedtBySamePercentageLocationPrice.Checked = myCriteria.BySamePercentageLocationPrice;
			chkedtBySamePercentageMemberPrice.Checked = myCriteria.BySamePercentageMemberPrice;
            
			// The percentage values are stored and shown as text; nothing here parses or
			// range-checks them, so a bad value shows exactly as saved.
			txtBySamePercentageStandardPrice.Text = myCriteria.BySamePercentageStandardPriceValue;
			txtBySamePercentagePriceBook.Text = myCriteria.BySamePercentagePriceBookValue;
			txtBySamePercentageCustomerPrice.Text = myCriteria.BySamePercentageCustomerPriceValue;
			txtBySamePercentageSupplierPrice.Text = myCriteria.BySamePercentageSupplierPriceValue;
			txtBySamePercentageCurrencyPrice.Text = myCriteria.BySamePercentageCurrencyPriceValue;
			txtBySamePercentageLocationPrice.Text = myCriteria.BySamePercentageLocationPriceValue;
			txtBySamePercentageMemberPrice.Text = myCriteria.BySamePercentageMemberPriceValue;

			// Item filter flags and the unit price filter flag are restored as stored, next to the
			// selectors set up above.
			chkedtByItemCode.Checked = myCriteria.ByItemCode;
			chkedtByItemGroup.Checked = myCriteria.ByItemGroup;
			chkedtByItemType.Checked = myCriteria.ByItemType;
			chkedtUnitPrice.Checked = myCriteria.UnitPriceFilter;

			// The enum is cast to its integer value. Any value outside 0 to 3 falls back to index
			// 0; for example, a stored value of 5 selects the first entry rather than a missing
			// index.
			int myIndex = (int)myCriteria.CalculateMethod;
			if (myIndex < 0 || myIndex > 3)
			{
				myIndex = 0;
			}
			cbCalculateMethod.SelectedIndex = myIndex;

			// The rounding choice maps to a combo index: None gives 0 and hides the cents editor
			// and label, RoundUpto gives 1, and RoundDownto gives 2, both showing cents. Any other
			// Roundings value leaves the combo index and the cents visibility as the designer set
			// them.
			if (myCriteria.Rounding == Roundings.None)
			{
				cbRound.SelectedIndex = 0;
				spinEditCents.Visible = false;
				lblCents.Visible = false;
			}
			else if (myCriteria.Rounding == Roundings.RoundUpto)
			{
				cbRound.SelectedIndex = 1;
				spinEditCents.Visible = true;
				lblCents.Visible = true;
			}
			else if (myCriteria.Rounding == Roundings.RoundDownto)
			{
				cbRound.SelectedIndex = 2;
				spinEditCents.Visible = true;
				lblCents.Visible = true;
			}
			// The cents value is set whatever the rounding choice, so a hidden cents editor still
			// holds the saved value when rounding is switched back on.
			spinEditCents.EditValue = myCriteria.Cents;

			// The By flags for the six extra price kinds are restored; each kind also has New and
			// Show flags, restored in the two groups below.
			chkedtByPriceBook.Checked = myCriteria.ByPriceBook;
			chkedtByCustomerPrice.Checked = myCriteria.ByCustomerPrice;
			chkedtBySupplierPrice.Checked = myCriteria.BySupplierPrice;
			chkedtByCurrencyPrice.Checked = myCriteria.ByCurrencyPrice;
			chkedtByLocationPrice.Checked = myCriteria.ByLocationPrice;
			chkedtByMemberPrice.Checked = myCriteria.ByMemberPrice;


			// ShowNew criteria drive the New checkboxes for each of the six extra price kinds.
			chkedtNewPriceBook.Checked = myCriteria.ShowNewPriceBook;
			chkedtNewCustomerPrice.Checked = myCriteria.ShowNewCustomerPrice;
			chkedtNewSupplierPrice.Checked = myCriteria.ShowNewSupplierPrice;
			chkedtNewCurrencyPrice.Checked = myCriteria.ShowNewCurrencyPrice;
			chkedtNewLocationPrice.Checked = myCriteria.ShowNewLocationPrice;
			chkedtNewMemberPrice.Checked = myCriteria.ShowNewMemberPrice;

			// The Show flags also cover the standard item price, so this group has seven
			// checkboxes, one more than the By and New groups.
			chkedtShowStandardItemPrice.Checked = myCriteria.ShowStandardItemPrice;
			chkedtShowPriceBook.Checked = myCriteria.ShowPriceBook;
			chkedtShowCustomerPrice.Checked = myCriteria.ShowCustomerPrice;
			chkedtShowSupplierPrice.Checked = myCriteria.ShowSupplierPrice;
			chkedtShowCurrencyPrice.Checked = myCriteria.ShowCurrencyPrice;
			chkedtShowLocationPrice.Checked = myCriteria.ShowLocationPrice;
			chkedtShowMemberPrice.Checked = myCriteria.ShowMemberPrice;

			// The six update-target flags are copied one to one, including the second standard
			// price flag.
			ckEdtUpdateStandardPrice.Checked = myCriteria.UpdateStandardPrice;
			ckEdtUpdateStandardPrice2.Checked = myCriteria.UpdateStandardPrice2;
			ckEdtUpdateMinSalePrice.Checked = myCriteria.UpdateMinSalePrice;
			ckEdtUpdateMaxSalePrice.Checked = myCriteria.UpdateMaxSalePrice;
			ckEdtUpdateMinPurchasePrice.Checked = myCriteria.UpdateMinPurchasePrice;
			ckEdtUpdateMaxPurchasePrice.Checked = myCriteria.UpdateMaxPurchasePrice;
		}
	}
}
