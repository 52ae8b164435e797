/*
 * Extends the POS cash sale entry form with its disposal logic and the handlers for document
 * rounding. The rounding-adjustment check box controls whether the final-total panel shows. Five
 * bar check items, one per DocumentRoundingMethod value, act as a single-choice group over
 * myCashSale.RoundingMethod. The submenu popup sets their check marks from the document each time
 * it opens. The CheckedChanged handler asks the user to confirm a new method, clears the other
 * items and applies the choice. A registry setting and the document's action decide whether the
 * items stay enabled afterwards.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Unlinking the lookup edits runs whether or not disposing is true, while the designer
        /// components are released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes UnlinkLookupEdit run at most once, so a second Dispose call does not
            // unlink again.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Roundings

        /// <summary>
        /// EndDocumentEdit runs before the layout changes. The final-total panel is then visible
        /// exactly while the box is checked, and the footer height is recalculated after the
        /// visibility has changed.
        /// </summary>
        private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e)
        {
            EndDocumentEdit();
            this.panelFinalTotal.Visible = this.ckEdtIsRoundAdj.Checked;
            FooterHeightAdjustment();
        }

        /// <summary>
        /// The check marks are rebuilt from the document every time the submenu opens, so the menu
        /// matches RoundingMethod even if it was changed elsewhere. At most one item ends up
        /// checked, because the method holds one value.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmWholeDocument_Ver1.Checked = (myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1);
            barChkItmWholeDocument_Ver2.Checked = (myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2);

            barChkItmWholeDocument_Ver3.Checked = (myCashSale.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3);
            barChkItmLineByLine_Ver1.Checked = (myCashSale.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver1);
            barChkItmLineByLine_Ver2.Checked = (myCashSale.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2);
        }     

        /// <summary>
        /// All five rounding items share this handler, and e.Item identifies which one changed.
        /// Each branch follows the same pattern: if the item became checked and differs from the
        /// current method, confirm, then clear and set Enabled on the other four and assign the
        /// method.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            BarCheckItem selectedBarChkItm = (BarCheckItem)e.Item;
            // The handler is detached from every item before it sets Checked on the items itself.
            // Otherwise those changes would raise CheckedChanged again and re-enter this method.
            // It is reattached at the end.
            this.barChkItmWholeDocument_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // Changing the rounding method is allowed only when the registry setting is on and the
            // document is not being updated. For example, when editing an existing sale
            // (Action.Update) the flag is false, so every item is disabled after a selection.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool isAllowChangeDocumentRoundingMethod = registry.GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            isAllowChangeDocumentRoundingMethod = isAllowChangeDocumentRoundingMethod && (myCashSale.Action != CYDETOR.TelroNex.Invoicing.Action.Update);

            // When the user unchecks an item, no branch runs; the method stays as it was and only
            // the Enabled update below applies.
            if (selectedBarChkItm.Checked)
            {
            if(selectedBarChkItm == barChkItmWholeDocument_Ver1)
                {
                    // Re-selecting the method already in use asks nothing and changes nothing.
                    if (myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver1)
                    {
                        // Only WholeDocument_Ver1 uses the plain RoundingMethodChangedInfo
                        // message; the other four methods all warn with
                        // RoundingMethodChangedUnrecommendedInfo.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedInfo, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver1))))
                        {
                            // The other four items are unchecked so that only one stays checked.
                            // Their Enabled state follows the permission flag computed above.
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            // The document's rounding method is assigned only after the user has
                            // confirmed.
                            myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver1;
                        }
                        else
                        {
                            // Declining reverts the check mark and keeps the previous method. This
                            // does not re-enter the handler, because it is detached at this point.
                            selectedBarChkItm.Checked = false;
                        }
                    }
            }else if(selectedBarChkItm == barChkItmWholeDocument_Ver2)
                {
                    if (myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver2)
                    {
                        // Each of the remaining branches repeats the Ver1 pattern, naming its own
                        // method in the warning and clearing every other item.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedUnrecommendedInfo, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver2))))
                        {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver2;
                        }
                        else
                        {
                            selectedBarChkItm.Checked = false;
                        }
                    }
            }else if(selectedBarChkItm == barChkItmWholeDocument_Ver3)
                {
                    if (myCashSale.RoundingMethod != DocumentRoundingMethod.WholeDocument_Ver3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedUnrecommendedInfo, Localizer.GetString(DocumentRoundingMethod.WholeDocument_Ver3))))
                        {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            myCashSale.RoundingMethod = DocumentRoundingMethod.WholeDocument_Ver3;
                        }
                        else
                        {
                            selectedBarChkItm.Checked = false;
                        }
                    }
            }else if(selectedBarChkItm == barChkItmLineByLine_Ver1)
                {
                    if (myCashSale.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedUnrecommendedInfo, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver1))))
                        {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            myCashSale.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver1;
                        }
                        else
                        {
                            selectedBarChkItm.Checked = false;
                        }
                    }
            }else if(selectedBarChkItm == barChkItmLineByLine_Ver2)
                {
                    if (myCashSale.RoundingMethod != DocumentRoundingMethod.LineByLine_Ver2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(InvoicingStringId.RoundingMethodChangedUnrecommendedInfo, Localizer.GetString(DocumentRoundingMethod.LineByLine_Ver2))))
                        {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = isAllowChangeDocumentRoundingMethod;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = isAllowChangeDocumentRoundingMethod;
                            myCashSale.RoundingMethod = DocumentRoundingMethod.LineByLine_Ver2;
                        }
                        else
                        {
                            selectedBarChkItm.Checked = false;
                        }
                    }
            }
        }
            // A checked item is always disabled, so the active method cannot be clicked off. An
            // unchecked item stays enabled only when changes are allowed. For example, with
            // changes allowed, confirming LineByLine_Ver1 leaves it checked and disabled, while
            // the other four are unchecked and enabled.
            selectedBarChkItm.Enabled = !selectedBarChkItm.Checked && isAllowChangeDocumentRoundingMethod;
            // Reattaching all five items restores normal click handling for the next user
            // selection.
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
        }

        #endregion Roundings

    }
}
