/*
 * Edits many item rows in one step. The constructor sets text limits from the item table's
 * columns, then shows or hides fields by licence and cost-view right, then sets number formats,
 * the lookup lists and the costing-method list, and last fills the editors from the grid's focused
 * row. Each field has a checkbox beside it, and only ticked fields are checked and written. On OK,
 * ticked values are checked for negative numbers and then copied into the DataRow of every
 * selected grid row, each inside BeginEdit/EndEdit. The form changes only those in-memory rows and
 * does nothing further with them. The Yes/No combo boxes use index 0 for true (stored as 'T') and
 * index 1 for false ('F').
 */
using System;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using CYDETOR.Application;
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormItemRangeSet : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        /// <summary>
        /// Connection settings passed to the module-licence, access-right and lookup-builder calls,
        /// and to FormControlUtil.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The grid whose selected rows are changed on OK. It is read for the default values, and
        /// its focus moves while rows are written.
        /// </summary>
        private GridView myGridView;
        /// <summary>
        /// Used only for the schema of ItemTable, whose column MaxLength values cap the text
        /// editors.
        /// </summary>
        private ItemEntities myItem;
        /// <summary>
        /// The lookup builders are kept in fields after they fill their editors' Properties in
        /// SetupLookupEdit; nothing else in this form reads them.
        /// </summary>
        private ItemGroupLookupEditBuilder myItemGroupLookupEdit;
        private ItemTypeLookupEditBuilder myItemTypeLookupEdit;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEdit;
        /// <summary>
        /// A second tax-type builder of its own, set up for the purchase side, so that the purchase
        /// tax lookup can list different entries from the supply tax lookup.
        /// </summary>
        private TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit;

        #endregion

        #region Init

        /// <summary>
        /// The fields must be assigned before the setup calls below, because each of those calls
        /// reads myItem, myDBSetting or myGridView.
        /// </summary>
        public FormItemRangeSet(GridView gridView, ItemEntities item, CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myGridView = gridView;
            this.myItem = item;
            this.myDBSetting = dbSetting;

            // The order matters: SetupLookupEdit and SetupComboBox must run before
            // SetDefaultValue. Otherwise the lookups would have no data source for the incoming
            // EditValue, and SelectedIndex on the costing-method combo would point into an empty
            // list.
            SetMaxLength();
            SetModuleFeature();
            InitFormControl();
            SetupLookupEdit();
            SetupComboBox();
            SetDefaultValue();
        }

        /// <summary>
        /// Caps each free-text editor at its DataColumn.MaxLength, so typed text cannot be longer
        /// than the column allows when it is written back on OK.
        /// </summary>
        private void SetMaxLength()
        {
            this.txtDescription.Properties.MaxLength = myItem.ItemTable.Columns["Description"].MaxLength;
            this.txtDesc2.Properties.MaxLength = myItem.ItemTable.Columns["Desc2"].MaxLength;
            this.txtLeadTime.Properties.MaxLength = myItem.ItemTable.Columns["LeadTime"].MaxLength;
            this.txtShelf.Properties.MaxLength = myItem.ItemTable.Columns["Shelf"].MaxLength;
            this.txtBarCode.Properties.MaxLength = myItem.ItemTable.Columns["BarCode"].MaxLength;
            this.txtWeightUOM.Properties.MaxLength = myItem.ItemTable.Columns["WeightUOM"].MaxLength;
            this.txtVolumeUOM.Properties.MaxLength = myItem.ItemTable.Columns["VolumeUOM"].MaxLength;
        }


        /// <summary>
        /// Hides fields whose features are not licensed or that the user may not see. A hidden
        /// checkbox cannot be ticked by the user, so its field is left out of both the checks and
        /// the write in sbtnOK_Click.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Each checkbox is hidden together with its editor, so no visible tick box is ever
            // left without an input, or an input without a tick box.
            this.checkEditAutoUOMConversion.Visible = moduleController.AdvancedMultiUOM.Enable;
            this.cbAutoUOMConv.Visible = moduleController.AdvancedMultiUOM.Enable;

            this.chkEdtBatchNo.Visible = moduleController.BatchNo.Enable;
            this.cbBatchNo.Visible = moduleController.BatchNo.Enable;
            this.chkEdtSerialNo.Visible = moduleController.SerialNo.Enable;
            this.cbSerialNo.Visible = moduleController.SerialNo.Enable;
            this.checkEditIsCalcBonusPoint.Visible = moduleController.BonusPoint.Enable;
            this.checkEditBonusPointQty.Visible = moduleController.BonusPoint.Enable;
            this.checkEditBonusPoint.Visible = moduleController.BonusPoint.Enable;
            this.cbCalcBonusPoint.Visible = moduleController.BonusPoint.Enable;
            this.txtUomBonusPointQty.Visible = moduleController.BonusPoint.Enable;
            this.txtUomBonusPoint.Visible = moduleController.BonusPoint.Enable;
            this.checkEditFOCQty.Visible = moduleController.FOC.Enable;
            this.checkEditFOCLevel.Visible = moduleController.FOC.Enable;      
            this.txtUomFOCQty.Visible = moduleController.FOC.Enable;
            this.txtUomFOCLevel.Visible = moduleController.FOC.Enable;       

            // flagAdvantedge is true on any edition other than Express.
            bool flagAdvantedge = !moduleController.ExpressEdition.Has;
            // Operator precedence gives not-Express AND (POS off OR Stock on). Example: a
            // non-Express licence with POS on and Stock off gives true AND (false OR false) =
            // false, so duty rate, discontinued, back order, weight and volume are hidden.
            bool flagAdvantedgeOrStock = !moduleController.ExpressEdition.Has && (!moduleController.POS.Enable || moduleController.Stock.Enable);

            this.chkEdtDutyRate.Visible = flagAdvantedgeOrStock;
            this.txtDutyRate.Visible = flagAdvantedgeOrStock;
            this.checkEditPromoter.Visible = flagAdvantedge;
            this.cbPromoter.Visible = flagAdvantedge;
            this.checkEditDiscontinued.Visible = flagAdvantedgeOrStock;
            this.cbDiscontinued.Visible = flagAdvantedgeOrStock;
            this.checkEditBackOrderControl.Visible = flagAdvantedgeOrStock;
            this.cbBackOrderControl.Visible = flagAdvantedgeOrStock;
            checkEditWeight.Visible = flagAdvantedgeOrStock;
            this.txtWeight.Visible = flagAdvantedgeOrStock;
            checkEditWeightUOM.Visible = flagAdvantedgeOrStock;
            this.txtWeightUOM.Visible = flagAdvantedgeOrStock;
            checkEditVolume.Visible = flagAdvantedgeOrStock;
            this.txtVolume.Visible = flagAdvantedgeOrStock;
            checkEditVolumeUOM.Visible = flagAdvantedgeOrStock;
            this.txtVolumeUOM.Visible = flagAdvantedgeOrStock;
            // These two panels hold the FOC, bonus-point, weight/volume UOM, shelf, weight and
            // redeem fields. Hiding a panel hides all of its children whatever their own Visible
            // values set above.
            this.pnOther.Visible = flagAdvantedge;
            this.pnOther2.Visible = flagAdvantedge;


            // && binds tighter than ||, so this reads: has the view-cost right, OR is Express, OR
            // (POS on AND Stock off). Example: a user without the right on a non-Express licence
            // with POS and Stock both on gets false OR false OR (true AND false) = false, and the
            // cost and purchase-price fields are hidden.
            bool hasCostViewRight = UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_VIEW_COST") || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has 
                || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable && !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable;
            // Standard cost and the min/max purchase prices are all governed by the same cost-view
            // flag.
            this.checkEditCost.Visible = hasCostViewRight;
            this.txtStandardCost.Visible = hasCostViewRight;
            this.checkEditMinPurchasePrice.Visible = hasCostViewRight;
            this.txtMinPurchasePrice.Visible = hasCostViewRight;
            this.checkEditMaxPurchasePrice.Visible = hasCostViewRight;
            this.txtMaxPurchasePrice.Visible = hasCostViewRight;
        }


        /// <summary>
        /// Fills the editors with values from a single row, the focused one, as a starting point.
        /// Other selected rows may hold different values, and those are overwritten only for fields
        /// ticked on OK.
        /// </summary>
        private void SetDefaultValue()
        {
            // If the focused handle has no data row behind it, for example a group row or an empty
            // grid, GetDataRow gives null and every editor keeps its designer default.
            DataRow drSelectedRow = myGridView.GetDataRow(myGridView.FocusedRowHandle);
            if (drSelectedRow != null)
            {
                txtDescription.EditValue = drSelectedRow["Description"];
                txtDesc2.EditValue = drSelectedRow["Desc2"];
                luedtItemGroup.EditValue = drSelectedRow["ItemGroup"];
                luedtItemType.EditValue = drSelectedRow["ItemType"];
                txtLeadTime.EditValue = drSelectedRow["LeadTime"];
                // TextToBoolean decides the index: a true value selects item 0 (Yes), and any
                // other result selects item 1 (No). sbtnOK_Click reverses this by writing 'T' for
                // index 0 and 'F' for any other index.
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["StockControl"]) == true)
                {
                    cbStockControl.SelectedIndex = 0;
                }
                else
                {
                    cbStockControl.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["HasSerialNo"]) == true)
                {
                    cbSerialNo.SelectedIndex = 0;
                }
                else
                {
                    cbSerialNo.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["HasBatchNo"]) == true)
                {
                    cbBatchNo.SelectedIndex = 0;
                }
                else
                {
                    cbBatchNo.SelectedIndex = 1;
                }
                txtDutyRate.EditValue = drSelectedRow["DutyRate"];
                luedtTaxType.EditValue = drSelectedRow["TaxType"];
                luedtPurchaseTaxType.EditValue = drSelectedRow["PurchaseTaxType"];
                // The stored costing method is used as a list position directly, so it depends on
                // the order of items added in SetupComboBox. Example: a stored 2 selects the third
                // item, FIFO, and 4 selects MostRecently.
                cbedtCostingMethod.SelectedIndex = CYDETOR.Data.Convert.ToInt32(drSelectedRow["CostingMethod"]);
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["HasPromoter"]) == true)
                {
                    cbPromoter.SelectedIndex = 0;
                }
                else
                {
                    cbPromoter.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["BackOrderControl"]) == true)
                {
                    cbBackOrderControl.SelectedIndex = 0;
                }
                else
                {
                    cbBackOrderControl.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["Discontinued"]) == true)
                {
                    cbDiscontinued.SelectedIndex = 0;
                }
                else
                {
                    cbDiscontinued.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["IsActive"]) == true)
                {
                    cbIsActive.SelectedIndex = 0;
                }
                else
                {
                    cbIsActive.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["AutoUOMConversion"]) == true)
                {
                    cbAutoUOMConv.SelectedIndex = 0;
                }
                else
                {
                    cbAutoUOMConv.SelectedIndex = 1;
                }
                if (CYDETOR.Data.Convert.TextToBoolean(drSelectedRow["IsCalcBonusPoint"]) == true)
                {
                    cbCalcBonusPoint.SelectedIndex = 0;
                }
                else
                {
                    cbCalcBonusPoint.SelectedIndex = 1;
                }
                txtShelf.EditValue = drSelectedRow["Shelf"];
                txtStandardSellingPrice.EditValue = drSelectedRow["Price"];
                txtStandardSellingPrice2.EditValue = drSelectedRow["Price2"];
                txtStandardCost.EditValue = drSelectedRow["Cost"];
                txtMinSalePrice.EditValue = drSelectedRow["MinSalePrice"];
                txtMaxSalePrice.EditValue = drSelectedRow["MaxSalePrice"];
                txtMinPurchasePrice.EditValue = drSelectedRow["MinPurchasePrice"];
                txtMaxPurchasePrice.EditValue = drSelectedRow["MaxPurchasePrice"];
                txtMinQty.EditValue = drSelectedRow["MinQty"];
                txtMaxQty.EditValue = drSelectedRow["MaxQty"];
                txtNormalLevel.EditValue = drSelectedRow["NormalLevel"];
                txtReOLevel.EditValue = drSelectedRow["ReOLevel"];
                txtReOQty.EditValue = drSelectedRow["ReOQty"];
                txtUomFOCLevel.EditValue = drSelectedRow["FOCLevel"];
                txtUomFOCQty.EditValue = drSelectedRow["FOCQty"];
                txtUomBonusPointQty.EditValue = drSelectedRow["BonusPointQty"];
                txtUomBonusPoint.EditValue = drSelectedRow["BonusPoint"];
                txtWeightUOM.EditValue = drSelectedRow["WeightUOM"];
                txtVolumeUOM.EditValue = drSelectedRow["VolumeUOM"];
                txtUomRedeemBonusPoint.EditValue = drSelectedRow["RedeemBonusPoint"];
                txtBarCode.EditValue = drSelectedRow["BarCode"];
                txtWeight.EditValue = drSelectedRow["Weight"];
                txtVolume.EditValue = drSelectedRow["Volume"];
            }
        }

        /// <summary>
        /// Each builder binds its list to the matching LookUpEdit's Properties using myDBSetting.
        /// The grid's stored codes can then be shown and picked in these editors.
        /// </summary>
        private void SetupLookupEdit()
        {
            myItemGroupLookupEdit = ItemGroupLookupEditBuilder.Create();
            myItemGroupLookupEdit.BuildLookupEdit(luedtItemGroup.Properties, myDBSetting);

            myItemTypeLookupEdit = ItemTypeLookupEditBuilder.Create();
            myItemTypeLookupEdit.BuildLookupEdit(luedtItemType.Properties, myDBSetting);

            // The tax builder takes a supply or purchase flag. Supply feeds the TaxType column and
            // Purchase feeds PurchaseTaxType.
            myTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply);
            myTaxTypeLookupEdit.BuildLookupEdit(luedtTaxType.Properties, myDBSetting);

            myPurchaseTaxTypeLookupEdit = new TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
            myPurchaseTaxTypeLookupEdit.BuildLookupEdit(luedtPurchaseTaxType.Properties, myDBSetting);
        }

		#endregion

        #region Other Event

        /// <summary>
        /// Runs when the form loads. If the grid has no rows, the user is told so and the dialog is
        /// closed with Cancel before any edit can be made.
        /// </summary>
        private void FormItemRangeSet_Load(object sender, EventArgs e)
        {
            if (myGridView.RowCount < 1)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString((ItemRangeSetStringId.InfoMessage_NoItem)));
                // Setting DialogResult on a form shown modally closes it, so the user never sees
                // the empty editor.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        #endregion

        /// <summary>
        /// Gives each numeric editor a named format category through FormControlUtil, then applies
        /// the form-wide setup through InitControls.
        /// </summary>
        private void InitFormControl()
        {
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(this.myDBSetting);
            // The category name chosen decides how the value is formatted. Duty rate is a percent,
            // prices use Price, stock levels and FOC/bonus quantities use Quantity, and bonus and
            // redeem points use MemberPoint.
            formUtil.SetupRepositoryItem(txtDutyRate.Properties, "Percent");
            formUtil.SetupRepositoryItem(txtStandardCost.Properties, "Cost");
            formUtil.SetupRepositoryItem(txtStandardSellingPrice.Properties, "Price");
            formUtil.SetupRepositoryItem(txtStandardSellingPrice2.Properties, "Price");
            formUtil.SetupRepositoryItem(txtMinQty.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtMaxQty.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtNormalLevel.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtReOLevel.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtReOQty.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtWeight.Properties, "Weight");
            formUtil.SetupRepositoryItem(txtVolume.Properties, "Volume");
            formUtil.SetupRepositoryItem(txtUomFOCLevel.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtUomFOCQty.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtUomRedeemBonusPoint.Properties, "MemberPoint");
            formUtil.SetupRepositoryItem(txtUomBonusPointQty.Properties, "Quantity");
            formUtil.SetupRepositoryItem(txtUomBonusPoint.Properties, "MemberPoint");

            formUtil.SetupRepositoryItem(txtMinSalePrice.Properties, "Price");
            formUtil.SetupRepositoryItem(txtMaxSalePrice.Properties, "Price");
            formUtil.SetupRepositoryItem(txtMinPurchasePrice.Properties, "Price");
            formUtil.SetupRepositoryItem(txtMaxPurchasePrice.Properties, "Price");

            // InitControls runs after all SetupRepositoryItem calls, and it is passed the whole
            // form rather than single editors.
            formUtil.InitControls(this);
        }

        /// <summary>
        /// Fills the costing-method list in a fixed order, and the item's position is what gets
        /// stored. Example: picking WeightedAverage writes 1 into CostingMethod, so adding or
        /// reordering entries changes the meaning of stored values.
        /// </summary>
        private void SetupComboBox()
        {
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.FixedCost));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.WeightedAverage));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.FIFO));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.LIFO));
            cbedtCostingMethod.Properties.Items.Add(Localizer.GetString(CostingMethod.MostRecently));
        }

        /// <summary>
        /// sbtnOK has DialogResult.OK in the designer, so by default the dialog closes after this
        /// handler. Each failed check sets DialogResult back to None, which keeps the dialog open
        /// with focus on the field at fault.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // The test covers every field checkbox on the form. If not one is ticked, there is
            // nothing to apply, so the user is sent back to the first checkbox.
            if (this.chkEdtItemGroup.Checked == false && this.chkEdtItemType.Checked == false && this.chkEdtLeadTime.Checked == false
                    && this.chkEdtDutyRate.Checked == false && this.chkEdtCostingMethod.Checked == false && this.chkEdtBatchNo.Checked == false
                    && this.chkEdtTaxType.Checked == false && chkEdtPurchaseTaxType.Checked == false  && this.checkEditPromoter.Checked == false && this.checkEditActive.Checked == false
                    && this.checkEditShelf.Checked == false && this.checkEditPrice.Checked == false && this.chkEdtStockControl.Checked == false && this.checkEditCost.Checked == false
                    && this.checkEditMinSalePrice.Checked == false && this.checkEditMaxSalePrice.Checked == false && this.chkEdtSerialNo.Checked == false
                    && this.checkEditMinPurchasePrice.Checked == false && this.checkEditMaxPurchasePrice.Checked == false && this.checkEditMinQty.Checked == false
                    && this.checkEditBackOrderControl.Checked == false && this.checkEditMaxQty.Checked == false && this.checkEditNormalLevel.Checked == false
                    && this.checkEditReOLevel.Checked == false && this.checkEditReOQty.Checked == false && this.checkEditBarCode.Checked == false && this.checkEditWeight.Checked == false
                    && this.checkEditVolume.Checked == false && this.chkEdtDesc.Checked == false && this.chkEdtDesc2.Checked == false && this.checkEditDiscontinued.Checked == false
                    && this.checkEditVolumeUOM.Checked == false && this.checkEditAutoUOMConversion.Checked == false && this.checkEditIsCalcBonusPoint.Checked == false 
                    && this.checkEditRedeemBonusPoint.Checked == false && this.checkEditPrice2.Checked == false && this.checkEditFOCLevel.Checked == false
                    && this.checkEditFOCQty.Checked == false && this.checkEditBonusPointQty.Checked == false && this.checkEditBonusPoint.Checked == false && this.checkEditWeightUOM.Checked == false)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemRangeSetStringId.InfoMessage_NoItem));
                this.chkEdtItemGroup.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            // The numeric checks run in order, and the first failure stops the handler with no row
            // changed. Only ticked fields are tested, and only a value below zero is rejected, so
            // zero passes.
            if (this.chkEdtDutyRate.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtDutyRate.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_InvalidDutyRate));
                this.txtDutyRate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            // The cost check applies only while the cost checkbox is ticked. A hidden cost
            // checkbox cannot be ticked, so users without the cost-view right never reach this
            // check.
            if (this.checkEditCost.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtStandardCost.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_StandardCostCannotLessThan0));
                this.txtStandardCost.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditMinQty.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtMinQty.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MinQtyCannotLessThan0));
                this.txtMinQty.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditMaxQty.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtMaxQty.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_MaxQtyCannotLessThan0));
                this.txtMaxQty.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditNormalLevel.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtNormalLevel.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NormalLevelCannotLessThan0));
                this.txtNormalLevel.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditReOLevel.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtReOLevel.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ReorderLevelCannotLessThan0));
                this.txtReOLevel.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditReOQty.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtReOQty.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ReorderQtyCannotLessThan0));
                this.txtReOQty.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditFOCLevel.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtUomFOCLevel.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCLevelCannotLessThan0));
                this.txtUomFOCLevel.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditFOCQty.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtUomFOCQty.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FOCQtyCannotLessThan0));
                this.txtUomFOCQty.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditBonusPointQty.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtUomBonusPointQty.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointQtyCannotLessThan0));
                this.txtUomBonusPointQty.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditBonusPoint.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtUomBonusPoint.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BonusPointCannotLessThan0));
                this.txtUomBonusPoint.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditWeight.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtWeight.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_WeightCannotLessThan0));
                this.txtWeight.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            if (this.checkEditVolume.Checked == true && CYDETOR.Data.Convert.ToDecimal(txtVolume.EditValue) < 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_VolumeCannotLessThan0));
                this.txtVolume.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            // BeginUpdate stops the grid from repainting for each row while many rows are written.
            // EndUpdate below turns repainting back on once at the end.
            myGridView.BeginUpdate();
            // GetSelectedRows returns row handles, not data-table indexes. The same value is
            // written to every selected row; rows that are not selected are never touched.
            // The DataRows are resolved before any edit, because an edit can move rows in a
            // sorted or filtered view and change what each handle refers to.
            int[] selectedHandles = myGridView.GetSelectedRows();
            // First pass: every handle is turned into its DataRow before any value changes.
            DataRow[] selectedDataRows = new DataRow[selectedHandles.Length];
            for (int k = 0; k < selectedHandles.Length; k++)
                selectedDataRows[k] = myGridView.GetDataRow(selectedHandles[k]);
            // Second pass: the values are written, with handles and rows paired by the same index
            // k.
            for (int k = 0; k < selectedHandles.Length; k++)
            {
                int i = selectedHandles[k];
                DataRow drTemp = selectedDataRows[k];
                // Moving the focus to each row in turn means the focus ends on the last selected
                // handle once the loop is done.
                myGridView.FocusedRowHandle = i;
                // A handle with no data row behind it, such as a group row, is skipped.
                if (drTemp != null)
                {
                            // BeginEdit holds all the column changes for this row until EndEdit,
                            // so each row takes its new values as one edit and not one column at a
                            // time.
                            drTemp.BeginEdit();
                            if (this.chkEdtDesc.Checked == true)
                                drTemp["Description"] = txtDescription.EditValue;
                            if (this.chkEdtDesc2.Checked == true)
                                drTemp["Desc2"] = txtDesc2.EditValue;
                            if (this.chkEdtItemGroup.Checked == true)
                                drTemp["ItemGroup"] = luedtItemGroup.EditValue;
                            if (this.chkEdtItemType.Checked == true)
                                drTemp["ItemType"] = luedtItemType.EditValue;
                            if (this.chkEdtLeadTime.Checked == true)
                                drTemp["LeadTime"] = txtLeadTime.EditValue;
                            if (this.chkEdtDutyRate.Checked == true)
                                drTemp["DutyRate"] = txtDutyRate.EditValue;
                            // The Yes/No fields are written as the characters 'T' or 'F'. Index 0
                            // gives 'T' and any other index, including 1, gives 'F'.
                            if (this.chkEdtStockControl.Checked == true)
                            {
                                if (cbStockControl.SelectedIndex == 0)
                                {
                                    drTemp["StockControl"] = 'T';
                                }
                                else
                                {
                                    drTemp["StockControl"] = 'F'; ;
                                }
                            }
                            if (this.chkEdtSerialNo.Checked == true)
                            {
                                if (cbSerialNo.SelectedIndex == 0)
                                {
                                    drTemp["HasSerialNo"] = 'T';
                                }
                                else
                                {
                                    drTemp["HasSerialNo"] = 'F'; ;
                                }
                            }
                            if (this.chkEdtBatchNo.Checked == true)
                            {
                                if (cbBatchNo.SelectedIndex == 0)
                                {
                                    drTemp["HasBatchNo"] = 'T';
                                }
                                else
                                {
                                    drTemp["HasBatchNo"] = 'F'; ;
                                }
                            }
                            if (this.chkEdtTaxType.Checked == true)
                                drTemp["TaxType"] = luedtTaxType.EditValue;
                            if (this.chkEdtPurchaseTaxType.Checked == true)
                                drTemp["PurchaseTaxType"] = luedtPurchaseTaxType.EditValue;
                            // The list position is stored as the costing method. Example: LIFO is
                            // item 3, so 3 is written.
                            if (this.chkEdtCostingMethod.Checked == true)
                                drTemp["CostingMethod"] = cbedtCostingMethod.SelectedIndex;
                            if (this.checkEditPromoter.Checked == true)
                            {
                                if (cbPromoter.SelectedIndex == 0)
                                {
                                    drTemp["HasPromoter"] = 'T';
                                }
                                else
                                {
                                    drTemp["HasPromoter"] = 'F'; ;
                                }
                            }
                            if (this.checkEditBackOrderControl.Checked == true)
                            {
                                if (cbBackOrderControl.SelectedIndex == 0)
                                {
                                    drTemp["BackOrderControl"] = 'T';
                                }
                                else
                                {
                                    drTemp["BackOrderControl"] = 'F'; ;
                                }
                            }
                            if (this.checkEditDiscontinued.Checked == true)
                            {
                                if (cbDiscontinued.SelectedIndex == 0)
                                {
                                    drTemp["Discontinued"] = 'T';
                                }
                                else
                                {
                                    drTemp["Discontinued"] = 'F'; ;
                                }
                            }
                            if (this.checkEditActive.Checked == true)
                            {
                                if (cbIsActive.SelectedIndex == 0)
                                {
                                    drTemp["IsActive"] = 'T';
                                }
                                else
                                {
                                    drTemp["IsActive"] = 'F'; ;
                                }
                            }
                            if (this.checkEditAutoUOMConversion.Checked == true)
                            {
                                if (cbAutoUOMConv.SelectedIndex == 0)
                                {
                                    drTemp["AutoUOMConversion"] = 'T';
                                }
                                else
                                {
                                    drTemp["AutoUOMConversion"] = 'F'; ;
                                }
                            }
                            if (this.checkEditIsCalcBonusPoint.Checked == true)
                            {
                                if (cbCalcBonusPoint.SelectedIndex == 0)
                                {
                                    drTemp["IsCalcBonusPoint"] = 'T';
                                }
                                else
                                {
                                    drTemp["IsCalcBonusPoint"] = 'F'; ;
                                }
                            }
                            // The text, price and quantity fields copy EditValue as it stands into
                            // every selected row, so each ticked field ends with the same value in
                            // all of them.
                            if (this.checkEditShelf.Checked == true)
                                drTemp["Shelf"] = txtShelf.EditValue;
                            if (this.checkEditPrice.Checked == true)
                                drTemp["Price"] = txtStandardSellingPrice.EditValue;
                            if (this.checkEditPrice2.Checked == true)
                                drTemp["Price2"] = txtStandardSellingPrice2.EditValue;
                            if (this.checkEditCost.Checked == true)
                                drTemp["Cost"] = txtStandardCost.EditValue;
                            if (this.checkEditMinSalePrice.Checked == true)
                                drTemp["MinSalePrice"] = txtMinSalePrice.EditValue;
                            if (this.checkEditMaxSalePrice.Checked == true)
                                drTemp["MaxSalePrice"] = txtMaxSalePrice.EditValue;
                            if (this.checkEditMinPurchasePrice.Checked == true)
                                drTemp["MinPurchasePrice"] = txtMinPurchasePrice.EditValue;
                            if (this.checkEditMaxPurchasePrice.Checked == true)
                                drTemp["MaxPurchasePrice"] = txtMaxPurchasePrice.EditValue;
                            if (this.checkEditMinQty.Checked == true)
                                drTemp["MinQty"] = txtMinQty.EditValue;
                            if (this.checkEditMaxQty.Checked == true)
                                drTemp["MaxQty"] = txtMaxQty.EditValue;
                            if (this.checkEditNormalLevel.Checked == true)
                                drTemp["NormalLevel"] = txtNormalLevel.EditValue;
                            if (this.checkEditReOLevel.Checked == true)
                                drTemp["ReOLevel"] = txtReOLevel.EditValue;
                            if (this.checkEditReOQty.Checked == true)
                                drTemp["ReOQty"] = txtReOQty.EditValue;
                            if (this.checkEditFOCLevel.Checked == true)
                                drTemp["FOCLevel"] = txtUomFOCLevel.EditValue;
                            if (this.checkEditFOCQty.Checked == true)
                                drTemp["FOCQty"] = txtUomFOCQty.EditValue;
                            if (this.checkEditBonusPointQty.Checked == true)
                                drTemp["BonusPointQty"] = txtUomBonusPointQty.EditValue;
                            if (this.checkEditBonusPoint.Checked == true)
                                drTemp["BonusPoint"] = txtUomBonusPoint.EditValue;
                            if (this.checkEditWeightUOM.Checked == true)
                                drTemp["WeightUOM"] = txtWeightUOM.EditValue;
                            if (this.checkEditVolumeUOM.Checked == true)
                                drTemp["VolumeUOM"] = txtVolumeUOM.EditValue;
                            if (this.checkEditRedeemBonusPoint.Checked == true)
                                drTemp["RedeemBonusPoint"] = txtUomRedeemBonusPoint.EditValue;
                            if (this.checkEditBarCode.Checked == true)
                                drTemp["BarCode"] = txtBarCode.EditValue;
                            if (this.checkEditWeight.Checked == true)
                                drTemp["Weight"] = txtWeight.EditValue;
                            if (this.checkEditVolume.Checked == true)
                                drTemp["Volume"] = txtVolume.EditValue;
                            // Commits this row's changes. Fields left unticked keep the value the
                            // row had before.
                            drTemp.EndEdit();
                }
            }

            // Turns grid repainting back on after the last row, so the changes show all at once.
            myGridView.EndUpdate();
            // Set to OK directly, so the caller sees OK even though earlier checks may have set
            // None in this same handler on a previous click.
            this.DialogResult = DialogResult.OK;
        }
    }
}
