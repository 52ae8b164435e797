/*
 * Binds the item maintenance form's editors to the data held by myItemMaint and keeps the editors'
 * enabled and visible state in step with that data. BindOthersData links each control to a column
 * of ItemTable, ItemUOMTable or one of the three price views, so that editing a control writes
 * into the current row of its source. DisableEditingForGrid turns the default, customer and
 * supplier price editor groups on or off from their grids' row counts. For groups that have rows
 * it hands the choice between fixed-price and quantity-tier editors to the matching UseFixedPrice
 * handler. SetUOMStatus and TimerEventProcessor share myUomBlinkTimer to show the current unit of
 * measure or a blinking red warning. SetPricePlan shows the POS price plan tab only when the
 * plug-in is present and gives its table to myItemMaint.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Utils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Adds every binding in one pass, so it is meant to run once per form instance:
        /// ControlBindingsCollection rejects a second binding on the same control property.
        /// Controls bound to the same table or view share one currency manager in the form's
        /// binding context, so moving the current row of a source refreshes its whole group of
        /// editors together.
        /// </summary>
        private void BindOthersData()
        {
            txtItemCode.DataBindings.Add("EditValue", myItemMaint.ItemTable, "ItemCode");
            txtDesc1.DataBindings.Add("EditValue", myItemMaint.ItemTable, "Description");
            txtDesc2.DataBindings.Add("EditValue", myItemMaint.ItemTable, "Desc2");
            chkedtAutoUOMConversion.DataBindings.Add("EditValue", myItemMaint.ItemTable, "AutoUOMConversion");
            txtTotalBalQty.DataBindings.Add("EditValue", myItemMaint.ItemTable, "TotalBalQty");
            txtLeadTime.DataBindings.Add("EditValue", myItemMaint.ItemTable, "LeadTime");
            txtDutyRate.DataBindings.Add("EditValue", myItemMaint.ItemTable, "DutyRate");
            txtAssemblyCost.DataBindings.Add("EditValue", myItemMaint.ItemTable, "AssemblyCost");
            txtImgFileName.DataBindings.Add("EditValue", myItemMaint.ItemTable, "ImageFileName");
            chkEdtActive.DataBindings.Add("EditValue", myItemMaint.ItemTable, "IsActive");
            chkedtDiscontinued.DataBindings.Add("EditValue", myItemMaint.ItemTable, "Discontinued");
            chkedtBackOrderControl.DataBindings.Add("EditValue", myItemMaint.ItemTable, "BackOrderControl");
            chkEdtStkCtl.DataBindings.Add("EditValue", myItemMaint.ItemTable, "StockControl");
            chkedtHasSerialNo.DataBindings.Add("EditValue", myItemMaint.ItemTable, "HasSerialNo");
            chkedtHasBatchNo.DataBindings.Add("EditValue", myItemMaint.ItemTable, "HasBatchNo");
            chkedtIsCalcBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemTable, "IsCalcBonusPoint");
            // Bound to SelectedIndex rather than EditValue, so CostingMethod stores the zero-based
            // position in the combo's item list. For example, a stored 2 selects the third entry,
            // and reordering the combo items would change what every stored value means.
            cbEditCostingMethod.DataBindings.Add(new Binding("SelectedIndex", myItemMaint.ItemTable, "CostingMethod"));
            // The "rtf" property is used for both memo editors, so FurtherDescription and Note
            // hold rich-text markup rather than plain text.
            memoedtFurtDesc.DataBindings.Add("rtf", myItemMaint.ItemTable, "FurtherDescription");
            memoedtNote.DataBindings.Add("rtf", myItemMaint.ItemTable, "Note");
            // The external link box is bound through its Links property, so the ExternalLink
            // column holds the box's whole link content as one value.
            externalLinkBox1.DataBindings.Add("Links", myItemMaint.ItemTable, "ExternalLink");

            // HasPromoter is optional in ItemTable, and a binding to a column the table lacks
            // would fail. The checkbox is therefore shown and bound only when the column exists;
            // otherwise it keeps its designer visibility and has no binding.
            if (myItemMaint.ItemTable.Columns.Contains("HasPromoter"))
            {
                chkedtHasPromoter.Visible = true;
                chkedtHasPromoter.DataBindings.Add("EditValue", myItemMaint.ItemTable, "HasPromoter");
            }

            // These fields belong to the current unit-of-measure row, not the item. Moving to
            // another UOM row therefore swaps cost, price, stock levels, barcode and bonus values
            // while the item-level editors stay unchanged.
            txtShelf.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Shelf");
            txtStandardCost.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Cost");
            txtRealCost.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "RealCost");
            txtMinQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MinQty");
            txtMaxQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MaxQty");
            txtNormLvl.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "NormalLevel");
            txtReOLvl.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "ReOLevel");
            txtReOQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "ReOQty");
            txtBalQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "BalQty");
            txtWeight.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Weight");
            txtWeightUOM.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "WeightUOM");
            txtVolume.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Volume");
            txtVolumeUOM.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "VolumeUOM");
            txtUOMPrice.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Price");
            txtStandardSellingPrice2.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "Price2");
            txtBarCode.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "BarCode");
            txtUOM.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "UOM");
            txtMinSalePrice.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MinSalePrice");
            txtMaxSalePrice.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MaxSalePrice");
            txtMinPurchasePrice.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MinPurchasePrice");
            txtMaxPurchasePrice.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "MaxPurchasePrice");
            txtUOMFOCLevel.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "FOCLevel");
            txtUOMFOCQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "FOCQty");
            txtUOMRedeemBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "RedeemBonusPoint");
            txtUOMBonusPointQty.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "BonusPointQty");
            txtUOMBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemUOMTable, "BonusPoint");

            // Supplier-specific pricing. SuppCustItemCode and Ref here read the supplier price
            // view's current row. The customer block below binds the same column names to a
            // different view, so each group edits its own rows.
            txtSuppItemCode.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "SuppCustItemCode");
            txtSuppRef.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Ref");
            chkedtSuppUseFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "UseFixedPrice");
            txtSuppFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "FixedPrice");
            txtSuppFixedDiscount.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "FixedDetailDiscount");
            txtSuppQty1.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Qty1");
            txtSuppQty2.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Qty2");
            txtSuppQty3.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Qty3");
            txtSuppQty4.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Qty4");
            txtSuppPrice1.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Price1");
            txtSuppPrice2.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Price2");
            txtSuppPrice3.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Price3");
            txtSuppPrice4.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "Price4");
            txtSuppDiscount1.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "DetailDiscount1");
            txtSuppDiscount2.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "DetailDiscount2");
            txtSuppDiscount3.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "DetailDiscount3");
            txtSuppDiscount4.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "DetailDiscount4");
            txtSuppFOCLevel.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "FOCLevel");
            txtSuppFOCQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "FOCQty");
            txtSuppBonusPointQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "BonusPointQty");
            txtSuppBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemPriceSuppView, "BonusPoint");

            // Customer-specific pricing. It mirrors the supplier block column for column but uses
            // ItemPriceCustView as its source.
            txtCustItemCode.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "SuppCustItemCode");
            txtCustRef.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Ref");
            chkedtCustUseFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "UseFixedPrice");
            txtCustFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "FixedPrice");
            txtCustFixedDiscount.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "FixedDetailDiscount");
            txtCustQty1.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Qty1");
            txtCustQty2.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Qty2");
            txtCustQty3.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Qty3");
            txtCustQty4.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Qty4");
            txtCustPrice1.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Price1");
            txtCustPrice2.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Price2");
            txtCustPrice3.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Price3");
            txtCustPrice4.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "Price4");
            txtCustDiscount1.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "DetailDiscount1");
            txtCustDiscount2.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "DetailDiscount2");
            txtCustDiscount3.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "DetailDiscount3");
            txtCustDiscount4.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "DetailDiscount4");
            txtCustFOCLevel.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "FOCLevel");
            txtCustFOCQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "FOCQty");
            txtCustBonusPointQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "BonusPointQty");
            txtCustBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemPriceCustView, "BonusPoint");


            // Default price view. Unlike the customer and supplier views, it has no item code or
            // reference editors. Qty, Price and DetailDiscount 1 to 4 form the tier fields that
            // ItemPriceUseFixedPriceChanged toggles against FixedPrice and FixedDetailDiscount.
            txtFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "FixedPrice");
            txtFixedDiscount.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "FixedDetailDiscount");
            txtQty1.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Qty1");
            txtQty2.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Qty2");
            txtQty3.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Qty3");
            txtQty4.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Qty4");
            txtPrice1.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Price1");
            txtPrice2.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Price2");
            txtPrice3.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Price3");
            txtPrice4.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "Price4");
            txtDiscount1.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "DetailDiscount1");
            txtDiscount2.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "DetailDiscount2");
            txtDiscount3.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "DetailDiscount3");
            txtDiscount4.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "DetailDiscount4");
            chkedtUseFixedPrice.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "UseFixedPrice");
            txtFOCLevel.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "FOCLevel");
            txtFOCQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "FOCQty");
            txtBonusPointQty.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "BonusPointQty");
            txtBonusPoint.DataBindings.Add("EditValue", myItemMaint.ItemPriceView, "BonusPoint");
        }
        /// <summary>
        /// The empty string is the only value treated as "no UOM". A null uom is not equal to ""
        /// and so takes the first branch, which sets a null label text and shows the label.
        /// </summary>
        private void SetUOMStatus(string uom)
        {
            if (uom != "")
            {
                lblUOMStatus.Text = uom;
                lblUOMStatus.ForeColor = System.Drawing.Color.Blue;
                lblUOMStatus.Visible = true;
                // The timer is stopped after Visible is set to true so the label stays steadily
                // shown. If the timer kept running, its ticks would keep hiding and showing the
                // label.
                myUomBlinkTimer.Enabled = false;
            }
            else
            {
                // The warning branch does not set Visible. Blinking therefore starts from whatever
                // visibility the label already has, and the first tick inverts it.
                lblUOMStatus.Text = Localizer.GetString(OldItemStringId.Code_NoUOM);
                lblUOMStatus.ForeColor = System.Drawing.Color.Red;
                myUomBlinkTimer.Enabled = true;
            }
        }

        /// <summary>
        /// The tab is shown or hidden on every call, so the same form adapts to whether the POS
        /// plug-in is installed at that moment. Initialize receives the item code and UOM, so the
        /// plan shown belongs to one item and unit pair.
        /// </summary>
        private void SetPricePlan(string itemCode, string uom)
        {
            if (POSHelper.IsPOSPlugInsInstalled())
            {
                tabPOSPricePlan.PageVisible = true;
                ucposPricePlan1.Initialize(itemCode, uom, myDBSetting);
                // The control's table reference is handed to myItemMaint after Initialize, so it
                // is the table that call produced. When the plug-in is absent, POSPricePlanTable
                // is not assigned here and keeps whatever value it had.
                myItemMaint.POSPricePlanTable = ucposPricePlan1.PricePlanTable;
            }
            else
                tabPOSPricePlan.PageVisible = false;
        }

        /// <summary>
        /// Its signature matches EventHandler, as a timer tick handler needs. Each tick only
        /// inverts the label's visibility, so one blink cycle takes two timer intervals. The
        /// blinking stops only when SetUOMStatus disables the timer.
        /// </summary>
        private void TimerEventProcessor(System.Object myObject, System.EventArgs myEventArgs)
        {
            lblUOMStatus.Visible = !lblUOMStatus.Visible;
        }
        /// <summary>
        /// Works through three independent groups (default price, customer, supplier), each keyed
        /// to its own grid's RowCount. An empty grid has no current row to edit, so every editor in
        /// that group is disabled.
        /// </summary>
        private void DisableEditingForGrid()
        {
            if (gvItemPrice.RowCount == 0)
            {
                // The empty branch disables the fixed-price and tier editors as well. The
                // non-empty branch re-enables them only through the fixed-price handler, so
                // neither branch depends on the group's earlier state.
                luEdtPriceCategory.Enabled = false;
                chkedtUseFixedPrice.Enabled = false;
                txtFixedPrice.Enabled = false;
                txtFixedDiscount.Enabled = false;
                txtQty1.Enabled = false;
                txtQty2.Enabled = false;
                txtQty3.Enabled = false;
                txtQty4.Enabled = false;
                txtPrice1.Enabled = false;
                txtPrice2.Enabled = false;
                txtPrice3.Enabled = false;
                txtPrice4.Enabled = false;
                txtDiscount1.Enabled = false;
                txtDiscount2.Enabled = false;
                txtDiscount3.Enabled = false;
                txtDiscount4.Enabled = false;
                txtFOCLevel.Enabled = false;
                txtFOCQty.Enabled = false;
                txtBonusPoint.Enabled = false;
                txtBonusPointQty.Enabled = false;
            }
            else
            {
                // Only the editors that are always editable when a row exists are enabled
                // directly. The fixed-price and tier editors are left to
                // ItemPriceUseFixedPriceChanged, which enables exactly one of the two sets from
                // the checkbox. The call has to come after the price category and checkbox are
                // enabled so the whole group ends up consistent.
                luEdtPriceCategory.Enabled = true;
                chkedtUseFixedPrice.Enabled = true;
                txtFOCLevel.Enabled = true;
                txtFOCQty.Enabled = true;
                txtBonusPoint.Enabled = true;
                txtBonusPointQty.Enabled = true;
                ItemPriceUseFixedPriceChanged();
            }

            // Same pattern for customer prices. This group also disables the customer account
            // lookup, item code and reference, since those belong to the customer price row.
            if (gvCust.RowCount == 0)
            {
                luedtCustAccNo.Enabled = false;
                txtCustItemCode.Enabled = false;
                txtCustRef.Enabled = false;
                chkedtCustUseFixedPrice.Enabled = false;
                txtCustFixedPrice.Enabled = false;
                txtCustFixedDiscount.Enabled = false;
                txtCustQty1.Enabled = false;
                txtCustQty2.Enabled = false;
                txtCustQty3.Enabled = false;
                txtCustQty4.Enabled = false;
                txtCustPrice1.Enabled = false;
                txtCustPrice2.Enabled = false;
                txtCustPrice3.Enabled = false;
                txtCustPrice4.Enabled = false;
                txtCustDiscount1.Enabled = false;
                txtCustDiscount2.Enabled = false;
                txtCustDiscount3.Enabled = false;
                txtCustDiscount4.Enabled = false;
                txtCustFOCLevel.Enabled = false;
                txtCustFOCQty.Enabled = false;
                txtCustBonusPoint.Enabled = false;
                txtCustBonusPointQty.Enabled = false;
            }
            else
            {
                luedtCustAccNo.Enabled = true;
                chkedtCustUseFixedPrice.Enabled = true;
                txtCustItemCode.Enabled = true;
                txtCustRef.Enabled = true;
                txtCustFOCLevel.Enabled = true;
                txtCustFOCQty.Enabled = true;
                txtCustBonusPoint.Enabled = true;
                txtCustBonusPointQty.Enabled = true;
                // The customer fixed-price and tier editors are enabled only through this handler,
                // mirroring the default price group.
                ItemPriceCustUseFixedPriceChanged();
            }

            // Same pattern for supplier prices, keyed to gvSupplier rather than the customer grid.
            if (gvSupplier.RowCount == 0)
            {
                luedtSuppAccNo.Enabled = false;
                txtSuppItemCode.Enabled = false;
                txtSuppRef.Enabled = false;
                chkedtSuppUseFixedPrice.Enabled = false;
                txtSuppFixedPrice.Enabled = false;
                txtSuppFixedDiscount.Enabled = false;
                txtSuppQty1.Enabled = false;
                txtSuppQty2.Enabled = false;
                txtSuppQty3.Enabled = false;
                txtSuppQty4.Enabled = false;
                txtSuppPrice1.Enabled = false;
                txtSuppPrice2.Enabled = false;
                txtSuppPrice3.Enabled = false;
                txtSuppPrice4.Enabled = false;
                txtSuppDiscount1.Enabled = false;
                txtSuppDiscount2.Enabled = false;
                txtSuppDiscount3.Enabled = false;
                txtSuppDiscount4.Enabled = false;
                txtSuppFOCLevel.Enabled = false;
                txtSuppFOCQty.Enabled = false;
                txtSuppBonusPoint.Enabled = false;
                txtSuppBonusPointQty.Enabled = false;
            }
            else
            {
                luedtSuppAccNo.Enabled = true;
                chkedtSuppUseFixedPrice.Enabled = true;
                txtSuppItemCode.Enabled = true;
                txtSuppRef.Enabled = true;
                txtSuppFOCLevel.Enabled = true;
                txtSuppFOCQty.Enabled = true;
                txtSuppBonusPoint.Enabled = true;
                txtSuppBonusPointQty.Enabled = true;
                // The supplier fixed-price and tier editors are enabled only through this handler,
                // mirroring the other two groups.
                ItemPriceSuppUseFixedPriceChanged();
            }

        }
        /// <summary>
        /// Makes fixed pricing and quantity tiers mutually exclusive in the UI. Checked enables
        /// FixedPrice and FixedDetailDiscount and disables all four Qty, Price and Discount tiers;
        /// unchecked does the reverse. The labels follow the same split. The method changes only
        /// Enabled, so values in disabled fields stay in the bound row. It does not check
        /// gvItemPrice.RowCount, so calling it while the grid is empty would enable editors that
        /// DisableEditingForGrid had turned off.
        /// </summary>
        private void ItemPriceUseFixedPriceChanged()
        {
            if (!chkedtUseFixedPrice.Checked)
            {
                txtFixedPrice.Enabled = false;
                txtFixedDiscount.Enabled = false;
                txtQty1.Enabled = true;
                txtPrice1.Enabled = true;
                txtDiscount1.Enabled = true;
                txtQty2.Enabled = true;
                txtPrice2.Enabled = true;
                txtDiscount2.Enabled = true;
                txtQty3.Enabled = true;
                txtPrice3.Enabled = true;
                txtDiscount3.Enabled = true;
                txtQty4.Enabled = true;
                txtPrice4.Enabled = true;
                txtDiscount4.Enabled = true;
                lblFixedPrice.Enabled = false;
                lblFixedDiscount.Enabled = false;
                lblPriceByQty.Enabled = true;
                lblQty.Enabled = true;
                lblPrice.Enabled = true;
                lblDiscount.Enabled = true;
                lblLarger1.Enabled = true;
                lblLarger2.Enabled = true;
                lblLarger3.Enabled = true;
                lblLarger4.Enabled = true;
            }
            else
            {
                // Fixed-price mode: for example, ticking the box enables txtFixedPrice and
                // disables txtQty1 through txtDiscount4, along with the tier headings.
                txtFixedPrice.Enabled = true;
                txtFixedDiscount.Enabled = true;
                txtQty1.Enabled = false;
                txtPrice1.Enabled = false;
                txtDiscount1.Enabled = false;
                txtQty2.Enabled = false;
                txtPrice2.Enabled = false;
                txtDiscount2.Enabled = false;
                txtQty3.Enabled = false;
                txtPrice3.Enabled = false;
                txtDiscount3.Enabled = false;
                txtQty4.Enabled = false;
                txtPrice4.Enabled = false;
                txtDiscount4.Enabled = false;
                lblFixedPrice.Enabled = true;
                lblFixedDiscount.Enabled = true;
                lblPriceByQty.Enabled = false;
                lblQty.Enabled = false;
                lblPrice.Enabled = false;
                lblDiscount.Enabled = false;
                lblLarger1.Enabled = false;
                lblLarger2.Enabled = false;
                lblLarger3.Enabled = false;
                lblLarger4.Enabled = false;
            }
        }
    }
}
