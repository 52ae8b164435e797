/*
 * Edits a set of item price rows. A grid shows the supplied ItemPriceTable, and the detail editors
 * on the first tab are bound to the same table, so moving the grid focus changes which row they
 * show. The constructor or StartForm passes in an ItemPriceEntities, and SetItemPrice rebinds the
 * grid and editors, sets the filter panels and column visibility from the entity's filter values,
 * and applies the debtor and creditor access rights. Each focus change in the grid reruns the
 * fixed-price toggle, the price-type labels and the cost tab reload. The OK button or F3 commits
 * pending edits and saves through ItemPriceDataAccess; closing offers to save when HasChanged
 * reports changes, then releases the entities and bindings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Parser;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class FormPriceBookEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Connection setting shared by the data access, authentication, lookup builders, module
		/// controller, UDF setup and cost control; StartForm can replace it after construction.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// The entity set being edited; null after CleanUp, which the Closing and KeyDown handlers
		/// check for so they do nothing on a released form.
		/// </summary>
		private ItemPriceEntities myItemPriceEntities;
		/// <summary>
		/// Created once in the constructor from the setting current at that time and used by Save
		/// for every save.
		/// </summary>
		private ItemPriceDataAccess myItemPriceDataAccess;
		/// <summary>
		/// Supplies the access rights checked in SetItemPrice and the login user ID written to the
		/// activity log in Save.
		/// </summary>
		private UserAuthentication myUserAuthentication;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnOk;
		/// <summary>
		/// Lists every row of ItemPriceTable; its focused row is the one the detail editors and the
		/// cost tab show.
		/// </summary>
		private DevExpress.XtraGrid.GridControl gridctrPriceBook;
		private DevExpress.XtraGrid.Views.Grid.GridView gvPriceBook;
		private DevExpress.XtraGrid.Columns.GridColumn colItemPriceKey;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colUom;
		private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colSuppCustItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colRef;
		private DevExpress.XtraGrid.Columns.GridColumn colUseFixedPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colFixedPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colFixedDetailDiscount;
		private DevExpress.XtraGrid.Columns.GridColumn colQty1;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice1;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount1;
		private DevExpress.XtraGrid.Columns.GridColumn colQty2;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount2;
		private DevExpress.XtraGrid.Columns.GridColumn colQty3;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice3;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount3;
		private DevExpress.XtraGrid.Columns.GridColumn colQty4;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice4;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount4;
		private DevExpress.XtraGrid.Columns.GridColumn colFOCLevel;
		private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBonusPointQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBonusPoint;
		private DevExpress.XtraGrid.Columns.GridColumn colLastUpdate;
		private DevExpress.XtraEditors.PanelControl pnMain;
		private DevExpress.XtraEditors.PanelControl pnSuppCust;
		private DevExpress.XtraEditors.TextEdit txtSuppCust;
		private DevExpress.XtraEditors.PanelControl pnFixedPrice;
		private System.Windows.Forms.Label lblSuppFixedDiscount;
		private System.Windows.Forms.Label lblSuppFixedPrice;
		private DevExpress.XtraEditors.TextEdit txtFixedDiscount;
		private DevExpress.XtraEditors.TextEdit txtFixedPrice;
		private DevExpress.XtraEditors.PanelControl pnPriceByQty;
		private DevExpress.XtraEditors.TextEdit txtPrice1;
		private DevExpress.XtraEditors.TextEdit txtQty1;
		private System.Windows.Forms.Label lblSuppDiscount;
		private DevExpress.XtraEditors.TextEdit txtDiscount4;
		private DevExpress.XtraEditors.TextEdit txtDiscount3;
		private DevExpress.XtraEditors.TextEdit txtDiscount2;
		private DevExpress.XtraEditors.TextEdit txtDiscount1;
		private System.Windows.Forms.Label lblSuppPriceByQty;
		private System.Windows.Forms.Label lblSuppLarger4;
		private System.Windows.Forms.Label lblSuppLarger3;
		private System.Windows.Forms.Label lblSuppLarger2;
		private System.Windows.Forms.Label lblSuppLarger1;
		private System.Windows.Forms.Label lblSuppPrice;
		private System.Windows.Forms.Label lblSuppQty;
		private DevExpress.XtraEditors.TextEdit txtPrice4;
		private DevExpress.XtraEditors.TextEdit txtQty4;
		private DevExpress.XtraEditors.TextEdit txtPrice3;
		private DevExpress.XtraEditors.TextEdit txtQty3;
		private DevExpress.XtraEditors.TextEdit txtPrice2;
		private DevExpress.XtraEditors.TextEdit txtQty2;
		private System.Windows.Forms.Label lblUom;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Stores "T" or "F" in UseFixedPrice, as the grid's check column does, and switches which
		/// price editors are enabled.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit chkedtUseFixedPrice;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.PanelControl pnFilterItemCode;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.PanelControl panelControl7;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraGrid.Columns.GridColumn colDelete;
		private DevExpress.XtraEditors.CheckEdit chkedtDelete;
		private DevExpress.XtraEditors.TextEdit txtFilterPriceBookType;
		private DevExpress.XtraEditors.TextEdit txtFilterUom;
		private DevExpress.XtraEditors.TextEdit txtFilterItemCode;
		private DevExpress.XtraEditors.TextEdit txtItemCode;
		private DevExpress.XtraEditors.TextEdit txtUom;
		private DevExpress.XtraEditors.PanelControl pnFilterPriceType;
		private DevExpress.XtraEditors.PanelControl pnFilterUom;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditUsedFixedPrice;
		private Label lblFilterPriceBookType;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtor;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCreditor;
		private DevExpress.XtraEditors.PanelControl pnDescription;
		private Label label4;
		private Label lblAccNo;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl pnFoc;
		private DevExpress.XtraEditors.TextEdit txtFOCLevel;
		private Label label68;
		private Label label69;
		private DevExpress.XtraEditors.TextEdit txtFOCQty;
		private Label label71;
		private DevExpress.XtraEditors.PanelControl pnBonusPoint;
		private Label label66;
		private Label label67;
		private DevExpress.XtraEditors.TextEdit txtBonusPoint;
		private DevExpress.XtraEditors.TextEdit txtBonusPointQty;
		private Label label70;
		private DevExpress.XtraEditors.TextEdit txtItemDesc;
		private Label label5;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private Label lblPriceCategory;
		private Label lblDebtor;
		private DevExpress.XtraEditors.LookUpEdit luedtDebtor;
		private DevExpress.XtraEditors.LookUpEdit luedtPriceCategory;
		private Label lblCreditor;
		private DevExpress.XtraEditors.LookUpEdit luedtCreditor;
        private DevExpress.XtraEditors.TextEdit txtFilterPriceBookDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Cost view on the second tab; GetUtdCost initialises it on first use and reloads it for
        /// each focused row after that.
        /// </summary>
        private UCUtdCost ucUtdCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
        private DevExpress.XtraEditors.TextEdit txtRef;
        private DevExpress.XtraEditors.TextEdit txtSuppCustItemCode;
        private Label label22;
        private Label lblAccNoItemCode;

		/// <summary>
		/// Designer container whose components are disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: controls must exist before the lookup editors are built, and the lookups
        /// must be built before SetItemPrice binds data that they display.
        /// </summary>
        public FormPriceBookEntry(ItemPriceEntities itemPriceEntities, DBSetting dbSetting)
		{
            InitializeComponent();
            // Runs the shared post-initialisation helper on this form before any data is attached.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
            myItemPriceDataAccess = ItemPriceDataAccess.Create(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            // Builds the debtor, creditor and price category lookups for both the grid columns and
            // the detail editors.
            SetupLookupEdit();
            // myItemPriceEntities is still null at this point, so the reference check in
            // SetItemPrice always passes and the full binding runs.
            SetItemPrice(itemPriceEntities);
        }   

      
		/// <summary>
		/// Sets up the grid's user-defined field columns for the "ItemPrice" table once the form is
		/// loaded.
		/// </summary>
		private void FormPriceBookEntry_Load(object sender, System.EventArgs e)
        {
            new UDFUtil(myDBSetting).SetupGrid(gvPriceBook, "ItemPrice");
        }

		/// <summary>
		/// Reuses an open form for another entity set. Only the setting field and the entities are
		/// replaced; the data access and authentication objects from the constructor stay as they
		/// are.
		/// </summary>
		public void StartForm(ItemPriceEntities itemPriceEntities, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            SetItemPrice(itemPriceEntities);
        }

        /// <summary>
        /// Rebinds only when a different ItemPriceEntities instance is passed; passing the same
        /// instance again skips straight to the access-right checks.
        /// </summary>
        private void SetItemPrice(ItemPriceEntities itemPriceEntities)
        {
            if (myItemPriceEntities != itemPriceEntities)
            {
                myItemPriceEntities = itemPriceEntities;
                // The grid gets the table first, so the focused row exists before
                // PriceTypeControlState and GetUtdCost read it.
                gridctrPriceBook.DataSource = myItemPriceEntities.ItemPriceTable;
                DataBinding();
                // Each rebind adds another listener on the module controller.
                InitModuleController();
                // Runs before the toggles below because it decides which key columns the grid
                // shows.
                SetFilterText();
                UseFixedPriceChanged();
                PriceTypeControlState();
                // Fills the cost tab for whichever row the grid focuses after the new data source
                // is set.
                GetUtdCost();
            }
            // Runs on every call, after SetFilterText, so the debtor and creditor column
            // visibility set here is the value that stays.
            colDebtorCode.OptionsColumn.ShowInCustomizationForm = myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_DEBTOR_PRICE");
            colDebtorCode.Visible = myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_DEBTOR_PRICE");
            // Without the view right the debtor lookup becomes read-only, so the account on a
            // debtor price row cannot be changed from the detail editor.
            luedtDebtor.Properties.ReadOnly = !myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_DEBTOR_PRICE");

            colCreditorCode.OptionsColumn.ShowInCustomizationForm = myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_CREDITOR_PRICE");
            colCreditorCode.Visible = myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_CREDITOR_PRICE");
            luedtCreditor.Properties.ReadOnly = !myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_PRICEBOOK_VIEW_CREDITOR_PRICE");
        }
        
		/// <summary>
		/// Each builder is fetched from the shared DefaultLookupEditBuilder for this setting. The
		/// grid editors and the detail editors are built separately because they are separate
		/// repository objects.
		/// </summary>
		private void SetupLookupEdit()
		{
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDebtor, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditCreditor, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.BuildLookupEdit(luedtDebtor.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(luedtCreditor.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(luedtPriceCategory.Properties, myDBSetting);
		}

		/// <summary>
		/// Shows a read-only filter box for each filter value the entities carry and hides the grid
		/// column that would repeat it. For example, ItemCode "A1" with an empty Uom shows the item
		/// filter, hides colItemCode and keeps colUom visible.
		/// </summary>
		private void SetFilterText()
        {
            if (myItemPriceEntities.ItemCode.Length == 0)
            {
                pnFilterItemCode.Visible = false;
                colItemCode.Visible = true;
            }
            else
            {
                txtFilterItemCode.EditValue = myItemPriceEntities.ItemCode;
                pnFilterItemCode.Visible = true;
                colItemCode.Visible = false;
            }

            if (myItemPriceEntities.Uom.Length == 0)
            {
                pnFilterUom.Visible = false;
                colUom.Visible = true;
            }
            else
            {
                txtFilterUom.EditValue = myItemPriceEntities.Uom;
                pnFilterUom.Visible = true;
                colUom.Visible = false;
            }

            // The price-type and description panels appear if any one of price category, debtor or
            // creditor has a value.
            if (myItemPriceEntities.PriceCategory.Length == 0 && myItemPriceEntities.Debtor.Length == 0 && myItemPriceEntities.Creditor.Length == 0)
            {
                pnFilterPriceType.Visible = false;
                pnDescription.Visible = false;
            }
            else
            {
                pnFilterPriceType.Visible = true;
                pnDescription.Visible = true;
            }

            // With no type filter flag set, all three key columns are shown, because rows of every
            // price type can appear.
            if (!myItemPriceEntities.IsFilterPriceCategory && !myItemPriceEntities.IsFilterDebtor && !myItemPriceEntities.IsFilterCreditor)
            {
                colPriceCategory.Visible = true;
                colDebtorCode.Visible = true;
                colCreditorCode.Visible = true;
                return;
            }

            // Creditor is checked before debtor, and debtor before price category, so when more
            // than one flag is set the first match decides the label and the columns.
            if (myItemPriceEntities.IsFilterCreditor)
            {
                lblFilterPriceBookType.Text = Localizer.GetString(ItemPriceStringId.Creditor);
                txtFilterPriceBookType.EditValue = myItemPriceEntities.Creditor;
                txtFilterPriceBookDesc.EditValue = myItemPriceEntities.CreditorName;
                // A specific creditor makes every row share one account, so no key column is
                // needed. With the flag set but no code, only the creditor column stays, so rows
                // for different creditors can be told apart.
                if (myItemPriceEntities.Creditor.Length != 0)
                {
                    colPriceCategory.Visible = false;
                    colDebtorCode.Visible = false;
                    colCreditorCode.Visible = false;
                }
                else
                {
                    colPriceCategory.Visible = false;
                    colDebtorCode.Visible = false;
                    colCreditorCode.Visible = true;
                }
                return;
            }

            if (myItemPriceEntities.IsFilterDebtor)
            {
                lblFilterPriceBookType.Text = Localizer.GetString(ItemPriceStringId.Debtor);
                txtFilterPriceBookType.EditValue = myItemPriceEntities.Debtor;
                txtFilterPriceBookDesc.EditValue = myItemPriceEntities.DebtorName;
                if (myItemPriceEntities.Debtor.Length != 0)
                {
                    colPriceCategory.Visible = false;
                    colDebtorCode.Visible = false;
                    colCreditorCode.Visible = false;
                }
                else
                {
                    colPriceCategory.Visible = false;
                    colDebtorCode.Visible = true;
                    colCreditorCode.Visible = false;
                }
                return;
            }

            // Reached only when IsFilterPriceCategory is the sole flag set; the same
            // specific-versus-empty rule applies, this time to the price category column.
            lblFilterPriceBookType.Text = Localizer.GetString(ItemPriceStringId.PriceCategory);
            txtFilterPriceBookType.EditValue = myItemPriceEntities.PriceCategory;
            txtFilterPriceBookDesc.EditValue = myItemPriceEntities.PriceCategoryDesc;
            if (myItemPriceEntities.PriceCategory.Length != 0)
            {
                colPriceCategory.Visible = false;
                colDebtorCode.Visible = false;
                colCreditorCode.Visible = false;
            }
            else
            {
                colPriceCategory.Visible = true;
                colDebtorCode.Visible = false;
                colCreditorCode.Visible = false;
            }
            return;
        }

        /// <summary>
        /// Clears the existing bindings first, because Windows Forms throws when a property that is
        /// already bound is bound again; without the clear, the second SetItemPrice call would
        /// fail.
        /// </summary>
        private void DataBinding()
        {
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(base.Controls);
            chkedtDelete.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Delete");
            txtItemCode.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "ItemCode");
            txtItemDesc.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "ItemDescription");
            txtUom.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "UOM");
            luedtPriceCategory.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "PriceCategory");
            // The creditor and debtor lookups are both bound to AccNo, so each row's account shows
            // in both. Only the lookup whose list contains the code resolves it, which
            // PriceTypeControlState relies on.
            luedtCreditor.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "AccNo");
            luedtDebtor.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "AccNo");
            txtSuppCustItemCode.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "SuppCustItemCode");
            txtRef.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Ref");
			txtSuppCust.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "CompanyName");
			// The check editor writes "T" or "F" into UseFixedPrice, matching the grid's check
			// column.
			chkedtUseFixedPrice.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "UseFixedPrice");
			txtFixedPrice.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "FixedPrice");
			txtFixedDiscount.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "FixedDetailDiscount");
			txtQty1.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Qty1");
			txtPrice1.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Price1");
			txtDiscount1.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "DetailDiscount1");
			txtQty2.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Qty2");
			txtPrice2.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Price2");
			txtDiscount2.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "DetailDiscount2");
			txtQty3.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Qty3");
			txtPrice3.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Price3");
			txtDiscount3.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "DetailDiscount3");
			txtQty4.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Qty4");
			txtPrice4.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "Price4");
			txtDiscount4.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "DetailDiscount4");
			txtBonusPoint.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "BonusPoint");
			txtBonusPointQty.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "BonusPointQty");
			txtFOCLevel.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "FOCLevel");
			txtFOCQty.DataBindings.Add("EditValue", myItemPriceEntities.ItemPriceTable, "FOCQty");            
        }

        /// <summary>
        /// Registers each numeric editor's bound field with a field kind, then applies the kinds to
        /// this form's controls. Creditor rows use the "PurchasePrice" kind for their price fields
        /// and other rows use "Price"; quantities always use "Quantity" and bonus points use
        /// "MemberPoint".
        /// </summary>
        private void InitFormControls(bool isCreditor)
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
          
            string priceFieldName;
            if (isCreditor)
            {
                priceFieldName = "PurchasePrice";
            }
            else
            {
                priceFieldName = "Price";
            }
            formControlUtil.AddField("FixedPrice", priceFieldName);
            formControlUtil.AddField("Price1", priceFieldName);
            formControlUtil.AddField("Qty1", "Quantity");
            formControlUtil.AddField("Price2", priceFieldName);
            formControlUtil.AddField("Qty2", "Quantity");
            formControlUtil.AddField("Price3", priceFieldName);
            formControlUtil.AddField("Qty3", "Quantity");
            formControlUtil.AddField("Price4", priceFieldName);
            formControlUtil.AddField("Qty4", "Quantity");
            formControlUtil.AddField("FOCLevel", "Quantity");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("BonusPointQty", "Quantity");
            formControlUtil.AddField("BonusPoint", "MemberPoint"); 
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Applies the module state immediately, then registers for later changes so the bonus
        /// point and FOC panels follow the module switches while the form is open.
        /// </summary>
        private void InitModuleController()
        {
            SetModuleFeature();
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
        }

        /// <summary>
        /// BeginInvoke posts SetModuleFeature to the form's UI thread, whichever thread the
        /// controller notifies on, and returns without waiting.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Each panel is shown only while its module is enabled; the bound values stay in the row
        /// when a panel is hidden.
        /// </summary>
        private void SetModuleFeature()
        {
            var moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            pnBonusPoint.Visible = moduleController.BonusPoint.Enable;
            pnFoc.Visible = moduleController.FOC.Enable;
        }

		/// <summary>
		/// Lets the entities prepare for disposal, then detaches the grid and every binding so
		/// nothing stays attached to the released table. Setting the field to null makes later
		/// Closing and KeyDown calls return early.
		/// </summary>
		private void CleanUp()
		{
            if (myItemPriceEntities != null)
            {
                myItemPriceEntities.PrepareForDispose();
            }
            myItemPriceEntities = null;
            gridctrPriceBook.DataSource = null;
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
		}

		/// <summary>
		/// Only the designer container is disposed here; the entity set is released by CleanUp from
		/// the Closing handler.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Designer-built layout. Besides the controls, it wires the grid events, button clicks,
		/// discount validation and the form's Activated, Closing, Load and KeyDown handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPriceBookEntry));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnDescription = new DevExpress.XtraEditors.PanelControl();
            this.txtFilterPriceBookDesc = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.pnFilterPriceType = new DevExpress.XtraEditors.PanelControl();
            this.txtFilterPriceBookType = new DevExpress.XtraEditors.TextEdit();
            this.lblFilterPriceBookType = new System.Windows.Forms.Label();
            this.pnFilterUom = new DevExpress.XtraEditors.PanelControl();
            this.txtFilterUom = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.pnFilterItemCode = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.txtFilterItemCode = new DevExpress.XtraEditors.TextEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridctrPriceBook = new DevExpress.XtraGrid.GridControl();
            this.gvPriceBook = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemPriceKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDebtor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCreditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuppCustItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditUsedFixedPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFixedDetailDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPointQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnMain = new DevExpress.XtraEditors.PanelControl();
            this.txtRef = new DevExpress.XtraEditors.TextEdit();
            this.txtSuppCustItemCode = new DevExpress.XtraEditors.TextEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.lblAccNoItemCode = new System.Windows.Forms.Label();
            this.pnSuppCust = new DevExpress.XtraEditors.PanelControl();
            this.txtSuppCust = new DevExpress.XtraEditors.TextEdit();
            this.lblAccNo = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lblPriceCategory = new System.Windows.Forms.Label();
            this.lblDebtor = new System.Windows.Forms.Label();
            this.luedtDebtor = new DevExpress.XtraEditors.LookUpEdit();
            this.luedtPriceCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCreditor = new System.Windows.Forms.Label();
            this.luedtCreditor = new DevExpress.XtraEditors.LookUpEdit();
            this.txtItemDesc = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.pnBonusPoint = new DevExpress.XtraEditors.PanelControl();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.txtBonusPoint = new DevExpress.XtraEditors.TextEdit();
            this.txtBonusPointQty = new DevExpress.XtraEditors.TextEdit();
            this.label70 = new System.Windows.Forms.Label();
            this.pnFoc = new DevExpress.XtraEditors.PanelControl();
            this.txtFOCLevel = new DevExpress.XtraEditors.TextEdit();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.txtFOCQty = new DevExpress.XtraEditors.TextEdit();
            this.label71 = new System.Windows.Forms.Label();
            this.pnFixedPrice = new DevExpress.XtraEditors.PanelControl();
            this.lblSuppFixedDiscount = new System.Windows.Forms.Label();
            this.lblSuppFixedPrice = new System.Windows.Forms.Label();
            this.txtFixedDiscount = new DevExpress.XtraEditors.TextEdit();
            this.txtFixedPrice = new DevExpress.XtraEditors.TextEdit();
            this.chkedtUseFixedPrice = new DevExpress.XtraEditors.CheckEdit();
            this.pnPriceByQty = new DevExpress.XtraEditors.PanelControl();
            this.txtPrice1 = new DevExpress.XtraEditors.TextEdit();
            this.txtQty1 = new DevExpress.XtraEditors.TextEdit();
            this.lblSuppDiscount = new System.Windows.Forms.Label();
            this.txtDiscount4 = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscount3 = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscount2 = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscount1 = new DevExpress.XtraEditors.TextEdit();
            this.lblSuppPriceByQty = new System.Windows.Forms.Label();
            this.lblSuppLarger4 = new System.Windows.Forms.Label();
            this.lblSuppLarger3 = new System.Windows.Forms.Label();
            this.lblSuppLarger2 = new System.Windows.Forms.Label();
            this.lblSuppLarger1 = new System.Windows.Forms.Label();
            this.lblSuppPrice = new System.Windows.Forms.Label();
            this.lblSuppQty = new System.Windows.Forms.Label();
            this.txtPrice4 = new DevExpress.XtraEditors.TextEdit();
            this.txtQty4 = new DevExpress.XtraEditors.TextEdit();
            this.txtPrice3 = new DevExpress.XtraEditors.TextEdit();
            this.txtQty3 = new DevExpress.XtraEditors.TextEdit();
            this.txtPrice2 = new DevExpress.XtraEditors.TextEdit();
            this.txtQty2 = new DevExpress.XtraEditors.TextEdit();
            this.chkedtDelete = new DevExpress.XtraEditors.CheckEdit();
            this.txtUom = new DevExpress.XtraEditors.TextEdit();
            this.txtItemCode = new DevExpress.XtraEditors.TextEdit();
            this.lblUom = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.ucUtdCost1 = new CYDETOR.TelroNex.Stock.Item.UCUtdCost();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnDescription)).BeginInit();
            this.pnDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterPriceBookDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterPriceType)).BeginInit();
            this.pnFilterPriceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterPriceBookType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterUom)).BeginInit();
            this.pnFilterUom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemCode)).BeginInit();
            this.pnFilterItemCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPriceBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUsedFixedPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMain)).BeginInit();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCustItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSuppCust)).BeginInit();
            this.pnSuppCust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCust.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtDebtor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCreditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBonusPoint)).BeginInit();
            this.pnBonusPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPointQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFoc)).BeginInit();
            this.pnFoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFixedPrice)).BeginInit();
            this.pnFixedPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseFixedPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnPriceByQty)).BeginInit();
            this.pnPriceByQty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 0;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.bar2, "bar2");
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pnDescription);
            this.panelControl1.Controls.Add(this.pnFilterPriceType);
            this.panelControl1.Controls.Add(this.pnFilterUom);
            this.panelControl1.Controls.Add(this.pnFilterItemCode);
            this.panelControl1.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // pnDescription
            // 
            this.pnDescription.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnDescription.Controls.Add(this.txtFilterPriceBookDesc);
            this.pnDescription.Controls.Add(this.label4);
            resources.ApplyResources(this.pnDescription, "pnDescription");
            this.pnDescription.Name = "pnDescription";
            // 
            // txtFilterPriceBookDesc
            // 
            resources.ApplyResources(this.txtFilterPriceBookDesc, "txtFilterPriceBookDesc");
            this.txtFilterPriceBookDesc.Name = "txtFilterPriceBookDesc";
            this.txtFilterPriceBookDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterPriceBookDesc.Properties.Appearance.BackColor")));
            this.txtFilterPriceBookDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterPriceBookDesc.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pnFilterPriceType
            // 
            this.pnFilterPriceType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterPriceType.Controls.Add(this.txtFilterPriceBookType);
            this.pnFilterPriceType.Controls.Add(this.lblFilterPriceBookType);
            resources.ApplyResources(this.pnFilterPriceType, "pnFilterPriceType");
            this.pnFilterPriceType.Name = "pnFilterPriceType";
            // 
            // txtFilterPriceBookType
            // 
            resources.ApplyResources(this.txtFilterPriceBookType, "txtFilterPriceBookType");
            this.txtFilterPriceBookType.Name = "txtFilterPriceBookType";
            this.txtFilterPriceBookType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterPriceBookType.Properties.Appearance.BackColor")));
            this.txtFilterPriceBookType.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterPriceBookType.Properties.ReadOnly = true;
            // 
            // lblFilterPriceBookType
            // 
            resources.ApplyResources(this.lblFilterPriceBookType, "lblFilterPriceBookType");
            this.lblFilterPriceBookType.Name = "lblFilterPriceBookType";
            // 
            // pnFilterUom
            // 
            this.pnFilterUom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterUom.Controls.Add(this.txtFilterUom);
            this.pnFilterUom.Controls.Add(this.label3);
            resources.ApplyResources(this.pnFilterUom, "pnFilterUom");
            this.pnFilterUom.Name = "pnFilterUom";
            // 
            // txtFilterUom
            // 
            resources.ApplyResources(this.txtFilterUom, "txtFilterUom");
            this.txtFilterUom.Name = "txtFilterUom";
            this.txtFilterUom.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterUom.Properties.Appearance.BackColor")));
            this.txtFilterUom.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterUom.Properties.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pnFilterItemCode
            // 
            this.pnFilterItemCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterItemCode.Controls.Add(this.label6);
            this.pnFilterItemCode.Controls.Add(this.txtFilterItemCode);
            resources.ApplyResources(this.pnFilterItemCode, "pnFilterItemCode");
            this.pnFilterItemCode.Name = "pnFilterItemCode";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtFilterItemCode
            // 
            resources.ApplyResources(this.txtFilterItemCode, "txtFilterItemCode");
            this.txtFilterItemCode.Name = "txtFilterItemCode";
            this.txtFilterItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtFilterItemCode.Properties.Appearance.BackColor")));
            this.txtFilterItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtFilterItemCode.Properties.ReadOnly = true;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.Name = "panelControl7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sbtnOk);
            this.panelControl2.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // sbtnOk
            // 
            resources.ApplyResources(this.sbtnOk, "sbtnOk");
            this.sbtnOk.Name = "sbtnOk";
            this.sbtnOk.Click += new System.EventHandler(this.sbtnOk_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // gridctrPriceBook
            // 
            resources.ApplyResources(this.gridctrPriceBook, "gridctrPriceBook");
            // 
            // gridctrPriceBook.EmbeddedNavigator
            // 
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrPriceBook.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrPriceBook.MainView = this.gvPriceBook;
            this.gridctrPriceBook.Name = "gridctrPriceBook";
            this.gridctrPriceBook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditUsedFixedPrice,
            this.repositoryItemLookUpEditDebtor,
            this.repositoryItemLookUpEditCreditor});
            this.gridctrPriceBook.UseEmbeddedNavigator = true;
            this.gridctrPriceBook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPriceBook});
            // 
            // gvPriceBook
            // 
            this.gvPriceBook.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDelete,
            this.colItemPriceKey,
            this.colItemCode,
            this.colItemDescription,
            this.colUom,
            this.colPriceCategory,
            this.colDebtorCode,
            this.colCreditorCode,
            this.colCompanyName,
            this.colCurrencyCode,
            this.colSuppCustItemCode,
            this.colRef,
            this.colUseFixedPrice,
            this.colFixedPrice,
            this.colFixedDetailDiscount,
            this.colQty1,
            this.colPrice1,
            this.colDetailDiscount1,
            this.colQty2,
            this.colPrice2,
            this.colDetailDiscount2,
            this.colQty3,
            this.colPrice3,
            this.colDetailDiscount3,
            this.colQty4,
            this.colPrice4,
            this.colDetailDiscount4,
            this.colFOCLevel,
            this.colFOCQty,
            this.colBonusPointQty,
            this.colBonusPoint,
            this.colLastUpdate});
            this.gvPriceBook.GridControl = this.gridctrPriceBook;
            this.gvPriceBook.Name = "gvPriceBook";
            this.gvPriceBook.OptionsView.ColumnAutoWidth = false;
            this.gvPriceBook.OptionsView.ShowGroupPanel = false;
            this.gvPriceBook.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPriceBook_FocusedRowChanged);
            this.gvPriceBook.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvPriceBook_FocusedColumnChanged);
            this.gvPriceBook.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvPriceBook_ValidatingEditor);
            // 
            // colDelete
            // 
            resources.ApplyResources(this.colDelete, "colDelete");
            this.colDelete.FieldName = "Delete";
            this.colDelete.Name = "colDelete";
            // 
            // colItemPriceKey
            // 
            resources.ApplyResources(this.colItemPriceKey, "colItemPriceKey");
            this.colItemPriceKey.FieldName = "ItemPriceKey";
            this.colItemPriceKey.Name = "colItemPriceKey";
            this.colItemPriceKey.OptionsColumn.AllowEdit = false;
            this.colItemPriceKey.OptionsColumn.ReadOnly = true;
            this.colItemPriceKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "ItemDescription";
            this.colItemDescription.Name = "colItemDescription";
            this.colItemDescription.OptionsColumn.AllowEdit = false;
            this.colItemDescription.OptionsColumn.ReadOnly = true;
            // 
            // colUom
            // 
            resources.ApplyResources(this.colUom, "colUom");
            this.colUom.FieldName = "UOM";
            this.colUom.Name = "colUom";
            this.colUom.OptionsColumn.AllowEdit = false;
            this.colUom.OptionsColumn.ReadOnly = true;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowEdit = false;
            this.colPriceCategory.OptionsColumn.ReadOnly = true;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.ColumnEdit = this.repositoryItemLookUpEditDebtor;
            this.colDebtorCode.FieldName = "AccNo";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            this.colDebtorCode.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEditDebtor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtor, "repositoryItemLookUpEditDebtor");
            this.repositoryItemLookUpEditDebtor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtor.Buttons"))))});
            this.repositoryItemLookUpEditDebtor.Name = "repositoryItemLookUpEditDebtor";
            // 
            // colCreditorCode
            // 
            resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
            this.colCreditorCode.ColumnEdit = this.repositoryItemLookUpEditCreditor;
            this.colCreditorCode.FieldName = "AccNo";
            this.colCreditorCode.Name = "colCreditorCode";
            this.colCreditorCode.OptionsColumn.AllowEdit = false;
            this.colCreditorCode.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemLookUpEditCreditor
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCreditor, "repositoryItemLookUpEditCreditor");
            this.repositoryItemLookUpEditCreditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditor.Buttons"))))});
            this.repositoryItemLookUpEditCreditor.Name = "repositoryItemLookUpEditCreditor";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.ReadOnly = true;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // colSuppCustItemCode
            // 
            resources.ApplyResources(this.colSuppCustItemCode, "colSuppCustItemCode");
            this.colSuppCustItemCode.FieldName = "SuppCustItemCode";
            this.colSuppCustItemCode.Name = "colSuppCustItemCode";
            // 
            // colRef
            // 
            resources.ApplyResources(this.colRef, "colRef");
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            // 
            // colUseFixedPrice
            // 
            resources.ApplyResources(this.colUseFixedPrice, "colUseFixedPrice");
            this.colUseFixedPrice.ColumnEdit = this.repositoryItemCheckEditUsedFixedPrice;
            this.colUseFixedPrice.FieldName = "UseFixedPrice";
            this.colUseFixedPrice.Name = "colUseFixedPrice";
            // 
            // repositoryItemCheckEditUsedFixedPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEditUsedFixedPrice, "repositoryItemCheckEditUsedFixedPrice");
            this.repositoryItemCheckEditUsedFixedPrice.Name = "repositoryItemCheckEditUsedFixedPrice";
            this.repositoryItemCheckEditUsedFixedPrice.ValueChecked = "T";
            this.repositoryItemCheckEditUsedFixedPrice.ValueUnchecked = "F";
            this.repositoryItemCheckEditUsedFixedPrice.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditUsedFixedPrice_CheckedChanged);
            // 
            // colFixedPrice
            // 
            resources.ApplyResources(this.colFixedPrice, "colFixedPrice");
            this.colFixedPrice.FieldName = "FixedPrice";
            this.colFixedPrice.Name = "colFixedPrice";
            // 
            // colFixedDetailDiscount
            // 
            resources.ApplyResources(this.colFixedDetailDiscount, "colFixedDetailDiscount");
            this.colFixedDetailDiscount.FieldName = "FixedDetailDiscount";
            this.colFixedDetailDiscount.Name = "colFixedDetailDiscount";
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty1";
            this.colQty1.Name = "colQty1";
            // 
            // colPrice1
            // 
            resources.ApplyResources(this.colPrice1, "colPrice1");
            this.colPrice1.FieldName = "Price1";
            this.colPrice1.Name = "colPrice1";
            // 
            // colDetailDiscount1
            // 
            resources.ApplyResources(this.colDetailDiscount1, "colDetailDiscount1");
            this.colDetailDiscount1.FieldName = "DetailDiscount1";
            this.colDetailDiscount1.Name = "colDetailDiscount1";
            // 
            // colQty2
            // 
            resources.ApplyResources(this.colQty2, "colQty2");
            this.colQty2.FieldName = "Qty2";
            this.colQty2.Name = "colQty2";
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            // 
            // colDetailDiscount2
            // 
            resources.ApplyResources(this.colDetailDiscount2, "colDetailDiscount2");
            this.colDetailDiscount2.FieldName = "DetailDiscount2";
            this.colDetailDiscount2.Name = "colDetailDiscount2";
            // 
            // colQty3
            // 
            resources.ApplyResources(this.colQty3, "colQty3");
            this.colQty3.FieldName = "Qty3";
            this.colQty3.Name = "colQty3";
            // 
            // colPrice3
            // 
            resources.ApplyResources(this.colPrice3, "colPrice3");
            this.colPrice3.FieldName = "Price3";
            this.colPrice3.Name = "colPrice3";
            // 
            // colDetailDiscount3
            // 
            resources.ApplyResources(this.colDetailDiscount3, "colDetailDiscount3");
            this.colDetailDiscount3.FieldName = "DetailDiscount3";
            this.colDetailDiscount3.Name = "colDetailDiscount3";
            // 
            // colQty4
            // 
            resources.ApplyResources(this.colQty4, "colQty4");
            this.colQty4.FieldName = "Qty4";
            this.colQty4.Name = "colQty4";
            // 
            // colPrice4
            // 
            resources.ApplyResources(this.colPrice4, "colPrice4");
            this.colPrice4.FieldName = "Price4";
            this.colPrice4.Name = "colPrice4";
            // 
            // colDetailDiscount4
            // 
            resources.ApplyResources(this.colDetailDiscount4, "colDetailDiscount4");
            this.colDetailDiscount4.FieldName = "DetailDiscount4";
            this.colDetailDiscount4.Name = "colDetailDiscount4";
            // 
            // colFOCLevel
            // 
            resources.ApplyResources(this.colFOCLevel, "colFOCLevel");
            this.colFOCLevel.FieldName = "FOCLevel";
            this.colFOCLevel.Name = "colFOCLevel";
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            // 
            // colBonusPointQty
            // 
            resources.ApplyResources(this.colBonusPointQty, "colBonusPointQty");
            this.colBonusPointQty.FieldName = "BonusPointQty";
            this.colBonusPointQty.Name = "colBonusPointQty";
            // 
            // colBonusPoint
            // 
            resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
            this.colBonusPoint.FieldName = "BonusPoint";
            this.colBonusPoint.Name = "colBonusPoint";
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.FieldName = "LastUpdate";
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            this.colLastUpdate.OptionsColumn.ReadOnly = true;
            // 
            // pnMain
            // 
            this.pnMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMain.Controls.Add(this.txtRef);
            this.pnMain.Controls.Add(this.txtSuppCustItemCode);
            this.pnMain.Controls.Add(this.label22);
            this.pnMain.Controls.Add(this.lblAccNoItemCode);
            this.pnMain.Controls.Add(this.pnSuppCust);
            this.pnMain.Controls.Add(this.panelControl4);
            this.pnMain.Controls.Add(this.txtItemDesc);
            this.pnMain.Controls.Add(this.label5);
            this.pnMain.Controls.Add(this.panelControl3);
            this.pnMain.Controls.Add(this.txtUom);
            this.pnMain.Controls.Add(this.txtItemCode);
            this.pnMain.Controls.Add(this.lblUom);
            this.pnMain.Controls.Add(this.label2);
            resources.ApplyResources(this.pnMain, "pnMain");
            this.pnMain.Name = "pnMain";
            // 
            // txtRef
            // 
            resources.ApplyResources(this.txtRef, "txtRef");
            this.txtRef.Name = "txtRef";
            // 
            // txtSuppCustItemCode
            // 
            resources.ApplyResources(this.txtSuppCustItemCode, "txtSuppCustItemCode");
            this.txtSuppCustItemCode.Name = "txtSuppCustItemCode";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // lblAccNoItemCode
            // 
            resources.ApplyResources(this.lblAccNoItemCode, "lblAccNoItemCode");
            this.lblAccNoItemCode.Name = "lblAccNoItemCode";
            // 
            // pnSuppCust
            // 
            this.pnSuppCust.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSuppCust.Controls.Add(this.txtSuppCust);
            this.pnSuppCust.Controls.Add(this.lblAccNo);
            resources.ApplyResources(this.pnSuppCust, "pnSuppCust");
            this.pnSuppCust.Name = "pnSuppCust";
            // 
            // txtSuppCust
            // 
            resources.ApplyResources(this.txtSuppCust, "txtSuppCust");
            this.txtSuppCust.Name = "txtSuppCust";
            this.txtSuppCust.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtSuppCust.Properties.Appearance.BackColor")));
            this.txtSuppCust.Properties.Appearance.Options.UseBackColor = true;
            this.txtSuppCust.Properties.ReadOnly = true;
            // 
            // lblAccNo
            // 
            resources.ApplyResources(this.lblAccNo, "lblAccNo");
            this.lblAccNo.Name = "lblAccNo";
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor")));
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.lblPriceCategory);
            this.panelControl4.Controls.Add(this.lblDebtor);
            this.panelControl4.Controls.Add(this.luedtDebtor);
            this.panelControl4.Controls.Add(this.luedtPriceCategory);
            this.panelControl4.Controls.Add(this.lblCreditor);
            this.panelControl4.Controls.Add(this.luedtCreditor);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            // 
            // lblPriceCategory
            // 
            resources.ApplyResources(this.lblPriceCategory, "lblPriceCategory");
            this.lblPriceCategory.Name = "lblPriceCategory";
            // 
            // lblDebtor
            // 
            resources.ApplyResources(this.lblDebtor, "lblDebtor");
            this.lblDebtor.Name = "lblDebtor";
            // 
            // luedtDebtor
            // 
            resources.ApplyResources(this.luedtDebtor, "luedtDebtor");
            this.luedtDebtor.Name = "luedtDebtor";
            this.luedtDebtor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luedtDebtor.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("luedtDebtor.Properties.Appearance.BackColor")));
            this.luedtDebtor.Properties.Appearance.Options.UseBackColor = true;
            this.luedtDebtor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtDebtor.Properties.Buttons"))), resources.GetString("luedtDebtor.Properties.Buttons1"), ((int)(resources.GetObject("luedtDebtor.Properties.Buttons2"))), ((bool)(resources.GetObject("luedtDebtor.Properties.Buttons3"))), ((bool)(resources.GetObject("luedtDebtor.Properties.Buttons4"))), ((bool)(resources.GetObject("luedtDebtor.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("luedtDebtor.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("luedtDebtor.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject3)), resources.GetString("luedtDebtor.Properties.Buttons8"), resources.GetObject("luedtDebtor.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("luedtDebtor.Properties.Buttons10"))), ((bool)(resources.GetObject("luedtDebtor.Properties.Buttons11"))))});
            this.luedtDebtor.Properties.NullText = resources.GetString("luedtDebtor.Properties.NullText");
            this.luedtDebtor.Properties.PopupWidth = 350;
            // 
            // luedtPriceCategory
            // 
            resources.ApplyResources(this.luedtPriceCategory, "luedtPriceCategory");
            this.luedtPriceCategory.Name = "luedtPriceCategory";
            this.luedtPriceCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luedtPriceCategory.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("luedtPriceCategory.Properties.Appearance.BackColor")));
            this.luedtPriceCategory.Properties.Appearance.Options.UseBackColor = true;
            this.luedtPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtPriceCategory.Properties.Buttons"))), resources.GetString("luedtPriceCategory.Properties.Buttons1"), ((int)(resources.GetObject("luedtPriceCategory.Properties.Buttons2"))), ((bool)(resources.GetObject("luedtPriceCategory.Properties.Buttons3"))), ((bool)(resources.GetObject("luedtPriceCategory.Properties.Buttons4"))), ((bool)(resources.GetObject("luedtPriceCategory.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("luedtPriceCategory.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("luedtPriceCategory.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject1)), resources.GetString("luedtPriceCategory.Properties.Buttons8"), resources.GetObject("luedtPriceCategory.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("luedtPriceCategory.Properties.Buttons10"))), ((bool)(resources.GetObject("luedtPriceCategory.Properties.Buttons11"))))});
            this.luedtPriceCategory.Properties.NullText = resources.GetString("luedtPriceCategory.Properties.NullText");
            this.luedtPriceCategory.Properties.PopupWidth = 350;
            this.luedtPriceCategory.Properties.ReadOnly = true;
            // 
            // lblCreditor
            // 
            resources.ApplyResources(this.lblCreditor, "lblCreditor");
            this.lblCreditor.Name = "lblCreditor";
            // 
            // luedtCreditor
            // 
            resources.ApplyResources(this.luedtCreditor, "luedtCreditor");
            this.luedtCreditor.Name = "luedtCreditor";
            this.luedtCreditor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.luedtCreditor.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("luedtCreditor.Properties.Appearance.BackColor")));
            this.luedtCreditor.Properties.Appearance.Options.UseBackColor = true;
            this.luedtCreditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCreditor.Properties.Buttons"))), resources.GetString("luedtCreditor.Properties.Buttons1"), ((int)(resources.GetObject("luedtCreditor.Properties.Buttons2"))), ((bool)(resources.GetObject("luedtCreditor.Properties.Buttons3"))), ((bool)(resources.GetObject("luedtCreditor.Properties.Buttons4"))), ((bool)(resources.GetObject("luedtCreditor.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("luedtCreditor.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("luedtCreditor.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), ((DevExpress.Utils.AppearanceObject)(serializableAppearanceObject2)), resources.GetString("luedtCreditor.Properties.Buttons8"), resources.GetObject("luedtCreditor.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("luedtCreditor.Properties.Buttons10"))), ((bool)(resources.GetObject("luedtCreditor.Properties.Buttons11"))))});
            this.luedtCreditor.Properties.NullText = resources.GetString("luedtCreditor.Properties.NullText");
            this.luedtCreditor.Properties.PopupWidth = 350;
            // 
            // txtItemDesc
            // 
            resources.ApplyResources(this.txtItemDesc, "txtItemDesc");
            this.txtItemDesc.Name = "txtItemDesc";
            this.txtItemDesc.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemDesc.Properties.Appearance.BackColor")));
            this.txtItemDesc.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemDesc.Properties.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.pnBonusPoint);
            this.panelControl3.Controls.Add(this.pnFoc);
            this.panelControl3.Controls.Add(this.pnFixedPrice);
            this.panelControl3.Controls.Add(this.chkedtUseFixedPrice);
            this.panelControl3.Controls.Add(this.pnPriceByQty);
            this.panelControl3.Controls.Add(this.chkedtDelete);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // pnBonusPoint
            // 
            this.pnBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBonusPoint.Controls.Add(this.label66);
            this.pnBonusPoint.Controls.Add(this.label67);
            this.pnBonusPoint.Controls.Add(this.txtBonusPoint);
            this.pnBonusPoint.Controls.Add(this.txtBonusPointQty);
            this.pnBonusPoint.Controls.Add(this.label70);
            resources.ApplyResources(this.pnBonusPoint, "pnBonusPoint");
            this.pnBonusPoint.Name = "pnBonusPoint";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // txtBonusPoint
            // 
            resources.ApplyResources(this.txtBonusPoint, "txtBonusPoint");
            this.txtBonusPoint.Name = "txtBonusPoint";
            // 
            // txtBonusPointQty
            // 
            resources.ApplyResources(this.txtBonusPointQty, "txtBonusPointQty");
            this.txtBonusPointQty.Name = "txtBonusPointQty";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // pnFoc
            // 
            this.pnFoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFoc.Controls.Add(this.txtFOCLevel);
            this.pnFoc.Controls.Add(this.label68);
            this.pnFoc.Controls.Add(this.label69);
            this.pnFoc.Controls.Add(this.txtFOCQty);
            this.pnFoc.Controls.Add(this.label71);
            resources.ApplyResources(this.pnFoc, "pnFoc");
            this.pnFoc.Name = "pnFoc";
            // 
            // txtFOCLevel
            // 
            resources.ApplyResources(this.txtFOCLevel, "txtFOCLevel");
            this.txtFOCLevel.Name = "txtFOCLevel";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // txtFOCQty
            // 
            resources.ApplyResources(this.txtFOCQty, "txtFOCQty");
            this.txtFOCQty.Name = "txtFOCQty";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // pnFixedPrice
            // 
            this.pnFixedPrice.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFixedPrice.Controls.Add(this.lblSuppFixedDiscount);
            this.pnFixedPrice.Controls.Add(this.lblSuppFixedPrice);
            this.pnFixedPrice.Controls.Add(this.txtFixedDiscount);
            this.pnFixedPrice.Controls.Add(this.txtFixedPrice);
            resources.ApplyResources(this.pnFixedPrice, "pnFixedPrice");
            this.pnFixedPrice.Name = "pnFixedPrice";
            // 
            // lblSuppFixedDiscount
            // 
            resources.ApplyResources(this.lblSuppFixedDiscount, "lblSuppFixedDiscount");
            this.lblSuppFixedDiscount.Name = "lblSuppFixedDiscount";
            // 
            // lblSuppFixedPrice
            // 
            resources.ApplyResources(this.lblSuppFixedPrice, "lblSuppFixedPrice");
            this.lblSuppFixedPrice.Name = "lblSuppFixedPrice";
            // 
            // txtFixedDiscount
            // 
            resources.ApplyResources(this.txtFixedDiscount, "txtFixedDiscount");
            this.txtFixedDiscount.Name = "txtFixedDiscount";
            this.txtFixedDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtFixedPrice
            // 
            resources.ApplyResources(this.txtFixedPrice, "txtFixedPrice");
            this.txtFixedPrice.Name = "txtFixedPrice";
            // 
            // chkedtUseFixedPrice
            // 
            resources.ApplyResources(this.chkedtUseFixedPrice, "chkedtUseFixedPrice");
            this.chkedtUseFixedPrice.Name = "chkedtUseFixedPrice";
            this.chkedtUseFixedPrice.Properties.Caption = resources.GetString("chkedtUseFixedPrice.Properties.Caption");
            this.chkedtUseFixedPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtUseFixedPrice.Properties.ValueChecked = "T";
            this.chkedtUseFixedPrice.Properties.ValueUnchecked = "F";
            this.chkedtUseFixedPrice.CheckedChanged += new System.EventHandler(this.chkedtUseFixedPrice_CheckedChanged);
            // 
            // pnPriceByQty
            // 
            this.pnPriceByQty.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPriceByQty.Controls.Add(this.txtPrice1);
            this.pnPriceByQty.Controls.Add(this.txtQty1);
            this.pnPriceByQty.Controls.Add(this.lblSuppDiscount);
            this.pnPriceByQty.Controls.Add(this.txtDiscount4);
            this.pnPriceByQty.Controls.Add(this.txtDiscount3);
            this.pnPriceByQty.Controls.Add(this.txtDiscount2);
            this.pnPriceByQty.Controls.Add(this.txtDiscount1);
            this.pnPriceByQty.Controls.Add(this.lblSuppPriceByQty);
            this.pnPriceByQty.Controls.Add(this.lblSuppLarger4);
            this.pnPriceByQty.Controls.Add(this.lblSuppLarger3);
            this.pnPriceByQty.Controls.Add(this.lblSuppLarger2);
            this.pnPriceByQty.Controls.Add(this.lblSuppLarger1);
            this.pnPriceByQty.Controls.Add(this.lblSuppPrice);
            this.pnPriceByQty.Controls.Add(this.lblSuppQty);
            this.pnPriceByQty.Controls.Add(this.txtPrice4);
            this.pnPriceByQty.Controls.Add(this.txtQty4);
            this.pnPriceByQty.Controls.Add(this.txtPrice3);
            this.pnPriceByQty.Controls.Add(this.txtQty3);
            this.pnPriceByQty.Controls.Add(this.txtPrice2);
            this.pnPriceByQty.Controls.Add(this.txtQty2);
            resources.ApplyResources(this.pnPriceByQty, "pnPriceByQty");
            this.pnPriceByQty.Name = "pnPriceByQty";
            // 
            // txtPrice1
            // 
            resources.ApplyResources(this.txtPrice1, "txtPrice1");
            this.txtPrice1.Name = "txtPrice1";
            // 
            // txtQty1
            // 
            resources.ApplyResources(this.txtQty1, "txtQty1");
            this.txtQty1.Name = "txtQty1";
            // 
            // lblSuppDiscount
            // 
            resources.ApplyResources(this.lblSuppDiscount, "lblSuppDiscount");
            this.lblSuppDiscount.Name = "lblSuppDiscount";
            // 
            // txtDiscount4
            // 
            resources.ApplyResources(this.txtDiscount4, "txtDiscount4");
            this.txtDiscount4.Name = "txtDiscount4";
            this.txtDiscount4.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtDiscount3
            // 
            resources.ApplyResources(this.txtDiscount3, "txtDiscount3");
            this.txtDiscount3.Name = "txtDiscount3";
            this.txtDiscount3.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtDiscount2
            // 
            resources.ApplyResources(this.txtDiscount2, "txtDiscount2");
            this.txtDiscount2.Name = "txtDiscount2";
            this.txtDiscount2.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtDiscount1
            // 
            resources.ApplyResources(this.txtDiscount1, "txtDiscount1");
            this.txtDiscount1.Name = "txtDiscount1";
            this.txtDiscount1.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // lblSuppPriceByQty
            // 
            resources.ApplyResources(this.lblSuppPriceByQty, "lblSuppPriceByQty");
            this.lblSuppPriceByQty.Name = "lblSuppPriceByQty";
            // 
            // lblSuppLarger4
            // 
            resources.ApplyResources(this.lblSuppLarger4, "lblSuppLarger4");
            this.lblSuppLarger4.Name = "lblSuppLarger4";
            // 
            // lblSuppLarger3
            // 
            resources.ApplyResources(this.lblSuppLarger3, "lblSuppLarger3");
            this.lblSuppLarger3.Name = "lblSuppLarger3";
            // 
            // lblSuppLarger2
            // 
            resources.ApplyResources(this.lblSuppLarger2, "lblSuppLarger2");
            this.lblSuppLarger2.Name = "lblSuppLarger2";
            // 
            // lblSuppLarger1
            // 
            resources.ApplyResources(this.lblSuppLarger1, "lblSuppLarger1");
            this.lblSuppLarger1.Name = "lblSuppLarger1";
            // 
            // lblSuppPrice
            // 
            resources.ApplyResources(this.lblSuppPrice, "lblSuppPrice");
            this.lblSuppPrice.Name = "lblSuppPrice";
            // 
            // lblSuppQty
            // 
            resources.ApplyResources(this.lblSuppQty, "lblSuppQty");
            this.lblSuppQty.Name = "lblSuppQty";
            // 
            // txtPrice4
            // 
            resources.ApplyResources(this.txtPrice4, "txtPrice4");
            this.txtPrice4.Name = "txtPrice4";
            // 
            // txtQty4
            // 
            resources.ApplyResources(this.txtQty4, "txtQty4");
            this.txtQty4.Name = "txtQty4";
            // 
            // txtPrice3
            // 
            resources.ApplyResources(this.txtPrice3, "txtPrice3");
            this.txtPrice3.Name = "txtPrice3";
            // 
            // txtQty3
            // 
            resources.ApplyResources(this.txtQty3, "txtQty3");
            this.txtQty3.Name = "txtQty3";
            // 
            // txtPrice2
            // 
            resources.ApplyResources(this.txtPrice2, "txtPrice2");
            this.txtPrice2.Name = "txtPrice2";
            // 
            // txtQty2
            // 
            resources.ApplyResources(this.txtQty2, "txtQty2");
            this.txtQty2.Name = "txtQty2";
            // 
            // chkedtDelete
            // 
            resources.ApplyResources(this.chkedtDelete, "chkedtDelete");
            this.chkedtDelete.Name = "chkedtDelete";
            this.chkedtDelete.Properties.Caption = resources.GetString("chkedtDelete.Properties.Caption");
            // 
            // txtUom
            // 
            resources.ApplyResources(this.txtUom, "txtUom");
            this.txtUom.Name = "txtUom";
            this.txtUom.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtUom.Properties.Appearance.BackColor")));
            this.txtUom.Properties.Appearance.Options.UseBackColor = true;
            this.txtUom.Properties.ReadOnly = true;
            // 
            // txtItemCode
            // 
            resources.ApplyResources(this.txtItemCode, "txtItemCode");
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("txtItemCode.Properties.Appearance.BackColor")));
            this.txtItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.txtItemCode.Properties.ReadOnly = true;
            // 
            // lblUom
            // 
            resources.ApplyResources(this.lblUom, "lblUom");
            this.lblUom.Name = "lblUom";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.pnMain);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.ucUtdCost1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // ucUtdCost1
            // 
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";
            // 
            // FormPriceBookEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridctrPriceBook);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormPriceBookEntry";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormPriceBookEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPriceBookEntry_Closing);
            this.Load += new System.EventHandler(this.FormPriceBookEntry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPriceBookEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnDescription)).EndInit();
            this.pnDescription.ResumeLayout(false);
            this.pnDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterPriceBookDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterPriceType)).EndInit();
            this.pnFilterPriceType.ResumeLayout(false);
            this.pnFilterPriceType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterPriceBookType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterUom)).EndInit();
            this.pnFilterUom.ResumeLayout(false);
            this.pnFilterUom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterItemCode)).EndInit();
            this.pnFilterItemCode.ResumeLayout(false);
            this.pnFilterItemCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridctrPriceBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPriceBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUsedFixedPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMain)).EndInit();
            this.pnMain.ResumeLayout(false);
            this.pnMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCustItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSuppCust)).EndInit();
            this.pnSuppCust.ResumeLayout(false);
            this.pnSuppCust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuppCust.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luedtDebtor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtCreditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBonusPoint)).EndInit();
            this.pnBonusPoint.ResumeLayout(false);
            this.pnBonusPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBonusPointQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFoc)).EndInit();
            this.pnFoc.ResumeLayout(false);
            this.pnFoc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFixedPrice)).EndInit();
            this.pnFixedPrice.ResumeLayout(false);
            this.pnFixedPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseFixedPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnPriceByQty)).EndInit();
            this.pnPriceByQty.ResumeLayout(false);
            this.pnPriceByQty.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQty2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Ends the current edit on the table's binding manager, so a value typed into a detail
        /// editor reaches the row. It then asks the grid view to commit its active editor. Save and
        /// HasChanged see pending edits only after this runs.
        /// </summary>
        void AcceptEdit()
        {
            if (myItemPriceEntities != null)
            {
                this.BindingContext[myItemPriceEntities.ItemPriceTable].EndCurrentEdit();
            }
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPriceBook);
        }

		/// <summary>
		/// Reads the detail check editor, not the grid cell. Checked enables the fixed price and
		/// discount and locks the four quantity, price and discount tiers in both the panel and the
		/// grid; unchecked does the reverse.
		/// </summary>
		private void UseFixedPriceChanged()
		{
			if (chkedtUseFixedPrice.Checked)
			{
				pnFixedPrice.Enabled = true;
				pnPriceByQty.Enabled = false;
				colFixedDetailDiscount.OptionsColumn.ReadOnly = false;
				colFixedPrice.OptionsColumn.ReadOnly = false;
				colDetailDiscount1.OptionsColumn.ReadOnly = true;
				colDetailDiscount2.OptionsColumn.ReadOnly = true;
				colDetailDiscount3.OptionsColumn.ReadOnly = true;
				colDetailDiscount4.OptionsColumn.ReadOnly = true;
				colPrice1.OptionsColumn.ReadOnly = true;
				colPrice2.OptionsColumn.ReadOnly = true;
				colPrice3.OptionsColumn.ReadOnly = true;
				colPrice4.OptionsColumn.ReadOnly = true;
				colQty1.OptionsColumn.ReadOnly = true;
				colQty2.OptionsColumn.ReadOnly = true;
				colQty3.OptionsColumn.ReadOnly = true;
				colQty4.OptionsColumn.ReadOnly = true;
			}
			else
			{
				pnFixedPrice.Enabled = false;
				pnPriceByQty.Enabled = true;
				colFixedDetailDiscount.OptionsColumn.ReadOnly = true;
				colFixedPrice.OptionsColumn.ReadOnly = true;
				colDetailDiscount1.OptionsColumn.ReadOnly = false;
				colDetailDiscount2.OptionsColumn.ReadOnly = false;
				colDetailDiscount3.OptionsColumn.ReadOnly = false;
				colDetailDiscount4.OptionsColumn.ReadOnly = false;
				colPrice1.OptionsColumn.ReadOnly = false;
				colPrice2.OptionsColumn.ReadOnly = false;
				colPrice3.OptionsColumn.ReadOnly = false;
				colPrice4.OptionsColumn.ReadOnly = false;
				colQty1.OptionsColumn.ReadOnly = false;
				colQty2.OptionsColumn.ReadOnly = false;
				colQty3.OptionsColumn.ReadOnly = false;
				colQty4.OptionsColumn.ReadOnly = false;
			} 
        }

        /// <summary>
        /// A negative focused row handle means no data row is focused, so the labels are left as
        /// they are.
        /// </summary>
        private void PriceTypeControlState()
        {
            if (gvPriceBook.FocusedRowHandle < 0)
            {
                return;
            }

            DataRow dataRow = gvPriceBook.GetDataRow(gvPriceBook.FocusedRowHandle);
            if (dataRow != null)
            {
                // A row with no price category belongs to an account. For example, if AccNo
                // matches an entry in the creditor list, luedtCreditor.ItemIndex is 0 or more and
                // the creditor labels and purchase price formats are used; otherwise the row is
                // treated as a debtor price.
                if (dataRow["PriceCategory"] == DBNull.Value)
                {
                    pnSuppCust.Visible = true;
                    if (luedtCreditor.ItemIndex >= 0)
                    {
                        lblAccNo.Text = Localizer.GetString(ItemPriceStringId.Creditor);
                        lblAccNoItemCode.Text = Localizer.GetString(ItemPriceStringId.CreditorItemCode);
                        InitFormControls(true);
                    }
                    else
                    {
                        lblAccNo.Text = Localizer.GetString(ItemPriceStringId.Debtor);
                        lblAccNoItemCode.Text = Localizer.GetString(ItemPriceStringId.DebtorItemCode);
                        InitFormControls(false);
                    }

                }
                else
                {
                    // Price category rows hide the account panel and keep whatever field formats
                    // the last account row applied.
                    pnSuppCust.Visible = false;
                    lblAccNoItemCode.Text = Localizer.GetString(ItemPriceStringId.PriceCategoryItemCode);
                }
            }
        }

        /// <summary>
        /// Runs the fixed-price toggle first because the bound check editor already shows the new
        /// row's value; the price-type labels and the cost tab follow.
        /// </summary>
        private void gvPriceBook_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
            UseFixedPriceChanged();
		    PriceTypeControlState();
            GetUtdCost();
		}

        /// <summary>
        /// The cost control is initialised with the setting on the first focused row and only
        /// reloaded with the row's item code and UOM after that.
        /// </summary>
        private void GetUtdCost()
        {
            if(gvPriceBook.FocusedRowHandle >= 0)
            {
                DataRow row = gvPriceBook.GetDataRow(gvPriceBook.FocusedRowHandle);
                if (row != null)
                {
                    if (ucUtdCost1.IsInitialize)
                    {
                        ucUtdCost1.Reload(row["ItemCode"].ToString(), row["UOM"].ToString());
                    }
                    else
                    {
                        ucUtdCost1.Initialize(myDBSetting, row["ItemCode"].ToString(), row["UOM"].ToString());
                    }
                }
            }  
        }

		private void chkedtUseFixedPrice_CheckedChanged(object sender, System.EventArgs e)
		{
			UseFixedPriceChanged();
		}

        /// <summary>
        /// Commits the grid edit first, so the new "T" or "F" reaches the row and, through the
        /// binding, chkedtUseFixedPrice, which UseFixedPriceChanged reads.
        /// </summary>
        private void repositoryItemCheckEditUsedFixedPrice_CheckedChanged(object sender, EventArgs e)
        {
            AcceptEdit();
            UseFixedPriceChanged();
        }

		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

		private void sbtnOk_Click(object sender, System.EventArgs e)
		{
            // Pending edits must be in the table before saving, or the last typed value would be
            // missing from the save.
            AcceptEdit();
            if (Save())
            {
                this.Close();
            }
		}

        /// <summary>
        /// Returns true only when SaveItemPrice throws nothing. Validation, concurrency and
        /// application errors are shown and return false, which keeps the form open; any other
        /// exception still propagates.
        /// </summary>
        private Boolean Save()
        {
            Cursor tempCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                myItemPriceDataAccess.SaveItemPrice(myItemPriceEntities);
            }
            catch (ItemValidationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict shows a fixed localized message instead of the exception
                // text.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPriceStringId.ErrorMessage_RestartWindows));
                return false;
            }
            catch (CYDETOR.Application.AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                // Runs whether the save succeeded or failed, so every attempt writes the
                // edited-item-price activity entry; the wait cursor is then put back.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPriceString.EditedItemPrice, myUserAuthentication.LoginUserID, myItemPriceEntities.ItemCode), "");
                Cursor.Current = tempCursor;
            }

            return true;
        }

		/// <summary>
		/// Does nothing once CleanUp has run. The save prompt appears only while the form is
		/// visible; if the close is not cancelled, the entities and bindings are released.
		/// </summary>
		private void FormPriceBookEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (myItemPriceEntities == null)
            {
                return;
            }
            if (this.Visible)
            {
                CheckClose(e); 
            }
            if (!e.Cancel)
            {
                CleanUp();
            }
        }

        /// <summary>
        /// Yes closes only if Save succeeds; No closes and drops the changes; any other answer,
        /// such as Cancel, keeps the form open. With no changes, the form closes without asking.
        /// </summary>
        private void CheckClose(System.ComponentModel.CancelEventArgs e)
        {
            AcceptEdit(); 
            if (myItemPriceEntities.HasChanged())
            {
                // Brings the form to the front so the prompt appears over it.
                this.Activate();
                DialogResult dialogResult = AppMessage.ShowConfirmSaveChangesMessage(this);
                if (dialogResult == DialogResult.Yes)
                {
                    e.Cancel = !Save();
                }
                else if (dialogResult == DialogResult.No)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Reloads the debtor, creditor and price category lists each time the form is activated,
        /// so accounts added elsewhere appear. A data access failure is reported and the old lists
        /// are kept.
        /// </summary>
        private void FormPriceBookEntry_Activated(object sender, EventArgs e)
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(repositoryItemLookUpEditDebtor);
                luedtDebtor.Properties.DataSource = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.GetDataTable();

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(repositoryItemLookUpEditCreditor);
                luedtCreditor.Properties.DataSource = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.GetDataTable();

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(luedtPriceCategory.Properties);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Incremental search is turned on only for the key columns (ItemCode, UOM, PriceCategory
        /// and AccNo), which are read-only in the grid.
        /// </summary>
        private void gvPriceBook_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            if (e.FocusedColumn.FieldName == "ItemCode" ||
                e.FocusedColumn.FieldName == "UOM" ||
                e.FocusedColumn.FieldName == "PriceCategory" ||
                e.FocusedColumn.FieldName == "AccNo")
            {
                gvPriceBook.OptionsBehavior.AllowIncrementalSearch = true;
            }
            else
            {
                gvPriceBook.OptionsBehavior.AllowIncrementalSearch = false;
            }
        }

        /// <summary>
        /// Applies to any column whose field name contains "Discount", such as FixedDetailDiscount
        /// or DetailDiscount1. The text is parsed against a base of 0 only to check its syntax, and
        /// an AppException marks the cell invalid with the parser's message.
        /// </summary>
        private void gvPriceBook_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender != null && e.Value != null)
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView != null && gridView.FocusedColumn.FieldName.IndexOf("Discount") >= 0)
                {
                    try
                    {
                        MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to the fixed discount and the four tier discount editors. Setting Cancel keeps
        /// focus in the editor until the text parses, and ErrorText shows the parser's message on
        /// the editor.
        /// </summary>
        private void txtDiscount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit textEdit = sender as DevExpress.XtraEditors.TextEdit;
            if (textEdit != null)
            {
                try
                {
                    MarkupDiscountParser.CalcDiscount(0, textEdit.EditValue.ToString());
                }
                catch (AppException ex)
                {
                    textEdit.ErrorText = ex.Message;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Accepts either a standalone LookUpEdit or a repository item. A string key that is not
        /// found in the lookup's data source is shown as blank instead of as the raw code.
        /// </summary>
        private void CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit;
            if (sender is DevExpress.XtraEditors.LookUpEdit)
            {
                repositoryItemLookUpEdit = (sender as DevExpress.XtraEditors.LookUpEdit).Properties;
            }
            else
            {
                repositoryItemLookUpEdit = sender as DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit;
            }

            if (repositoryItemLookUpEdit != null)
            {
                if (e.Value is string)
                {
                    if (repositoryItemLookUpEdit.GetDataSourceRowByKeyValue(e.Value) == null)
                    {
                        e.DisplayText = "";
                    }
                }
            }
        }

        private void repositoryItemLookUpEditDebtor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            CustomDisplayText(sender, e);
        }

        private void repositoryItemLookUpEditCreditor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            CustomDisplayText(sender, e);
        }

        private void luedtDebtor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            CustomDisplayText(sender, e);
        }

        private void luedtCreditor_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            CustomDisplayText(sender, e);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. Ctrl+Shift+M
        /// selects the main tab, Ctrl+Shift+U selects the cost tab, and F3 acts like the OK button,
        /// committing edits and saving.
        /// </summary>
        private void FormPriceBookEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myItemPriceEntities == null)
            {
                return;
            }
            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (xtraTabControl1.SelectedTabPageIndex != 0)
                    {
                        xtraTabControl1.SelectedTabPageIndex = 0;
                    }
                }
                else if (e.KeyCode == Keys.U)
                {
                    if (xtraTabControl1.SelectedTabPageIndex != 1)
                    {
                        xtraTabControl1.SelectedTabPageIndex = 1;
                    }
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                sbtnOk.PerformClick();
            }
        }
    }
}
