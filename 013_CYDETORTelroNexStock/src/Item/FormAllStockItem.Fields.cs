/*
 * Sets up a DevExpress form that binds the whole item table to one grid, with tab pages and
 * editors laid out around it. The constructor builds the lookups, combo boxes and grid layout
 * first, then passes the item entities to SetItem, then applies access rights and gives the two
 * memo editors the database setting. SetItem binds ItemTable to the grid and adds hidden columns
 * for the user-defined fields of Item and ItemUOM. It also hooks column-change events, creates the
 * data access object, sets up the UDF tabs and loads saved entry settings. That full setup runs
 * only when a different entities object arrives, while the UOM lookup is rebuilt on every call.
 * StartForm lets an open form be reused with other entities and another database setting.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Data;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using System.Data.SqlTypes;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.Utils;
using System.Data.Common;
using CYDETOR.Controls;
using MemoEdit = CYDETOR.Controls.MemoEdit;

namespace CYDETOR.TelroNex.Stock.Item {
    public partial class FormAllStockItem : XtraForm {
	
        #region Private Members
		
        /// <summary>
        /// Database setting shared by every helper this form creates; StartForm may replace it
        /// before calling SetItem, so helpers built later use the new value.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Created in SetItem from myDBSetting each time a new entities object is bound, so it
        /// matches the setting current at that moment.
        /// </summary>
        private ItemDataAccess myItemDataAccess;
        /// <summary>
        /// Entities currently bound to the grid; SetItem compares against this reference to decide
        /// whether the full rebuild is needed, and on the first call it is null.
        /// </summary>
        private ItemEntities myItemEntities;
        /// <summary>
        /// Filled by LoadEntrySetting from the user setting file and then read for image alignment,
        /// image size mode and whether the form opens maximized.
        /// </summary>
        private AllItemEntrySetting myItemEntrySetting;
        /// <summary>
        /// Field with the same name as its type, created as the form is constructed so it exists
        /// before any setup method runs.
        /// </summary>
        private CostingMethodLookupEditBuilder CostingMethodLookupEditBuilder = new CostingMethodLookupEditBuilder();

        private bool rowCellStyle = false;
        private bool lookUpStatus = false;
        /// <summary>
        /// Obtained once in the constructor from the setting passed in there; StartForm does not
        /// fetch it again when the setting changes.
        /// </summary>
        private ModuleControl myModuleControl;
        /// <summary>
        /// Like myModuleControl, taken once in the constructor through GetOrCreate and kept for the
        /// life of the form.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        #endregion

        /// <summary>
        /// The fields from here down are the form's controls, grid columns and repository editors,
        /// created and laid out in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panel1;
        /// <summary>
        /// Enabled by showTabControl only when the grid has at least one row.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnAddUOM;
        private DevExpress.XtraEditors.SimpleButton sbtnAddItem;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        /// <summary>
        /// Top-level tab control that also receives the Item UDF tabs in SetItem; showTabControl
        /// hides it when the grid is empty.
        /// </summary>
        private XtraTabControl xtraTabControl1;
        private XtraTabPage tabPageMain;
        private DevExpress.XtraEditors.PanelControl pnTab2;
        /// <summary>
        /// Second tab control for UOM detail, where SetItem adds the ItemUOM UDF tabs.
        /// </summary>
        private XtraTabControl tabctrDetailUom;
        private XtraTabPage tabCostAndPrice;
        private DevExpress.XtraEditors.GroupControl groupBoxStockLevel;
        private DevExpress.XtraEditors.TextEdit txtBalQty;
        private DevExpress.XtraEditors.TextEdit txtReOQty;
        private DevExpress.XtraEditors.TextEdit txtReOLevel;
        private DevExpress.XtraEditors.TextEdit txtMinQty;
        private System.Windows.Forms.Label lblBalQty;
        private System.Windows.Forms.Label lblReOQty;
        private System.Windows.Forms.Label lblReOLvl;
        private System.Windows.Forms.Label lblMaxQty;
        private DevExpress.XtraEditors.TextEdit txtNormalLevel;
        private DevExpress.XtraEditors.TextEdit txtMaxQty;
        private System.Windows.Forms.Label lblMinQty;
        private System.Windows.Forms.Label lblNormLvl;
        private DevExpress.XtraEditors.GroupControl gbUomCost;
        private DevExpress.XtraEditors.TextEdit txtStandardCost;
        private System.Windows.Forms.Label lblRealCost;
        private DevExpress.XtraEditors.TextEdit txtRealCost;
        private System.Windows.Forms.Label lblUOM;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtMinSalePrice;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lblMaxPurchasePrice;
        private System.Windows.Forms.Label lblMinPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtMaxPurchasePrice;
        private System.Windows.Forms.Label label34;
        private DevExpress.XtraEditors.TextEdit txtMinPurchasePrice;
        private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice;
        private DevExpress.XtraEditors.TextEdit txtMaxSalePrice;
        private System.Windows.Forms.Label label26;
        private XtraTabPage tabOthers;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnUomOthers;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit txtBarCode;
        private System.Windows.Forms.Label lblShelf;
        private System.Windows.Forms.Label label25;
        private DevExpress.XtraEditors.TextEdit txtShelf;
        private DevExpress.XtraEditors.TextEdit txtUomRedeemBonusPoint;
        private DevExpress.XtraEditors.PanelControl pnUOMBonusPoint;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private DevExpress.XtraEditors.TextEdit txtUomBonusPoint;
        private DevExpress.XtraEditors.TextEdit txtUomBonusPointQty;
        private System.Windows.Forms.Label label40;
        private DevExpress.XtraEditors.PanelControl pnUOMFOC;
        private System.Windows.Forms.Label label41;
        private DevExpress.XtraEditors.TextEdit txtUomFOCLevel;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private DevExpress.XtraEditors.TextEdit txtUomFOCQty;
        private DevExpress.XtraEditors.GroupControl gbMeasurement;
        private DevExpress.XtraEditors.TextEdit txtVolumeUOM;
        private DevExpress.XtraEditors.TextEdit txtWeightUOM;
        private DevExpress.XtraEditors.TextEdit txtWeight;
        private DevExpress.XtraEditors.TextEdit txtVolume;
        private System.Windows.Forms.Label lblWeight;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblWeightUOM;
        private System.Windows.Forms.Label lblVolumnUOM;
        private DevExpress.XtraEditors.PanelControl pnlblUOMStatus;
        private DevExpress.XtraEditors.LookUpEdit luedtBaseUom;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit luedtReportUom;
        private System.Windows.Forms.Label lblReportUOM;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseUom;
        private System.Windows.Forms.Label lblPurchaseUOM;
        private DevExpress.XtraEditors.LookUpEdit luedtSalesUom;
        private System.Windows.Forms.Label lblSalesUOM;
        private DevExpress.XtraEditors.PanelControl pnUOM;
        private DevExpress.XtraEditors.TextEdit txtBarCode2;
        private System.Windows.Forms.Label lblBarCode2;
        private DevExpress.XtraEditors.TextEdit txtUOM;
        private System.Windows.Forms.Label label27;
        private XtraTabPage tabImg;
        private DevExpress.XtraEditors.PanelControl pnImg;
        private DevExpress.XtraEditors.PictureEdit picedtImg;
        private DevExpress.XtraEditors.PanelControl pnImgOption;
        /// <summary>
        /// Its selected index is set from the saved Alignment value in LoadEntrySetting, so the
        /// item order must match the stored index.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbAlignment;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Its selected index is set from the saved SizeMode value, so it relies on the same index
        /// order as when the setting was saved.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbSizeMode;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl pnImgDir;
        private DevExpress.XtraEditors.SimpleButton sbtnImage;
        private DevExpress.XtraEditors.TextEdit txtImageFileName;
        private XtraTabPage tabFurtDesc;
        private MemoEdit memoedtFurtDesc;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private XtraTabPage tabExternalLink;
        private ExternalLinkBox externalLinkBox1;
        private XtraTabPage tabNote;
        private MemoEdit memoedtNote;
        private DevExpress.XtraBars.PopupControlContainer object_2e8eef46_1f92_4c82_af66_11469e32381b;
        private DevExpress.XtraEditors.TextEdit txtRate;
        private System.Windows.Forms.Label lblRate;
        private DevExpress.XtraEditors.PanelControl pnHeader;
        private DevExpress.XtraEditors.LookUpEdit luedtPurchaseTaxType;
        private System.Windows.Forms.Label lblPurchaseTaxType;
        private DevExpress.XtraEditors.CheckEdit chkedtBackOrderControl;
        private DevExpress.XtraEditors.CheckEdit chkedtDiscontinued;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoUOMConversion;
        private DevExpress.XtraEditors.CheckEdit chkedtHasPromoter;
        private DevExpress.XtraEditors.TextEdit txtTotalBalQty;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.LookUpEdit luedtItemType;
        private System.Windows.Forms.Label label45;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.PanelControl pnStockControlBonusPoint;
        private DevExpress.XtraEditors.CheckEdit chkedtIsCalcBonusPoint;
        private DevExpress.XtraEditors.PanelControl pnStockControlSerialNo;
        private DevExpress.XtraEditors.CheckEdit chkedtHasSerialNo;
        private DevExpress.XtraEditors.PanelControl pnStockControlBatchNo;
        private DevExpress.XtraEditors.CheckEdit chkedtHasBatchNo;
        private DevExpress.XtraEditors.PanelControl pnStockControlMain;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtCostingMethod;
        private DevExpress.XtraEditors.CheckEdit chkedtStockCtrl;
        private System.Windows.Forms.Label lblCostingMethod;
        private System.Windows.Forms.Label lblDutyPercentage;
        private DevExpress.XtraEditors.TextEdit txtDutyRate;
        private DevExpress.XtraEditors.TextEdit txtItemCode;
        private System.Windows.Forms.Label lblDutyRate;
        private DevExpress.XtraEditors.TextEdit txtLeadTime;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private System.Windows.Forms.Label lblItemCode;
        private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
        private DevExpress.XtraEditors.LookUpEdit luedtItemGroup;
        private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.Label lblGrp;
        private System.Windows.Forms.Label lblLeadTime;
        private System.Windows.Forms.Label lblTaxType;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        /// <summary>
        /// Its DataSource is set to the entities' ItemTable in SetItem; before that the grid shows
        /// nothing.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Main view of the grid; SetItem adds the UDF columns to its column collection, and its
        /// RowCount decides what showTabControl enables.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockItem;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryButtonEditFurtherDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
        private DevExpress.XtraGrid.Columns.GridColumn colStockControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditStockControl;
        private DevExpress.XtraGrid.Columns.GridColumn colHasSerialNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditSerialNo;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBatchNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDutyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpPurchaseTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colCostingMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpCostingMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colHasPromoter;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditPromoter;
        private DevExpress.XtraGrid.Columns.GridColumn colBackOrderControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditBackOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditDiscontinued;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditActive;
        private DevExpress.XtraGrid.Columns.GridColumn colAutoUOMConversion;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditAutoUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colCalcBonusPoint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryCheckEditCalcBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryButtonEditNote;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colBaseUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpBaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpSalesUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpPurchaseUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colReportUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpReportUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn colCost;
        private DevExpress.XtraGrid.Columns.GridColumn colRealCost;
        private DevExpress.XtraGrid.Columns.GridColumn colMinSalePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMinPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxPurchasePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colNormallevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPointQty;
        private DevExpress.XtraGrid.Columns.GridColumn colBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.Columns.GridColumn colWeightUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colVolume;
        private DevExpress.XtraGrid.Columns.GridColumn colVolumeUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colBarCode;
        private DevExpress.XtraGrid.Columns.GridColumn colRedeemBonusPoint;

        /// <summary>
        /// Setup order matters here: lookups, combo boxes and grid layout are prepared before
        /// SetItem binds data, and access rights are applied only after the item is set.
        /// </summary>
        public FormAllStockItem(ItemEntities itemEntities, DBSetting dbSetting) {
            InitializeComponent();
            // Runs right after InitializeComponent, before any control is touched by the setup
            // calls below.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            
            myDBSetting = dbSetting;

            // Both objects come from GetOrCreate with the same setting, so they belong to the
            // database given to this constructor.
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            
            SetupLookupEdit();
            SetupComboBox();
            RefreshLookupEdit();
            InitGridViewLayout();

            // First call of SetItem; myItemEntities is still null, so any non-null entities object
            // triggers the full binding path.
            SetItem(itemEntities);
            InitAccessRight();

            // Done after SetItem, so the memo editors get the setting only once the grid and tabs
            // are set up.
            memoedtFurtDesc.SetDBSetting(myDBSetting);
            memoedtNote.SetDBSetting(myDBSetting);

        }

        /// <summary>
        /// Reuses an open form: the setting is replaced first so that UDFUtil and ItemDataAccess,
        /// created inside SetItem, use it. If the same entities object is passed again, only the
        /// UOM lookup is rebuilt and the new setting does not reach a new data access object.
        /// </summary>
        public void StartForm(ItemEntities itemEntities, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            SetItem(itemEntities);
        }

        /// <summary>
        /// Rebuilds everything tied to the entities object only when the reference changes. For
        /// example, passing object A and then A again skips the block and runs only
        /// BuildUOMLookUpEdit, while passing A and then B rebinds the grid to B. Passing null as
        /// the first object also skips the block, because ReferenceEquals(null, null) is true.
        /// </summary>
        private void SetItem(ItemEntities itemEntities)
        {

            if (!ReferenceEquals(myItemEntities, itemEntities))
            {
                // Stored before the UDF columns and event hook are set up, because the lines below
                // read ItemTable through this field.
                myItemEntities = itemEntities;

                UDFUtil udfUtil = new UDFUtil(myDBSetting);

                // Each user-defined Item field becomes a hidden grid column named "col" plus the
                // field name, for example a field "Colour" gives "colColour". VisibleIndex -1 with
                // Visible false keeps it out of the grid until the user shows it.
                foreach (UDFColumn col in udfUtil.GetUDF("Item")) {
                    GridColumn newColumn = new GridColumn();
                    newColumn.Caption = col.Caption;
                    newColumn.Name = "col" + col.FieldName;
                    newColumn.FieldName = col.FieldName;
                    newColumn.VisibleIndex = -1;
                    newColumn.Visible = false;

                    // Adds the column only when no column already uses that field name, so a field
                    // already in the designer layout, or added by an earlier call, is not added
                    // twice; the unused new column is just dropped.
                    if (gvStockItem.Columns.ColumnByFieldName(col.FieldName) == null) {
                        gvStockItem.Columns.Add(newColumn);
                    }
                }

                // Same treatment for the ItemUOM user-defined fields. The name check below also
                // stops a field that appears in both the Item and ItemUOM lists from being added a
                // second time.
                foreach (UDFColumn col in udfUtil.GetUDF("ItemUOM"))
                {
                    GridColumn newColumn = new GridColumn();
                    newColumn.Caption = col.Caption;
                    newColumn.Name = "col" + col.FieldName;
                    newColumn.FieldName = col.FieldName;
                    newColumn.VisibleIndex = -1;
                    newColumn.Visible = false;

                    if (gvStockItem.Columns.ColumnByFieldName(col.FieldName) == null)
                    {
                        gvStockItem.Columns.Add(newColumn);
                    }
                }

                // Hooks the table's change event for each new entities object; the handler of a
                // previously bound table is not removed here.
                myItemEntities.ItemTable.ColumnChanged += new DataColumnChangeEventHandler(ItemTable_ColumnChanged);
            
                myItemDataAccess = ItemDataAccess.Create(myDBSetting);

                // The grid is bound before BindingData and the UDF tab setup, which both work
                // against this same ItemTable.
                gridControl1.DataSource = myItemEntities.ItemTable;
                BindingData();

                // Both tab controls get their UDF tabs from the same ItemTable, using the Item
                // list for the main tabs and the ItemUOM list for the UOM detail tabs.
                udfUtil.SetupTabControl(xtraTabControl1, "Item", myItemEntities.ItemTable);

                //UOM Detail UDF
                udfUtil.SetupTabControl(tabctrDetailUom, "ItemUOM", myItemEntities.ItemTable);

                // These four calls run only on the rebuild path, after the data is bound;
                // showTabControl comes last because it reads the grid's row count.
                InitModuleController();
                InitFormControls();
                LoadEntrySetting();
                showTabControl();
           

            }

            // Outside the reference check, so the UOM lookup is rebuilt on every SetItem call,
            // including a StartForm with unchanged entities.
            BuildUOMLookUpEdit();
        }

        /// <summary>
        /// An empty grid disables the instant-info button and hides the main tab control. When rows
        /// exist, the button is enabled again, but the tab control's visibility is left as it is.
        /// </summary>
        private void showTabControl()
        {
            if (gvStockItem.RowCount == 0) {
                sbtnShowInstantInfo.Enabled = false;
                xtraTabControl1.Visible = false;
            } else
            {
                sbtnShowInstantInfo.Enabled = true;
            }
        }
        
        /// <summary>
        /// Loads the saved per-user entry settings, then applies them to the image option combos
        /// and the window state.
        /// </summary>
        private void LoadEntrySetting() {
            try {
                // Any exception from loading or from the cast is discarded, and the field keeps
                // whatever value it held before this call.
                myItemEntrySetting = (AllItemEntrySetting)PersistenceUtil.LoadUserSetting("ItemEntry.setting");
            } catch {
            }
            
            cbAlignment.SelectedIndex = myItemEntrySetting.Alignment;
            cbSizeMode.SelectedIndex = myItemEntrySetting.SizeMode;
            
            // Only maximizes; a false Maximize value leaves the current window state unchanged.
            if (myItemEntrySetting.Maximize) {
                this.WindowState = FormWindowState.Maximized;
            }
        }

    }
}
