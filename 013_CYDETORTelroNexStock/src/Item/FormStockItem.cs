/*
 * Provides the Windows Forms editor for a single stock item, built on DevExpress controls. A
 * caller passes an ItemEntity and DBSetting either to a constructor or to StartForm when an
 * existing form is reused, and both paths go through SetItem. SetItem subscribes to the entity's
 * events and binds the UOM, batch, replacement and sub-code grids and the UOM pickers to the
 * entity's own tables. It also loads user-defined fields, saved form settings and the image, then
 * sets control state and focus. myDBSetting must be assigned before SetItem runs, because SetItem
 * creates the data access from it. OnFormInitialize script hooks run on a form-level script object
 * and on the entity's script object, so scripts can extend the form once it is built.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Controls;
using CYDETOR.Utils;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using DevExpress.Utils;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormStockItem : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Recreated from myDBSetting in SetItem each time a different entity is loaded.
		/// </summary>
		private ItemDataAccess myItemDataAccess;
		/// <summary>
		/// The entity being edited; SetItem compares the incoming entity with it by reference to
		/// decide whether to reload everything.
		/// </summary>
		private ItemEntity myItemEntity;
		private DBSetting myDBSetting;
		/// <summary>
		/// Created in the constructor with a 500 ms tick wired to TimerEventProcessor; it is not
		/// started there.
		/// </summary>
		private System.Windows.Forms.Timer myUomBlinkTimer;
		private ItemEntrySetting myItemEntrySetting;
		/// <summary>
		/// One undo manager per edited table; SetUndoFunction sets them up only after the grids
		/// have been bound in SetItem.
		/// </summary>
		private CYDETOR.Application.UndoManager myItemUndo;
		private CYDETOR.Application.UndoManager myItemUomUndo;
		private CYDETOR.Application.UndoManager myItemReplacementUndo;
		private CYDETOR.Application.UndoManager myItemSubCodeUndo;
		private CYDETOR.Application.UndoManager myItemBatchUndo;
		/// <summary>
		/// Built per form for the replacement-item grid column's repository editor, whereas the
		/// other lookups use builders shared through DefaultLookupEditBuilder.GetOrCreate.
		/// </summary>
		private ReplacementItemLookupEditBuilder myReplacementItemLookupEdit;
		private ScriptObject myScriptObject;
		private FormItemSearch myFormItemSearch;
		/// <summary>
		/// Set first in the full constructor and replaced by StartForm; the two-argument
		/// constructor supplies a default instance.
		/// </summary>
		private FormStockItemEditOption myEditOption;
		private System.ComponentModel.IContainer components;
		private bool myHasUnlinkLookupEditEventHandlers;
		private DevExpress.XtraEditors.CheckEdit chkedtBackOrderControl;
		private DevExpress.XtraEditors.TextEdit txtBarCode2;
		private System.Windows.Forms.Label lblBarCode2;
		private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl pnHeader;
		private DevExpress.XtraEditors.TextEdit txtTotalBalQty;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.ButtonEdit txtItemCode;
		private System.Windows.Forms.Label label45;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.CheckEdit chkedtIsCalcBonusPoint;
		private DevExpress.XtraEditors.CheckEdit chkedtHasSerialNo;
		private DevExpress.XtraEditors.CheckEdit chkedtHasBatchNo;
		private DevExpress.XtraEditors.TextEdit txtDutyRate;
		private DevExpress.XtraEditors.TextEdit txtLeadTime;
		private DevExpress.XtraEditors.TextEdit txtDesc2;
		private System.Windows.Forms.Label lblItemCode;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.Label lblGrp;
		private System.Windows.Forms.Label lblLeadTime;
		private System.Windows.Forms.Label lblTaxType;
		private DevExpress.XtraTab.XtraTabControl tabCtrDtlItem;
		private DevExpress.XtraTab.XtraTabPage tabUOM;
		private DevExpress.XtraEditors.PanelControl pnTab2;
		private DevExpress.XtraTab.XtraTabPage tabCostAndPrice;
		private System.Windows.Forms.Label lblRealCost;
		private DevExpress.XtraEditors.TextEdit txtRealCost;
		private System.Windows.Forms.Label lblUOM;
		private DevExpress.XtraEditors.GroupControl groupBox3;
		private DevExpress.XtraEditors.TextEdit txtMinSalePrice;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label lblMaxPurchasePrice;
		private System.Windows.Forms.Label lblMinPurchasePrice;
		private DevExpress.XtraEditors.TextEdit txtMaxPurchasePrice;
		private System.Windows.Forms.Label label34;
		private DevExpress.XtraEditors.TextEdit txtMinPurchasePrice;
		private DevExpress.XtraEditors.TextEdit txtMaxSalePrice;
		private System.Windows.Forms.Label label26;
		private DevExpress.XtraTab.XtraTabPage tabOthers;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.PanelControl pnUOMBonusPoint;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label40;
		private DevExpress.XtraEditors.PanelControl pnUOMFOC;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private DevExpress.XtraEditors.TextEdit txtWeight;
		private DevExpress.XtraEditors.TextEdit txtVolume;
		private System.Windows.Forms.Label lblWeight;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.Label lblWeightUOM;
		private System.Windows.Forms.Label lblVolumnUOM;
		private DevExpress.XtraEditors.TextEdit txtBarCode;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label lblShelf;
		private DevExpress.XtraEditors.TextEdit txtShelf;
		private DevExpress.XtraEditors.PanelControl pnlblUOMStatus;
		private System.Windows.Forms.Label lblReportUOM;
		private System.Windows.Forms.Label lblPurchaseUOM;
		private System.Windows.Forms.Label lblSalesUOM;
		private DevExpress.XtraEditors.PanelControl pnMultiUOM;
		private DevExpress.XtraEditors.PanelControl pnGrdCtrMultiUOM;
		private DevExpress.XtraEditors.PanelControl pnMultiUOMAdd;
		private DevExpress.XtraEditors.SimpleButton sbtnUomDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnUomAdd;
		private DevExpress.XtraEditors.PanelControl pnUOM;
		private System.Windows.Forms.Label label27;
		private DevExpress.XtraTab.XtraTabPage tabItemBatch;
		private DevExpress.XtraEditors.PanelControl pnItemBatchMiddle;
		private DevExpress.XtraEditors.PanelControl pnItemBatchUp;
		private DevExpress.XtraEditors.SimpleButton sbtnItemBatchUndo;
		private DevExpress.XtraEditors.SimpleButton sbtnItemBatchDel;
		private DevExpress.XtraEditors.SimpleButton sbtnItemBatchAdd;
		private DevExpress.XtraTab.XtraTabPage tabReplacementItem;
		private DevExpress.XtraEditors.PanelControl pnReplacementMiddle;
		private DevExpress.XtraEditors.PanelControl pnReplamentUp;
		private DevExpress.XtraEditors.SimpleButton sbtnReplamentUndo;
		private DevExpress.XtraEditors.SimpleButton sbtnReplacementDel;
		private DevExpress.XtraEditors.SimpleButton sbtnReplacementAdd;
		private DevExpress.XtraTab.XtraTabPage tabImg;
		private DevExpress.XtraEditors.PanelControl pnImg;
		private DevExpress.XtraEditors.PanelControl pnImgOption;
		private DevExpress.XtraEditors.PictureEdit picedtImg;
		private DevExpress.XtraEditors.PanelControl pnImgDir;
		private DevExpress.XtraEditors.SimpleButton sbtnImage;
		private DevExpress.XtraEditors.TextEdit txtImageFileName;
		private DevExpress.XtraTab.XtraTabPage tabFurtDesc;
		private CYDETOR.Controls.MemoEdit memoedtFurtDesc;
		private DevExpress.XtraTab.XtraTabPage tabNote;
		private CYDETOR.Controls.MemoEdit memoedtNote;
		private DevExpress.XtraEditors.LookUpEdit luedtItemType;
		private DevExpress.XtraEditors.CheckEdit chkedtStockCtrl;
		private DevExpress.XtraEditors.ComboBoxEdit cbedtCostingMethod;
		private DevExpress.XtraEditors.TextEdit txtDescription;
		private DevExpress.XtraEditors.CheckEdit chkedtIsActive;
		private DevExpress.XtraEditors.LookUpEdit luedtItemGroup;
		private DevExpress.XtraEditors.LookUpEdit luedtTaxType;
		private DevExpress.XtraTab.XtraTabControl tabctrDetailUom;
		private DevExpress.XtraEditors.TextEdit txtStandardCost;
		private DevExpress.XtraEditors.TextEdit txtStandardSellingPrice;
		private DevExpress.XtraEditors.LookUpEdit luedtReportUom;
		private DevExpress.XtraEditors.LookUpEdit luedtPurchaseUom;
		private DevExpress.XtraEditors.LookUpEdit luedtSalesUom;
		private DevExpress.XtraEditors.LabelControl lblUomStatus;
		private DevExpress.XtraGrid.GridControl gridctrItemUom;
		private DevExpress.XtraEditors.TextEdit txtUom;
		private DevExpress.XtraEditors.TextEdit txtUomBonusPoint;
		private DevExpress.XtraEditors.TextEdit txtUomBonusPointQty;
		private DevExpress.XtraEditors.TextEdit txtUomFOCLevel;
		private DevExpress.XtraEditors.TextEdit txtUomFOCQty;
		private DevExpress.XtraEditors.PanelControl pnStockControlMain;
		private DevExpress.XtraEditors.PanelControl pnStockControlBatchNo;
		private DevExpress.XtraEditors.PanelControl pnStockControlSerialNo;
		private DevExpress.XtraEditors.PanelControl pnStockControlBonusPoint;
		private DevExpress.XtraEditors.TextEdit txtUomRedeemBonusPoint;
		private DevExpress.XtraEditors.PanelControl pnBottom;
		private DevExpress.XtraEditors.CheckEdit chkedtProceedToNew;
		private DevExpress.XtraEditors.PanelControl pnEdt;
		private DevExpress.XtraEditors.SimpleButton sbtnDel;
		private DevExpress.XtraEditors.PanelControl pnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraGrid.GridControl gridctrItemBatch;
		private DevExpress.XtraGrid.GridControl gridctrReplacementItem;
		private System.Windows.Forms.Label lblCostingMethod;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnInactivate;
		private DevExpress.XtraEditors.GroupControl groupBoxStockLevel;
		private System.Windows.Forms.Label lblMinQty;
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
		private System.Windows.Forms.Label lblNormLvl;
		private DevExpress.XtraEditors.GroupControl gcUpToDateCost;
		private UCUtdCost ucUtdCost1;
		private System.Windows.Forms.Label lblDutyPercentage;
		private System.Windows.Forms.Label lblDutyRate;
		private DevExpress.XtraEditors.GroupControl gbUomCost;
		private DevExpress.XtraEditors.PanelControl pnUomOthers;
		private DevExpress.XtraEditors.GroupControl gbMeasurement;
		private DevExpress.XtraEditors.CheckEdit chkedtHasPromoter;
		private DevExpress.XtraEditors.TextEdit txtVolumeUOM;
		private DevExpress.XtraEditors.TextEdit txtWeightUOM;
		private DevExpress.XtraEditors.CheckEdit chkedtAutoUOMConversion;
		private DevExpress.XtraEditors.ComboBoxEdit cbAlignment;
		private DevExpress.XtraEditors.ComboBoxEdit cbSizeMode;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit chkedtDiscontinued;
		private DevExpress.XtraTab.XtraTabPage tabExternalLink;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private DevExpress.XtraTab.XtraTabPage tabSubCode;
		private DevExpress.XtraGrid.GridControl gridctrSubCode;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnSubCodeUndo;
		private DevExpress.XtraEditors.SimpleButton sbtnSubCodeDel;
		private DevExpress.XtraEditors.SimpleButton sbtnSubCodeAdd;
		private DevExpress.XtraEditors.LookUpEdit luedtBaseUom;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraGrid.Views.Grid.GridView gvItemUom;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colRate;
		private DevExpress.XtraGrid.Views.Grid.GridView gvItemBatch;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colManufacturedDate;
		private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLastSaleDate;
		private DevExpress.XtraGrid.Columns.GridColumn colItemBatchBalQty;
		private DevExpress.XtraGrid.Views.Grid.GridView gvReplacement;
		private DevExpress.XtraGrid.Columns.GridColumn colReplacementItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colReplacementDegree;
		private DevExpress.XtraGrid.Columns.GridColumn colNote;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositorybtnNote;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryLookUpEditReplacementItemCode;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barbtnUndoItem;
		private DevExpress.XtraBars.BarButtonItem barbtnUndoItemUom;
		private DevExpress.XtraBars.BarButtonItem barbtnUndoItemBatch;
		private DevExpress.XtraBars.BarButtonItem barbtnUndoItemReplacement;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarButtonItem barbtnCopyToNewItem;
		private DevExpress.XtraBars.BarButtonItem barbtnCopyFromOtherUom;
		private DevExpress.XtraBars.BarButtonItem barbtnCopyFromOtherItem;
		private DevExpress.XtraBars.BarButtonItem barbtnCopyUOM;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditManufacturedDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditExpiryDate;
		private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditLastSaleDate;
		private DevExpress.XtraGrid.Views.Grid.GridView gvSubCode;
		private DevExpress.XtraGrid.Columns.GridColumn colSubCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditItemSubCode;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraBars.BarButtonItem barbtnUndoSubCode;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.LookUpEdit luedtPurchaseTaxType;
		private System.Windows.Forms.Label lblPurchaseTaxType;
		private DevExpress.XtraTab.XtraTabPage tabPOSPricePlan;
		private CYDETOR.TelroNex.CommonAccounting.Stock.UCPOSPricePlan ucposPricePlan1;
		private CYDETOR.Controls.Navigator navigator1;

		/// <summary>
		/// Reads the code from the code box's current editor value rather than from myItemEntity,
		/// so it returns whatever that box holds right now.
		/// </summary>
		internal string ItemCode 
		{
			get 
			{
				return txtItemCode.EditValue.ToString();
			}
		}

		/// <summary>
		/// Chains to the full constructor with a default FormStockItemEditOption.
		/// </summary>
		public FormStockItem(ItemEntity itemEntity, DBSetting dbSetting) : this(itemEntity, dbSetting, new FormStockItemEditOption())
		{

		}

		public FormStockItem(ItemEntity itemEntity, DBSetting dbSetting, FormStockItemEditOption editOption)
		{
			// All three arguments are checked before any control is created; a null throws
			// ArgumentNullException naming the argument.
			if (itemEntity == null)
				throw new ArgumentNullException("itemEntity");

			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");

			if (editOption == null)
				throw new ArgumentNullException("editOption");

			// Stored before the controls are built or any item is loaded.
			this.myEditOption = editOption;

			InitializeComponent();
		
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// Form-level script object for the ItemEditForm scope; its OnFormInitialize hook runs
			// at the very end of the constructor, after the item is loaded and access rights are
			// applied.
			this.myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemEditForm");
			this.myDBSetting = dbSetting;
			this.Icon = CYDETOR.TelroNex.Application.Icon;
				
            // The costing method choices are rebuilt from the localized names of the CostingMethod
            // enum, replacing any items set in the designer.
            this.cbedtCostingMethod.Properties.Items.Clear();
            this.cbedtCostingMethod.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CostingMethod)));
							
			// Grid layouts and the shared lookups are prepared before SetItem binds data into
			// them; both steps read myDBSetting, which was assigned just above.
			SetCustomizeGridLayout();
			SetupLookupEdit();

			//Set Item
			SetItem(itemEntity);

			// Ticks every 500 ms into TimerEventProcessor once started; it is not started here.
			this.myUomBlinkTimer = new System.Windows.Forms.Timer();
			this.myUomBlinkTimer.Interval = 500;
			this.myUomBlinkTimer.Tick += new EventHandler(TimerEventProcessor);

			// A negative FocusedRowHandle means no data row is focused, as when the item has no
			// UOM rows, and then UOM status and price plan are left unset. Otherwise the focused
			// row's UOM text, for example "PCS", is passed to both SetUomStatus and SetPricePlan.
			if (this.gvItemUom.FocusedRowHandle >= 0)
			{
				SetUomStatus(this.gvItemUom.GetFocusedRowCellValue(this.colUOM).ToString());
				SetPricePlan(itemEntity.ItemCode, this.gvItemUom.GetFocusedRowCellValue(this.colUOM).ToString());
			}

			// Runs after SetItem, whose SetControlState has already set the enabled state of the
			// controls.
			InitAccessRight();

            memoedtFurtDesc.SetDBSetting(myDBSetting);
            memoedtNote.SetDBSetting(myDBSetting);

			//Help
			System.Windows.Forms.HelpProvider provider = new System.Windows.Forms.HelpProvider();
			// Ties F1 help for this form to an anchor in the stock item maintenance help topic.
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(provider, this, "Stock_Item_Maintenance.htm#stk002");

			// This is the single-argument OnFormInitialize call, run first on the form script and
			// then on the entity's script. FormInitialize, reached earlier through SetItem, has
			// already called the entity's two-parameter OnFormInitialize (sender plus args holding
			// the header panel and both tab controls). An entity script can therefore receive two
			// initialize calls for one opening.
			FormInitializeEventArgs arg = new FormInitializeEventArgs(this, this.myItemEntity);
			this.myScriptObject.RunMethod("OnFormInitialize", new Type[]{arg.GetType()}, new object[]{arg});
			this.myItemEntity.ScriptObject.RunMethod("OnFormInitialize", new Type[]{arg.GetType()}, new object[]{arg});
		}

		/// <summary>
		/// Delegates to the public overload with a default FormStockItemEditOption.
		/// </summary>
		[StartThreadForm]
		private void StartForm(ItemEntity itemEntity, DBSetting dbSetting)
		{
			this.StartForm(itemEntity, dbSetting, new FormStockItemEditOption());
		}

		/// <summary>
		/// Reloads an already constructed form with another item. dbSetting is assigned before
		/// SetItem because SetItem creates ItemDataAccess from myDBSetting. Passing the entity that
		/// is already loaded skips SetItem's whole body, so then only the edit option, the setting
		/// and the UOM status and price plan change.
		/// </summary>
		[StartThreadForm]
		public void StartForm(ItemEntity itemEntity, DBSetting dbSetting, FormStockItemEditOption editOption)
		{
			this.myEditOption = editOption;
			this.myDBSetting = dbSetting;
			SetItem(itemEntity);

			// Same focused-row check as in the constructor; it runs even when SetItem did nothing.
			if (this.gvItemUom.FocusedRowHandle >= 0)
			{
				SetUomStatus(this.gvItemUom.GetFocusedRowCellValue(this.colUOM).ToString());
				SetPricePlan(itemEntity.ItemCode, this.gvItemUom.GetFocusedRowCellValue(this.colUOM).ToString());
			}
		}

		/// <summary>
		/// Loads an entity into the form. The body runs only when the instance differs by reference
		/// from the current one, so repeated calls with the same entity do nothing.
		/// </summary>
		private void SetItem(ItemEntity itemEntity)
		{
			if (this.myItemEntity != itemEntity)
			{
				this.myItemEntity = itemEntity;
				// Data access is created for each newly loaded entity from myDBSetting, which
				// callers must set first.
				this.myItemDataAccess = ItemDataAccess.Create(this.myDBSetting);
				// Wires the entity's stock-control, batch-number and invalid batch-number events
				// to this form's handlers. It also tells the entity to show a progress window when
				// stock costing is recalculated.
				this.myItemEntity.StockControlChanged += new ItemEntity.StockControlEventHandler(myItemEntity_StockControlChanged);
				this.myItemEntity.HasBatchNoChanged += new ItemEntity.HasBatchNoEventHandler(myItemEntity_HasBatchNoChanged);
				this.myItemEntity.HasBatchNoInvalidValueException += new ItemEntity.HasBatchNoInvalidValueExceptionEventHandler(myItemEntity_HasBatchNoInvalidValueException);
				this.myItemEntity.ShowRecalculateStockCostingProgressWindow = true;

				// The purchase, report, sales and base UOM pickers list the rows of this item's
				// own ItemUomTable, so they are rebound for each new entity.
				SetupUomLookupEdit(this.luedtPurchaseUom.Properties);
				SetupUomLookupEdit(this.luedtReportUom.Properties);
				SetupUomLookupEdit(this.luedtSalesUom.Properties);
                SetupUomLookupEdit(this.luedtBaseUom.Properties);

				RefreshLookupEdit();

				//init module controller(use for item search)
				InitModuleController();

				//Set Windows Caption
				SetWindowsCaption();
			
				//databings
				gridctrItemUom.DataSource = myItemEntity.ItemUomTable;
				// The batch, replacement and sub-code grids each show one of the entity's child
				// tables, like the UOM grid above. Binding happens before DataBinding and
				// SetUndoFunction run.
				gridctrItemBatch.DataSource = myItemEntity.ItemBatchTable;
				gridctrReplacementItem.DataSource = myItemEntity.ItemReplacementTable;
				gridctrSubCode.DataSource = myItemEntity.ItemSubCodeTable;
				DataBinding();
				SetUndoFunction();

				//UDF
				CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
				// User-defined fields add tabs for the Item and ItemUOM tables and columns to the
				// batch grid, using the entity's current tables as their data.
				udfUtil.SetupTabControl(this.tabCtrDtlItem, "Item", myItemEntity.ItemTable);
				udfUtil.SetupTabControl(this.tabctrDetailUom, "ItemUOM", myItemEntity.ItemUomTable);
				udfUtil.SetupGrid(this.gvItemBatch, "ItemBatch");
				
				//Set Image
				LoadImage();

				//Set settings to last saved.
				CYDETOR.TelroNex.FormUtils.FormSettings.Load("ItemMaintenance.setting", this, true);

				// The up-to-date cost panel is filled only when a UOM row is focused.
				if (this.gvItemUom.FocusedRowHandle >= 0)
				{
					GetUtdCost();
				}

				// Control setup, enable state, activation controls and entry settings run after
				// the saved form settings are loaded, so their changes are applied on top of what
				// the settings file restored.
				InitFormControls();

				//Set enable/disable.
				SetControlState();
				SetActivateControl();
				LoadEntrySetting();

				// The entity script hook runs once the form is populated and before focus is set.
				FormInitialize();

				FocusFirstControl();
			}
		}

		/// <summary>
		/// Runs the entity's OnFormInitialize with the form as sender and args carrying the entity,
		/// the header panel and both tab controls, so a script can reach those containers. Does
		/// nothing when no entity is set.
		/// </summary>
		private void FormInitialize()
		{
			if (this.myItemEntity != null)
			{
				CYDETOR.TelroNex.Stock.Item.FormInitializeEventArgs arg = new CYDETOR.TelroNex.Stock.Item.FormInitializeEventArgs(this.myItemEntity, this.pnHeader, this.tabCtrDtlItem, this.tabctrDetailUom);
				this.myItemEntity.ScriptObject.RunMethod("OnFormInitialize", new Type[]{typeof(object), arg.GetType()}, new object[]{this, arg});
			}
		}

		private void FocusFirstControl()
		{
			// A new item starts on the code box and an existing one on the item group. In both
			// cases the tabs are then reset to the UOM page and the cost-and-price page.
			if(myItemEntity.ItemEntryAction == ItemEntryAction.New) 
				this.txtItemCode.Focus();
			else
				this.luedtItemGroup.Focus();

			this.tabCtrDtlItem.SelectedTabPage = tabUOM;
			this.tabctrDetailUom.SelectedTabPage = tabCostAndPrice;
		}

		/// <summary>
		/// Each CustomizeGridLayout is constructed with this form's Name and one grid view, then
		/// discarded; the form keeps no reference to any of them.
		/// </summary>
		private void SetCustomizeGridLayout()
		{
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvItemUom);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvItemBatch);

			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvReplacement);

			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvSubCode);
		}

		/// <summary>
		/// Shared builders come from DefaultLookupEditBuilder.GetOrCreate for the current setting.
		/// An AppException from any step shows its message and skips the steps after it, leaving
		/// those lookups unbuilt while the form still opens.
		/// </summary>
		private void SetupLookupEdit()
		{
			try
			{

				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.BuildLookupEdit(this.luedtItemGroup.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.BuildLookupEdit(this.luedtItemType.Properties, myDBSetting);
				// Sales-side and purchase-side tax pickers are built by separate builders, the
				// supply tax type and the purchase tax type.
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.luedtTaxType.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(luedtPurchaseTaxType.Properties, myDBSetting);

				//Replacement Item
                this.myReplacementItemLookupEdit = new ReplacementItemLookupEditBuilder();
                this.myReplacementItemLookupEdit.BuildLookupEdit(this.repositoryLookUpEditReplacementItemCode, myDBSetting);
					
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// Detaches the event handlers that the four shared builders attached in SetupLookupEdit.
		/// Each control is null-checked before its builder is called.
		/// </summary>
		private void UnlinkLookupEdit()
		{
			if(this.luedtItemGroup != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.UnlinkEventHandlers(this.luedtItemGroup.Properties);
			if(this.luedtItemType != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.UnlinkEventHandlers(this.luedtItemType.Properties);
			if(this.luedtTaxType != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.luedtTaxType.Properties);
            if (this.luedtPurchaseTaxType != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.luedtPurchaseTaxType.Properties);
		}

		/// <summary>
		/// Prepares one UOM picker with AutoComplete search and blank text when nothing is chosen.
		/// Its source is the item's UOM table, with the UOM string used as both display and stored
		/// value.
		/// </summary>
		private void SetupUomLookupEdit(RepositoryItemLookUpEdit lookupEdit)
		{
			lookupEdit.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
			lookupEdit.NullText = string.Empty;
			lookupEdit.DataSource = myItemEntity.ItemUomTable;
			lookupEdit.DisplayMember = "UOM";
			lookupEdit.ValueMember = "UOM";
			LookUpColumnInfo colUom = new LookUpColumnInfo("UOM", Localizer.GetString(OldItemStringId.UOM));
            colUom.Width = 60;
			// SetItem calls this for every new entity. The column is added only while the picker
			// has none, so repeated calls never add duplicate UOM columns, although the data
			// source is still switched to the new table each time.
			if (lookupEdit.Columns.Count == 0) 
			{
				lookupEdit.Columns.Add(colUom);
			}
			lookupEdit.TextEditStyle = TextEditStyles.Standard;
		}

    }
}
