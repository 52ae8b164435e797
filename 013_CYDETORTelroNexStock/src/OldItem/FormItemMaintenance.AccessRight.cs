/*
 * This part of the item maintenance form does four things. It shows or hides cost-related controls
 * according to access rights, moves between item records through the navigator, and refreshes the
 * customer, supplier and price grids when a lookup cell changes. It also unlinks lookup handlers
 * and saves image-option settings on disposal. When the user navigates, data bindings are cleared
 * first, then the record changes, then the script's AfterNavigate hook runs, and SetItem runs
 * last.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.XtraUtils;
using System.Reflection;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Stock.OldItem
{
	public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
	{
        private void AccessRightListener()
        {
            // Posts ControlByAccessRight to the form's message queue instead of running it inside
            // the listener's call.
            this.BeginInvoke(new MethodInvoker(ControlByAccessRight));
        }

        private void ControlByAccessRight()
        {
            // A single flag drives every cost control below: it is true if the user holds
            // SYS_BHV_VIEW_COST or the express edition is present.
            Boolean isViewCostAccessible = UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                                           ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has;
            gcUomCost.Visible = isViewCostAccessible;
            gcUpToDateCost.Visible = isViewCostAccessible;
            lblMinPurchasePrice.Visible = isViewCostAccessible;
            txtMinPurchasePrice.Visible = isViewCostAccessible;
            lblMaxPurchasePrice.Visible = isViewCostAccessible;
            txtMaxPurchasePrice.Visible = isViewCostAccessible;
            gridColumnCost.Visible = isViewCostAccessible;
            // Also removing the column from the customization form keeps the user from re-showing
            // a hidden cost column through the column chooser.
            gridColumnCost.OptionsColumn.ShowInCustomizationForm = isViewCostAccessible;
            tabSupplier.PageVisible = isViewCostAccessible;
            groupBoxBOMCost.Visible = isViewCostAccessible;
            colOverheadCost.Visible = isViewCostAccessible;
            colOverheadCost.OptionsColumn.ShowInCustomizationForm = isViewCostAccessible;
        }

        private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            // Bindings are dropped before another record loads so controls are not left tied to
            // the previous item.
            ControlsHelper.ClearDataBinding(this.Controls);
			if (e.ButtonType == NavigatorButtonType.First)
			{
				myItemMaint.ViewFirst();
			}
			else if (e.ButtonType == NavigatorButtonType.Prev)
			{
				// Prev and Next step relative to the current ItemCode. Any other button type loads
				// nothing but still runs the hook and SetItem.
				myItemMaint.ViewPrev(this.ItemCode);
			}
			else if (e.ButtonType == NavigatorButtonType.Next)
			{
				myItemMaint.ViewNext(this.ItemCode);
			}
			else if (e.ButtonType == NavigatorButtonType.Last)
			{
				myItemMaint.ViewLast();
			}
			FormNavigateEventArgs fe = new FormNavigateEventArgs(this, myItemMaint);
			// The script method is looked up by name with a parameter list of exactly one
			// FormNavigateEventArgs.
			myScriptObject.RunMethod("AfterNavigate", new Type[] { fe.GetType() }, new object[] { fe });
			SetItem();
		}

        private void repositoryItemLookUpEditPriceCategory_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvItemPrice);
        }

        private void repositoryItemLookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
            // The cast to LookupEditBuilderEx is what exposes GetDataTable, whose debtor table is
            // passed to AccNoChanged along with the edited grid.
            AccNoChanged(gvCust, ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder).GetDataTable());
        }

        private void repositoryItemLookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvSupplier);
            AccNoChanged(gvSupplier, ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder).GetDataTable());
        }

        protected override void Dispose(bool disposing)
        {
            // The flag ensures the lookup edit handlers are unlinked only once, even if Dispose is
            // called again.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookUpEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            // Settings are saved on every Dispose call, whether or not disposing is true.
            PersistenceUtil.SaveUserSetting(myEntrySetting, "ItemMaintenanceImageOptions.setting");

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
