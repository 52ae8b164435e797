/*
 * Sets up the global price change window. The user chooses which items to change (by item code,
 * group, type, tax type and price range), what cost or price to calculate from, the calculation
 * method and the rounding, and which price lists to show and update. The constructor builds the
 * controls and takes the saved criteria from the entity into them. It creates a GlobalPriceChange
 * object and copies markup values from each entity table into the matching table of that object.
 * It then hides or reshapes tabs based on licensed modules and on whether a member price table
 * exists. Finally it logs that the window was opened and fills in the rounding example.
 */
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using System.Drawing.Drawing2D;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormGlobalPriceChange : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting passed to the selector controls, the license lookups, the POS table
        /// check and the activity log.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Command handed in by the caller, kept for the life of the form.
        /// </summary>
        private GlobalPriceChangCommand myCmd;
        /// <summary>
        /// Source of the saved form criteria and of the tables whose markup values are copied into
        /// myGlobalPriceChange.
        /// </summary>
        private GlobalPriceChangeEntity myEntity;
        /// <summary>
        /// Created from myDBSetting in the constructor; it is the target of every SetMarkupValue
        /// call.
        /// </summary>
        private GlobalPriceChange myGlobalPriceChange;
        /// <summary>
        /// Set by LoadCriteria to the entity's criteria object and returned by the
        /// GlobalPriceChangeFormCriteria property.
        /// </summary>
        private GlobalPriceChangeFormCriteria myCriteria;
        /// <summary>
        /// Obtained per database setting; its LoginUserID is formatted into the "window opened"
        /// activity message.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Designer-created controls follow. Each price list (standard, price book, customer,
        /// supplier, currency, location, member) has its own show, new, by, same-percentage and
        /// check-all or uncheck-all controls.
        /// </summary>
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
        private Label label10;
        private Label label8;
        /// <summary>
        /// Holds the from and to price editors used to limit the items by price.
        /// </summary>
        private Panel panelPriceRange;
        private Label label1;
        private Label label11;
        private Label label13;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label9;
        private Label lblCents;
        private Label lblSameMarkupRatioCustomerPrice;
        private Label lblSameMarkupRatioPriceBook;
        private Label lblSameMarkupRatioStandardPrice;
        private Label lblSameMarkupRatioSupplierPrice;
        private CheckEdit ckEdtUpdateStandardPrice2;
        private SplitterControl splitterControl1;
        private SplitterControl splitterControl2;
        private XtraTabPage xtraTabPage4;
        private PanelControl panelControl14;
        private CheckEdit chkedtBySamePercentageMemberPrice;
        private CheckEdit chkedtByMemberPrice;
        private CheckEdit chkedtShowMemberPrice;
        private Label lblSameMarkupRatioMemberPrice;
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
        private XtraTabPage xtraTabPage5;
        private PanelControl panelControl23;
        private CheckEdit chkedtShowLocationPrice;
        private Label lblSameMarkupRatioLocationPrice;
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
        private Label lblSameMarkupRatioCurrencyPrice;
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
        private Label label14;
        private Label label12;
        /// <summary>
        /// Tax type selectors, initialised in LoadCriteria with the sales and purchase tax type
        /// filters from the criteria.
        /// </summary>
        private UCPurchaseTaxTypeSelector ucPurchaseTaxTypeSelector1;
        private UCSalesTaxTypeSelector ucSalesTaxTypeSelector1;
        private Panel panel1;
        /// <summary>
        /// Result and example labels used to show how the chosen rounding treats sample values.
        /// </summary>
        private Label lblResult3;
        private Label lblResult2;
        private Label lblResult1;
        private Label lblExample3;
        private Label lblExample2;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label lblExample1;
        
        /// <summary>
        /// Returns the criteria object that LoadCriteria took from the entity. Since the
        /// constructor always calls LoadCriteria, it is set once construction finishes.
        /// </summary>
        public GlobalPriceChangeFormCriteria GlobalPriceChangeFormCriteria
        {
            get { return myCriteria; }
        }

        /// <summary>
        /// The order of steps matters: controls are created first, then saved criteria are written
        /// into them, and only then do the later setup calls and the rounding example run.
        /// </summary>
        public FormGlobalPriceChange(DBSetting dbSetting, GlobalPriceChangCommand cmd, GlobalPriceChangeEntity entity)
        {
            // Must run before LoadCriteria, which assigns values to the controls created here.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCmd = cmd;
            myEntity = entity;

            // Used later for the login user ID in the activity log entry.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // A fresh GlobalPriceChange is bound to this database setting. CheckAllAndUncheckAll
            // runs on it before any markup values are copied in by SetMarkupValue.
            myGlobalPriceChange = GlobalPriceChange.Create(myDBSetting);
            myGlobalPriceChange.CheckAllAndUncheckAll();

            // Fills myCriteria and every criteria control before IsChecked, InitializeUserControls
            // and SelectedPage run, so those calls see the saved settings.
            LoadCriteria();
            
            IsChecked();

            //InitializeUserControl, some of the UC may not get data from ItemRDB if called in Load
            InitializeUserControls();

            // Runs after the user controls are initialised and before the markup values are
            // copied.
            SelectedPage();

            // Ten pairs are copied, each from an entity table to the same-named table on
            // myGlobalPriceChange: item, item group, item type, global price change, price
            // category, debtor, creditor, currency, location and member.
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

            // Tab 4 depends on two licensed modules. With neither module it is hidden. With
            // multi-currency only, the location panel and splitter are hidden. With multi-location
            // only, the currency panel and splitter are hidden. With both, no branch runs and the
            // tab keeps both panels and the splitter as designed.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                this.xtraTabPage4.PageVisible = false;
            }
            else if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                // The splitter is hidden together with one panel because there is nothing left for
                // it to divide.
                this.splitterControl3.Visible = false;
                this.panelControl23.Visible = false;
                // The currency panel fills the space freed by the hidden location panel and
                // splitter, and the tab title is changed to match the single list it now shows.
                this.panelControl20.Dock = DockStyle.Fill;
                this.xtraTabPage4.Text = "Currency Price";
            }
            else if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                // In this branch only visibility and the tab title change; the location panel
                // keeps its designer docking.
                this.splitterControl3.Visible = false;
                this.panelControl20.Visible = false;
                this.xtraTabPage4.Text = "Location Price";
            }

            // The member price tab is only reconsidered when POS tables are installed; otherwise
            // its visibility stays as the designer set it.
            if (CYDETOR.TelroNex.POSHelper.IsPOSTableInstalled(myDBSetting))
            {
                // Looks up the MemberPrice table in INFORMATION_SCHEMA.TABLES. ExecuteScalar gives
                // null when no row matches, so a non-null result means the table exists.
                object value = myDBSetting.ExecuteScalar(@"SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='MemberPrice'");
                
                // Shows tab 5 when the table exists and hides it when the query found no row.
                if (value != null)
                    this.xtraTabPage5.PageVisible = true;
                else
                    this.xtraTabPage5.PageVisible = false;
            }

            // Links the header panel to the help page for this window.
            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Global_Price_Change.htm");
            // Records an activity entry whose localized text is formatted with the current login
            // user ID; the other arguments are passed as empty strings and zeros.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0, 0,
                Localizer.GetString(GlobalPriceChangeString.OpenedGlobalPriceChangeWindow, myUserAuthentication.LoginUserID), "");

            // Runs last, after LoadCriteria has set the rounding combo and cents value, so the
            // example reflects the loaded rounding settings.
            SetRoundingExampleResult();
        }

        /// <summary>
        /// Copies every saved criteria value into its control. The selector user controls get the
        /// database setting together with their filter objects, and the check boxes, text boxes and
        /// combos get plain values.
        /// </summary>
        private void LoadCriteria()
        {
            myCriteria = myEntity.GlobalPriceChangeFormCriteria;
            // Each selector is initialised with its own filter object from the criteria: item
            // code, item group, item type, sales tax type and purchase tax type.
            ucItemSelector1.Initialize(myDBSetting, myCriteria.ItemCodeFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myCriteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myCriteria.ItemTypeFilter);
            ucSalesTaxTypeSelector1.Initialize(myDBSetting, myCriteria.TaxTypeFilter);
            ucPurchaseTaxTypeSelector1.Initialize(myDBSetting, myCriteria.PurchaseTaxTypeFilter);
            // The four "calculate on" flags (standard cost, real cost, up-to-date cost, price) are
            // assigned one by one, with no rule here that only one is set.
            chkedtStandardCost.Checked = myCriteria.CalculateOnStandardCost;
            chkedtRealCost.Checked = myCriteria.CalculateOnRealCost;
            chkedtUpToDateCost.Checked = myCriteria.CalculateOnUpToDateCost;
            chkedtStandardSellingPrice.Checked = myCriteria.CalculateOnPrice;
            // Same-percentage flags for all seven price lists, followed by their percentage
            // values, which are stored and shown as text.
            chkedtBySamePercentageStandardPrice.Checked = myCriteria.BySamePercentageStandardPrice;
            chkedtBySamePercentagePriceBook.Checked = myCriteria.BySamePercentagePriceBook;
            chkedtBySamePercentageCustomerPrice.Checked = myCriteria.BySamePercentageCustomerPrice;
            chkedtBySamePercentageSupplierPrice.Checked = myCriteria.BySamePercentageSupplierPrice;
            chkedtBySamePercentageCurrencyPrice.Checked = myCriteria.BySamePercentageCurrencyPrice;
            chkedtBySamePercentageLocationPrice.Checked = myCriteria.BySamePercentageLocationPrice;
            chkedtBySamePercentageMemberPrice.Checked = myCriteria.BySamePercentageMemberPrice;
            txtBySamePercentageStandardPrice.Text = myCriteria.BySamePercentageStandardPriceValue;
            txtBySamePercentagePriceBook.Text = myCriteria.BySamePercentagePriceBookValue;
            txtBySamePercentageCustomerPrice.Text = myCriteria.BySamePercentageCustomerPriceValue;
            txtBySamePercentageSupplierPrice.Text = myCriteria.BySamePercentageSupplierPriceValue;
            txtBySamePercentageCurrencyPrice.Text = myCriteria.BySamePercentageCurrencyPriceValue;
            txtBySamePercentageLocationPrice.Text = myCriteria.BySamePercentageLocationPriceValue;
            txtBySamePercentageMemberPrice.Text = myCriteria.BySamePercentageMemberPriceValue;
            // Flags for filtering by item code, item group and item type, plus the unit price
            // filter.
            chkedtByItemCode.Checked = myCriteria.ByItemCode;
            chkedtByItemGroup.Checked = myCriteria.ByItemGroup;
            chkedtByItemType.Checked = myCriteria.ByItemType;
            chkedtUnitPrice.Checked = myCriteria.UnitPriceFilter;
            // The calculation method is turned into a combo index. Any value outside 0 to 3 falls
            // back to 0; for example, 5 or -1 gives index 0, so the combo never receives an
            // out-of-range index from a bad stored value.
            int calculateMethod = (int)myCriteria.CalculateMethod;
            if (calculateMethod < 0 || calculateMethod > 3)
                calculateMethod = 0;
            cbCalculateMethod.SelectedIndex = calculateMethod;

            // Maps the rounding mode to a combo index: standard rounding gives 0 and hides the
            // cents editor and its label, round up to gives 1, and round down to gives 2, both
            // showing the cents editor. Any other value leaves the combo and visibility as the
            // designer set them.
            if (myCriteria.Rounding == (Roundings.StandardRounding))
            {
                cbRound.SelectedIndex = 0;
                spinEditCents.Visible = false;
                lblCents.Visible = false;
            }
            else if (myCriteria.Rounding == (Roundings.RoundUpto))
            {
                cbRound.SelectedIndex = 1;
                spinEditCents.Visible = true;
                lblCents.Visible = true;
            }
            else if (myCriteria.Rounding == (Roundings.RoundDownto))
            {
                cbRound.SelectedIndex = 2;
                spinEditCents.Visible = true;
                lblCents.Visible = true;
            }
            // The cents value is loaded whatever the rounding mode, so a hidden cents editor still
            // keeps the stored value when the user switches to round up or down.
            spinEditCents.EditValue = myCriteria.Cents;
            // Flags choosing which price lists are changed: price book, customer, supplier,
            // currency, location and member.
            chkedtByPriceBook.Checked = myCriteria.ByPriceBook;
            chkedtByCustomerPrice.Checked = myCriteria.ByCustomerPrice;
            chkedtBySupplierPrice.Checked = myCriteria.BySupplierPrice;
            chkedtByCurrencyPrice.Checked = myCriteria.ByCurrencyPrice;
            chkedtByLocationPrice.Checked = myCriteria.ByLocationPrice;
            chkedtByMemberPrice.Checked = myCriteria.ByMemberPrice;
            // Flags for showing new price rows in each of the six non-standard price lists.
            chkedtNewPriceBook.Checked = myCriteria.ShowNewPriceBook;
            chkedtNewCustomerPrice.Checked = myCriteria.ShowNewCustomerPrice;
            chkedtNewSupplierPrice.Checked = myCriteria.ShowNewSupplierPrice;
            chkedtNewCurrencyPrice.Checked = myCriteria.ShowNewCurrencyPrice;
            chkedtNewLocationPrice.Checked = myCriteria.ShowNewLocationPrice;
            chkedtNewMemberPrice.Checked = myCriteria.ShowNewMemberPrice;
            // Flags for which price lists are displayed, starting with the standard item price.
            chkedtShowStandardItemPrice.Checked = myCriteria.ShowStandardItemPrice;
            chkedtShowPriceBook.Checked = myCriteria.ShowPriceBook;
            chkedtShowCustomerPrice.Checked = myCriteria.ShowCustomerPrice;
            chkedtShowSupplierPrice.Checked = myCriteria.ShowSupplierPrice;
            chkedtShowCurrencyPrice.Checked = myCriteria.ShowCurrencyPrice;
            chkedtShowLocationPrice.Checked = myCriteria.ShowLocationPrice;
            chkedtShowMemberPrice.Checked = myCriteria.ShowMemberPrice;
            // Flags for which item price fields are written, covering two standard price fields
            // and the minimum and maximum sale and purchase prices.
            ckEdtUpdateStandardPrice.Checked = myCriteria.UpdateStandardPrice;
            ckEdtUpdateStandardPrice2.Checked = myCriteria.UpdateStandardPrice2;
            ckEdtUpdateMinSalePrice.Checked = myCriteria.UpdateMinSalePrice;
            ckEdtUpdateMaxSalePrice.Checked = myCriteria.UpdateMaxSalePrice;
            ckEdtUpdateMinPurchasePrice.Checked = myCriteria.UpdateMinPurchasePrice;
            ckEdtUpdateMaxPurchasePrice.Checked = myCriteria.UpdateMaxPurchasePrice;
        }
    }
}
