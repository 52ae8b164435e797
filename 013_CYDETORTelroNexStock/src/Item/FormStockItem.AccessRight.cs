/*
 * This part of the stock item form checks the item's sub-code rows before saving, shows or hides
 * cost controls by access right and licence, and handles record navigation and cleanup.
 * ValidateSubCode runs three checks in order and stops at the first failure: it shows an error,
 * switches to the sub-code tab and focuses the grid. InitAccessRight registers a listener and
 * applies visibility once; later notifications are queued onto the form's thread. Navigation
 * fetches the neighbouring item, runs AfterNavigate on two script objects, and then displays the
 * item if one was found.
 */
using System;
using System.Text;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Controls;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// form to view or maintain stock item
    /// </summary>
    public partial class FormStockItem : XtraForm
    {
        /// <summary>
        /// Returns true only when every non-deleted sub-code row has a non-empty SubCode, no two
        /// such rows share a SubCode ignoring case, and no row's SubCode equals its ItemCode
        /// ignoring case. Deleted rows are skipped because reading the current values of a deleted
        /// DataRow throws.
        /// </summary>
        private bool ValidateSubCode()
        {
            foreach (DataRow rowItemSubCode in this.myItemEntity.ItemSubCodeTable.Rows)
            {
                if (rowItemSubCode.RowState != DataRowState.Deleted)
                    if (rowItemSubCode["SubCode"].ToString() == "")
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillSubCode));
                        this.tabCtrDtlItem.SelectedTabPage = this.tabSubCode;
                        this.gridctrSubCode.Focus();
                        return false;
                    }
            }

            // Compares every ordered pair of rows, so each duplicate pair is seen twice; the first
            // hit returns. For example, "ab" and "AB" conflict because both sides are upper-cased.
            for (int rowIndexA = 0; rowIndexA < this.myItemEntity.ItemSubCodeTable.Rows.Count; rowIndexA++)
            {
                DataRow rowItemSubCodeA = this.myItemEntity.ItemSubCodeTable.Rows[rowIndexA];
                for (int rowIndexB = 0; rowIndexB < this.myItemEntity.ItemSubCodeTable.Rows.Count; rowIndexB++)
                {
                    DataRow rowItemSubCodeB = this.myItemEntity.ItemSubCodeTable.Rows[rowIndexB];
                    // Both rows are checked for deletion before their fields are read, and a row
                    // is never compared with itself.
                    if ((rowItemSubCodeA.RowState != DataRowState.Deleted) && (rowItemSubCodeB.RowState != DataRowState.Deleted))
                        if (rowIndexA != rowIndexB)
                            if (rowItemSubCodeA["SubCode"].ToString().ToUpper() == rowItemSubCodeB["SubCode"].ToString().ToUpper())
                            {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameSubCode));
                                this.tabCtrDtlItem.SelectedTabPage = this.tabSubCode;
                                this.gridctrSubCode.Focus();
                                return false;
                            }
                }
            }

            // For example, a row with SubCode "x1" and ItemCode "X1" is rejected.
            foreach (DataRow rowItemSubCode in this.myItemEntity.ItemSubCodeTable.Rows)
            {
                if (rowItemSubCode.RowState != DataRowState.Deleted)
                    if (rowItemSubCode["SubCode"].ToString().ToUpper() == rowItemSubCode["ItemCode"].ToString().ToUpper())
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSubCodeItself));
                        this.tabCtrDtlItem.SelectedTabPage = this.tabSubCode;
                        this.gridctrSubCode.Focus();
                        return false;
                    }
            }
            return true;
        }

        #region Access Right
        private void InitAccessRight()
        {
            // Subscribes AccessRightListener to changes in the user's access right, passing this
            // form, and then applies the current rights immediately.
            CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).
                AccessRight.AddListener(AccessRightListener, this);
            ControlByAccessRight();
        }

        private void AccessRightListener()
        {
            // BeginInvoke queues ControlByAccessRight on the form's thread without blocking the
            // notifier. The control changes therefore run on the UI thread whichever thread raised
            // the notification.
            this.BeginInvoke(new System.Windows.Forms.MethodInvoker(ControlByAccessRight));
        }

        private void ControlByAccessRight()
        {
            // Cost is visible when the user holds SYS_BHV_VIEW_COST, or the licence is the express
            // edition, or POS is enabled while Stock is not. For example, without the right and
            // with both POS and Stock enabled, cost stays hidden.
            bool hasViewCostAccessRight = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).
                AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POS.Enable &&
                    !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Stock.Enable);

            gbUomCost.Visible = (hasViewCostAccessRight);

            gcUpToDateCost.Visible = (hasViewCostAccessRight);

            lblMinPurchasePrice.Visible = (hasViewCostAccessRight);
            txtMinPurchasePrice.Visible = (hasViewCostAccessRight);

            lblMaxPurchasePrice.Visible = (hasViewCostAccessRight);
            txtMaxPurchasePrice.Visible = (hasViewCostAccessRight);
        }

        #endregion Access Right

        /// <summary>
        /// Stopping the timer first makes this a one-shot tick that releases the item search form
        /// and clears the reference.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                this.myFormItemSearch = null;
            }
        }

        private void FormStockItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops and disposes the timer so no tick fires after closing, then releases the
            // search form if it still exists.
            this.timer1.Enabled = false;
            if (this.timer1 != null)
                timer1.Dispose();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Stays null for any other button type, or when no item is returned. The AfterNavigate
            // scripts still run with that null entity, but SetItem is skipped.
            ItemEntity itemEntity = null;
            if (e.ButtonType == NavigatorButtonType.First)
                itemEntity = myItemDataAccess.ViewFirst();
            else if (e.ButtonType == NavigatorButtonType.Prev)
                itemEntity = myItemDataAccess.ViewPrev(myItemEntity.ItemCode);
            else if (e.ButtonType == NavigatorButtonType.Next)
                itemEntity = myItemDataAccess.ViewNext(myItemEntity.ItemCode);
            else if (e.ButtonType == NavigatorButtonType.Last)
                itemEntity = myItemDataAccess.ViewLast();

            FormNavigateEventArgs args = new FormNavigateEventArgs(this, itemEntity);
            // Both the form's script object and the current entity's script object receive the
            // same args, before the new item replaces the current one.
            myScriptObject.RunMethod("AfterNavigate",
                new Type[] { args.GetType() },
                new object[] { args });
            myItemEntity.ScriptObject.RunMethod("AfterNavigate",
                new Type[] { args.GetType() },
                new object[] { args });

            if (itemEntity != null)
                SetItem(itemEntity);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes UnlinkLookupEdit run at most once, even when Dispose is called more
            // than once.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
