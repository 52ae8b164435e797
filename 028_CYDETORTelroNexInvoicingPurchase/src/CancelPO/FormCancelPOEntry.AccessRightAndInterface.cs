/*
 * Fits the cancel-purchase-order entry form to the user's cost-viewing right, the licensed modules
 * and registry settings, and saves the document to the KIV folder.
 * SetModuleFeatureAndControlAccessRight compares registry timestamps with each grid layout's
 * LastUpdate to decide whether column visibility is reset, records the result through the layout
 * objects, then refreshes the footer, the tax currency rate panel and the document number format
 * lookup. SetupFormInterface runs the tax-rate, footer, button and caption adjustments in that
 * order. SaveTempDocument and DeleteTempDocument share the myInProcessTempDocument counter, taken
 * inside a lock on the form, so a save is refused while another temp operation is running.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
	public partial class FormCancelPOEntry : DevExpress.XtraEditors.XtraForm
	{
    /// <summary>
    /// Column changes run only when the registry timestamp is newer than the saved layout, so a
    /// user's own grid customizations survive until settings or rights change again. Panel,
    /// level-tree and location-control changes run on every call.
    /// </summary>
    private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
    {
      DBRegistry registry = DBRegistry.Create(this.myDBSetting);

      // Cost figures are shown when the user holds the view-cost right, and always in the express
      // edition.
      bool isViewCost;
      if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
          LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
        isViewCost = true;
      else
        isViewCost = false;

      bool useTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

      long moduleLastUpdate = registry.GetInt64(new RegistryID.Misc.ModuleLastUpdate());
      // && binds tighter than ||. Example: module timestamp 500 against layout 300 gives true, so
      // columns are reset. Both 0 (nothing recorded yet) also gives true. Equal non-zero values
      // such as 500 and 500 give false, and the saved layout is kept.
      bool isModuleSettingUpdated = moduleLastUpdate > this.myGridLayout.LastUpdate || moduleLastUpdate == 0 && this.myGridLayout.LastUpdate == 0;
      bool isModuleSettingPackageUpdated = moduleLastUpdate > this.myPackageGridLayout.LastUpdate || moduleLastUpdate == 0 && this.myPackageGridLayout.LastUpdate == 0;

      if (isModuleSettingUpdated)
      {
        // A VisibleIndex of -1 hides the column. When the module is enabled, the column goes back
        // to the position kept in the matching field.
        this.colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? this.myColLocationVisibleIndex : -1;
        this.colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
        this.colProjNo.VisibleIndex = controller.Project.Enable ? this.myColProjNoVisibleIndex : -1;
        this.colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
        this.colDeptNo.VisibleIndex = controller.Department.Enable ? this.myColDeptNoVisibleIndex : -1;
        this.colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
        // Disabled modules hide their columns here, but enabling a module does not show a column
        // again. It only becomes available in the customization form.
        if (!controller.FOC.Enable && this.colFOCQty.Visible)
        {
          this.colFOCQty.Visible = false;
        }
        this.colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;
      
        // In the express edition, the user UOM column takes position 4 with the caption "UOM", and
        // the plain UOM column is hidden and removed from customization.
        if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
        {
          colUserUOM.VisibleIndex = 4;
          colUserUOM.Caption = "UOM";
          colUOM.VisibleIndex = -1;
          colUOM.OptionsColumn.ShowInCustomizationForm = false;
        }
      }

      // The package detail grid has its own layout timestamp, so it is checked apart from the main
      // detail grid.
      if (isModuleSettingPackageUpdated)
      {
        if (!controller.Project.Enable && this.colDetailProjNo.Visible)
        {
          this.colDetailProjNo.Visible = false;
        }
        this.colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
        if (!controller.Department.Enable && this.colDetailDeptNo.Visible)
        {
          this.colDetailDeptNo.Visible = false;
        }        
        this.colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
      }

      long accessRightLastUpdate = registry.GetInt64(new RegistryID.Misc.AccessRightLastUpdate());
      // Uses the same timestamp test as the module settings, but with the access-right timestamp.
      // Changing a user's cost right therefore resets the cost columns even when no module
      // changed.
      bool isViewCostAccessRightUpdated = accessRightLastUpdate > this.myGridLayout.LastUpdate || accessRightLastUpdate == 0 && this.myGridLayout.LastUpdate == 0;
      bool isViewCostAccessRightPackageUpdated = accessRightLastUpdate > this.myPackageGridLayout.LastUpdate || accessRightLastUpdate == 0 && this.myPackageGridLayout.LastUpdate == 0;

      if (isViewCostAccessRightUpdated) 
      {
        // Unit price, discount and subtotal follow isViewCost both ways. Their companion columns
        // are only ever hidden here, so a user who had hidden them keeps them hidden when cost
        // viewing is allowed.
        this.colUnitPrice.Visible = isViewCost;
        if (!isViewCost && this.colSmallestUnitPrice.Visible)
        {
          this.colSmallestUnitPrice.Visible = false;
        }
        this.colDiscount.Visible = isViewCost;
        if (!isViewCost && this.colDiscountAmt.Visible)
        {
          this.colDiscountAmt.Visible = false;
        }
        this.colSubTotal.Visible = isViewCost;
        if (!isViewCost && this.colSubTotalExTax.Visible)
        {
          this.colSubTotalExTax.Visible = false;
        }
        this.colUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colDiscount.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colDiscountAmt.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSubTotal.OptionsColumn.ShowInCustomizationForm = isViewCost;
        this.colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = isViewCost;
      }

      if (isViewCostAccessRightPackageUpdated)
      {
        this.colDetailUnitPrice.Visible = isViewCost;
        this.colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = isViewCost;
      }

      if (isModuleSettingUpdated || isViewCostAccessRightUpdated) 
      {
        #region Setting Column For Details
        this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable & isViewCost;
        if (!isViewCost && this.colLocalSubTotal.Visible)
        {
          this.colLocalSubTotal.Visible = false;
        }

        this.colTaxType.Visible = useTaxType;
        this.colTaxRate.Visible = useTaxType;
        this.colTax.Visible = isViewCost & useTaxType;
        this.colSubTotalExTax.Visible = isViewCost & useTaxType;
        this.colSubTotalWithTax.Visible = isViewCost & useTaxType;
        if (!isViewCost && !useTaxType && this.colTaxableAmt.Visible)
        {
          this.colTaxableAmt.Visible = false;
        }
        if (!isViewCost && !useTaxType && this.colTaxAdjustment.Visible)
        {
          this.colTaxAdjustment.Visible = false;
        }
        // Local tax columns also require multi-currency to be disabled before they are hidden, as
        // read from the license module control.
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colLocalTax.Visible)
        {
          this.colLocalTax.Visible = false;
        }
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colLocalTaxAdjustment.Visible)
        {
          this.colLocalTaxAdjustment.Visible = false;
        }

        this.colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colTaxableAmt.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colLocalTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
        this.colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;

        // Called after every column change in this block, so the layout object is given the final
        // column state.
        if (this.myGridLayout != null)
          this.myGridLayout.SaveDefaultLayoutAndCaption();
        #endregion
      }

      if (isModuleSettingPackageUpdated || isViewCostAccessRightPackageUpdated) 
      {
        #region Setting Column For Package Details
        this.colDetailTaxType.Visible = useTaxType;
        this.colDetailTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colDetailTaxRate.Visible = useTaxType;
        this.colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
        this.colDetailTax.Visible = isViewCost & useTaxType;
        this.colDetailTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colDetailTaxableAmt.Visible = isViewCost & useTaxType;
        this.colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        this.colDetailTaxAdjustment.Visible = isViewCost & useTaxType;
        this.colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType;
        // Same rule as the main grid: the package local tax columns are hidden only when cost
        // viewing, tax type and multi-currency are all off.
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colDetailLocalTax.Visible)
        {
          this.colDetailLocalTax.Visible = false;
        }
        this.colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;
        if (!isViewCost && !useTaxType && !(LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable) && this.colDetailLocalTaxAdjustment.Visible)
        {
          this.colDetailLocalTaxAdjustment.Visible = false;
        }
        this.colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = isViewCost & useTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable;

        if (this.myPackageGridLayout != null)
          this.myPackageGridLayout.SaveDefaultLayoutAndCaption();

        // Reset returns the package view's display options to their defaults, then the group panel
        // is switched off again.
        this.gvPackageDetail.OptionsView.Reset();
        this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
        #endregion
      }

      // The package level is attached when the module is enabled, or when the loaded document
      // already holds package rows, so existing package data stays reachable with the module off.
      // Clearing first keeps repeated calls from adding the relation twice.
      if (controller.ItemPackage.Enable || (myCancelPO != null && this.myCancelPO.DataTablePackageDetail.Rows.Count > 0))
      {
        this.gridControlDetail.LevelTree.Nodes.Clear();
        this.gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", this.gvPackageDetail);
        this.gvDetail.OptionsView.ShowDetailButtons = true;
      }
      else
      {
        this.gridControlDetail.LevelTree.Nodes.Clear();
        this.gvDetail.OptionsView.ShowDetailButtons = false;
      }

      myIsItemPackageEnable = controller.ItemPackage.Enable;
      // Total panels depend on the cost right. The tax footer also needs tax type, and the local
      // net total also needs multi-currency.
      this.panelTotal.Visible = isViewCost;
      this.panelFooter4_Tax.Visible = isViewCost && useTaxType;
      this.panelNetTotal.Visible = isViewCost;
      this.panelLocalNetTotal.Visible = isViewCost && controller.MultiCurrency.Enable;

      this.lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
      this.lookUpEdit_PurchaseLocation.Visible = controller.MultiLocationStock.Enable;

      // Re-runs the focused-row handler for the current row, with the same handle as old and new,
      // so controls tied to that row pick up the new settings. Negative handles are skipped.
      if (gvDetail.FocusedRowHandle >= 0)
      {
        gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
      }

      // The footer steps run last because they read the panel visibility set above.
      this.ToTaxCurrencyRateAdjustment();
      this.FooterAdjustment();

      this.ShowDocNoFormatLookupEdit();
    }

        /// <summary>
        /// The edit is committed before saving. A failed commit or an AppException returns false,
        /// and the exception message is shown. mySaveInKIV becomes true only after a successful
        /// save, and other exception types propagate to the caller.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
            {
                return false;
            }

            try
            {
                bool savedTemp = SaveTempDocument(saveReason);
                if (savedTemp)
                {
                    mySaveInKIV = true;
                }
                return savedTemp;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false without saving when another temp operation holds the counter. The counter
        /// is raised inside the lock and lowered in finally, so an exception from the save releases
        /// it and then propagates. The guard in finally keeps the counter from dropping below zero.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }                      

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myCancelPO.SaveToKIVFolder(saveReason);                  
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
           
            return true;
        }

    /// <summary>
    /// Has no early-out check of its own. It raises the same counter, so SaveTempDocument refuses
    /// to save while the delete runs. The temp record is identified by the document's DocKey.
    /// </summary>
    private void DeleteTempDocument()
    {
      lock (this)
      {
        myInProcessTempDocument++;
        try
        {
          Common.TempDocument.Delete(this.myDBSetting, myCancelPO.DocKey);
        }
        finally
        {
          if (myInProcessTempDocument > 0)
          {
            myInProcessTempDocument--;
          }
        }
      }
    }

    /// <summary>
    /// Each confirm helper returns the user's answer to a confirmation message. The ones below load
    /// their text from the CancelPO string table.
    /// </summary>
    private bool Confirmation(string msg)
    {
      return AppMessage.ShowConfirmMessage(msg);
    }

    private bool ConfirmNotSameMainAddress()
    {
      return AppMessage.ShowConfirmMessage(Localizer.GetString(
				CancelPOStringId.ConfirmMessage_CancelPOAddressNotSame));
    }

    /// <summary>
    /// The list argument is passed to the localized message as a format argument.
    /// </summary>
    private bool ConfirmInactiveItemCode(string list)
    {
      return AppMessage.ShowConfirmMessage(Localizer.GetString(
				CancelPOStringId.ConfirmMessage_InactiveItemCode, list));
    }

    private bool ConfirmApplyDefaultTaxCode()
    {
      return AppMessage.ShowConfirmMessage(Localizer.GetString(
				CancelPOStringId.ConfirmMessage_ApplyDefaultTaxLogic));
    }

    private bool ConfirmUpdateDetailByPriceBook()
    {
      return AppMessage.ShowConfirmMessage(Localizer.GetString(
				CancelPOStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
    }

    /// <summary>
    /// Creditor changes are blocked once any current detail row has a FromDocType, that is, rows
    /// brought in from another document. Deleted rows are not counted, because the select uses
    /// CurrentRows.
    /// </summary>
    private bool CanChangeCreditor()
    {
      if (this.myCancelPO.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length > 0)
        return false;
      return true;
    }
    
    /// <summary>
    /// The tax-rate panel is set before FooterAdjustment, because FooterHeightAdjustment measures
    /// that panel's visibility.
    /// </summary>
    private void SetupFormInterface()
    {
      this.ToTaxCurrencyRateAdjustment();
      this.FooterAdjustment();
      this.ButtonAdjustment();
      this.WindowCaptionAdjustment();
    }

    /// <summary>
    /// Lines up the footer controls from right to left in three columns: parameter edits, tax rate
    /// edits, then tax type lookups. Each column is placed left of the leftmost label of the column
    /// before it. Without the cost right, the three footer panels are hidden and the parameter
    /// column is not moved, but the later columns are still placed from the current label
    /// positions.
    /// </summary>
    private void FooterAdjustment()
    {
      int i;

      if (!(this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
          LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has))
      {
        this.panelFooter1.Visible = false;
        this.panelFooter2.Visible = false;
        this.panelFooter3.Visible = false;
        this.FooterHeightAdjustment();
      }
      else
      {
        // One Footer object is reloaded for footers 1, 2 and 3 in turn, and each load is copied
        // into its panel before the next.
        Footer footer = Footer.CreateFooter(this.myDBSetting);

        footer.LoadPurchaseFooter(1);
        this.textEditFooter1Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter1.Text = footer.Caption;
        this.labelParamCaption1.Text = footer.ParamCaption;
        this.panelFooter1.Visible = footer.Enable;

        footer.LoadPurchaseFooter(2);
        this.textEditFooter2Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter2.Text = footer.Caption;
        this.labelParamCaption2.Text = footer.ParamCaption;
        this.panelFooter2.Visible = footer.Enable;

        footer.LoadPurchaseFooter(3);
        this.textEditFooter3Param.Visible = footer.ParamVisible;
        this.labelCaptionFooter3.Text = footer.Caption;
        this.labelParamCaption3.Text = footer.ParamCaption;
        this.panelFooter3.Visible = footer.Enable;

        this.FooterHeightAdjustment();

        // Takes the smallest X of the three parameter captions. Example: X values 300, 250 and 280
        // with a 60-wide edit give i = 250 - 60 = 190. All three edits go to X 190, and each
        // caption label ends at 190.
        if (this.labelParamCaption1.Location.X <= this.labelParamCaption2.Location.X)
        {
          if (this.labelParamCaption1.Location.X <= this.labelParamCaption3.Location.X)
            i = this.labelParamCaption1.Location.X;
          else
            i = this.labelParamCaption3.Location.X;
        }
        else
        {
          if (this.labelParamCaption2.Location.X <= this.labelParamCaption3.Location.X)
            i = this.labelParamCaption2.Location.X;
          else
            i = this.labelParamCaption3.Location.X;
        }

        i -= this.textEditFooter1Param.Size.Width;
        this.textEditFooter1Param.Location = new Point(i, 0);
        this.textEditFooter2Param.Location = new Point(i, 0);
        this.textEditFooter3Param.Location = new Point(i, 0);

        this.labelCaptionFooter1.Location = new Point(i - this.labelCaptionFooter1.Size.Width, 0);
        this.labelCaptionFooter2.Location = new Point(i - this.labelCaptionFooter2.Size.Width, 0);
        this.labelCaptionFooter3.Location = new Point(i - this.labelCaptionFooter3.Size.Width, 0);
      }

      // The same leftmost-X rule is applied to the caption labels to place the tax rate edits. It
      // also runs when the footers are hidden, using whatever positions the labels already have.
      if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter2.Location.X)
      {
        if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter3.Location.X)
          i = this.labelCaptionFooter1.Location.X;
        else
          i = this.labelCaptionFooter3.Location.X;
      }
      else
      {
        if (this.labelCaptionFooter2.Location.X <= this.labelCaptionFooter3.Location.X)
          i = this.labelCaptionFooter2.Location.X;
        else
          i = this.labelCaptionFooter3.Location.X;
      }

      i -= this.textEditFooter1TaxRate.Size.Width;
      this.textEditFooter1TaxRate.Location = new Point(i, 0);
      this.textEditFooter2TaxRate.Location = new Point(i, 0);
      this.textEditFooter3TaxRate.Location = new Point(i, 0);

      this.labelTaxRateFooter1.Location = new Point(i - this.labelTaxRateFooter1.Size.Width, 0);
      this.labelTaxRateFooter2.Location = new Point(i - this.labelTaxRateFooter2.Size.Width, 0);
      this.labelTaxRateFooter3.Location = new Point(i - this.labelTaxRateFooter3.Size.Width, 0);

      if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter2.Location.X)
      {
        if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter3.Location.X)
          i = this.labelTaxRateFooter1.Location.X;
        else
          i = this.labelTaxRateFooter3.Location.X;
      }
      else
      {
        if (this.labelTaxRateFooter2.Location.X <= this.labelTaxRateFooter3.Location.X)
          i = this.labelTaxRateFooter2.Location.X;
        else
          i = this.labelTaxRateFooter3.Location.X;
      }

      // The width of the third tax type lookup is used for all three, so the lookups are expected
      // to share one width.
      i -= this.lookUpEdit_TaxTypeFooter3.Size.Width;
      this.lookUpEdit_TaxTypeFooter1.Location = new Point(i, 0);
      this.lookUpEdit_TaxTypeFooter2.Location = new Point(i, 0);
      this.lookUpEdit_TaxTypeFooter3.Location = new Point(i, 0);

      this.labelTaxTypeFooter1.Location = new Point(i - this.labelTaxTypeFooter1.Size.Width, 0);
      this.labelTaxTypeFooter2.Location = new Point(i - this.labelTaxTypeFooter2.Size.Width, 0);
      this.labelTaxTypeFooter3.Location = new Point(i - this.labelTaxTypeFooter3.Size.Width, 0);

      this.AutoEnableCurrencyRateControl();
    }

    /// <summary>
    /// Does nothing until the document and command exist and the form is shown. Visible panel
    /// heights are added up, and the tax currency rate panel only raises the result to its own
    /// height. Example: total 30 + footer1 25 + net total 30 = 85; a 100-high rate panel makes it
    /// 100; the parent is set to 102.
    /// </summary>
    private void FooterHeightAdjustment()
    {
      if (this.myCancelPO == null)
        return;

      if (this.myCancelPOCommand == null)
        return;

      if (!this.Visible)
        return;

      int h = 0;
      if (this.panelTotal.Visible)
        h = h + this.panelTotal.Height;

      if (this.panelFooter1.Visible)
        h = h + this.panelFooter1.Height;

      if (this.panelFooter2.Visible)
        h = h + this.panelFooter2.Height;

      if (this.panelFooter3.Visible)
        h = h + this.panelFooter3.Height;

      if (this.panelFooter4_Tax.Visible)
        h = h + this.panelFooter4_Tax.Height;

      if (this.panelNetTotal.Visible)
        h = h + this.panelNetTotal.Height;

      if (this.panelToTaxCurrencyRate.Visible)
      {
        if (h < this.panelToTaxCurrencyRate.Height)
        {
          h = this.panelToTaxCurrencyRate.Height;
        }
      }

      this.panelFooter_Parent.Height = h + 2;
    }

    /// <summary>
    /// The currency and rate controls are editable only when the document currency differs from the
    /// local currency. In local currency, both are disabled.
    /// </summary>
    private void AutoEnableCurrencyRateControl()
    {
      if (this.myCancelPO == null)
        return;

      if (this.myCancelPO.CurrencyCode != this.myGeneralSetting.LocalCurrencyCode)
      {
        this.calcEditCurrencyRate.Enabled = true;
        this.lookUpEditCurrency.Enabled = true;
      }
      else
      {
        this.calcEditCurrencyRate.Enabled = false;
        this.lookUpEditCurrency.Enabled = false;
      }
    }

    /// <summary>
    /// The detail grid grows by the height of each hidden footer panel, starting from its current
    /// height.
    /// </summary>
    private void GridAdjustment()
    {
      if (!this.panelTotal.Visible)
        this.gridControlDetail.Height = this.gridControlDetail.Height + this.panelTotal.Height;

      if (!this.panelFooter1.Visible)
        this.gridControlDetail.Height = this.gridControlDetail.Height + this.panelFooter1.Height;

      if (!this.panelFooter2.Visible)
        this.gridControlDetail.Height = this.gridControlDetail.Height + this.panelFooter2.Height;

      if (!this.panelFooter3.Visible)
        this.gridControlDetail.Height = this.gridControlDetail.Height + this.panelFooter3.Height;

      if (!this.panelNetTotal.Visible)
        this.gridControlDetail.Height = this.gridControlDetail.Height + this.panelNetTotal.Height;
    }

    /// <summary>
    /// Buttons are packed from the right edge in array order, with a 4-pixel gap, and hidden
    /// buttons are skipped. Example: panel width 800 and a 75-wide Cancel gives Left 721; a 75-wide
    /// Save after it gives Left 642.
    /// </summary>
    private void AdjustBottomButtons()
    {
      Control[] controls = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, 
				this.btnPrint, this.btnPreview };
      int rightPos = this.panelBottom.Width;

      foreach (Control b in controls)
      {
        if (b.Visible)
        {
          rightPos = rightPos - b.Width;
          rightPos = rightPos - 4;
          b.Left = rightPos;
        }
      }
    }

    /// <summary>
    /// All controls are first set read-only in one pass, and the specific enable and visible
    /// settings below then override that. Totals are always disabled.
    /// </summary>
    private void ButtonAdjustment()
    {
      if (this.myCancelPO == null)
        return;

      bool readOnly = (this.myCancelPO.Action == Action.ReadOnly);
      bool hasRow = this.gvDetail.RowCount > 0;

      CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readOnly);

      // The document number can be edited only in edit mode and only with the edit-docno right.
      this.textEditDocNo.Enabled = !readOnly && this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_EDIT_DOCNO");

      this.barBtnItem_ApplyAddress.Enabled = !readOnly;
      this.barBtnTransferFromPO.Enabled = !readOnly;

      this.barButtonItem5.Enabled = !readOnly;
			this.barButtonItem3.Enabled = !readOnly;
			this.barButtonItem2.Enabled = !readOnly;
			this.bChkItmCalcDiscountOnUnitPrice.Enabled = !readOnly;

      this.calcEditNetTotal.Enabled = false;
      this.calcEditTotal.Enabled = false;
      this.calcEditLocalNetTotal.Enabled = false;
      this.calcEditTax.Enabled = false;
      this.calcEditTaxableAmt.Enabled = false;
      this.calcEditToTaxCurrencyRate.Enabled = !readOnly;

      bool allowChangeRoundingMethod = DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod());
      // The rounding option that is already checked is disabled, so it cannot be unchecked
      // directly. The others are enabled only when the registry allows changing the rounding
      // method and the document is editable.
      this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked && allowChangeRoundingMethod && !readOnly;
      this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked && allowChangeRoundingMethod && !readOnly;

			// Row-level tools also need at least one detail row.
			this.sbtnDeleteDTL.Enabled = !readOnly && hasRow;
			this.sbtnLeftIndent.Enabled = !readOnly && hasRow;
			this.sbtnRightIndent.Enabled = !readOnly && hasRow;
			this.sbtnFontStyle.Enabled = !readOnly && hasRow;

      // Read-only mode shows the view buttons (preview, print, edit, cancel document, delete), and
      // edit mode shows the save buttons. The bottom Cancel button reads Close in read-only mode.
      this.btnPreview.Visible = readOnly;
      this.btnPrint.Visible = readOnly;
      this.sbtnEdit.Visible = readOnly;
      this.sbtnCancelDoc.Visible = readOnly;
      this.sbtnDelete.Visible = readOnly;

      this.sbtnSave.Visible = !readOnly;
      this.sbtnSavePreview.Visible = !readOnly;
      this.sbtnSavePrint.Visible = !readOnly;

      if (readOnly)
        this.sbtnCancel.Text = Localizer.GetString(CancelPOStringId.Code_Close);
      else
        this.sbtnCancel.Text = Localizer.GetString(CancelPOStringId.Code_Cancel);

      // The cancel button switches between cancel and uncancel, following the document's Cancelled
      // flag.
      this.lblCancelled.Visible = this.myCancelPO.Cancelled;
      if (this.myCancelPO.Cancelled)
        this.sbtnCancelDoc.Text = Localizer.GetString(CancelPOStringId.Code_UncancelDocument);
      else
        this.sbtnCancelDoc.Text = Localizer.GetString(CancelPOStringId.Code_CancelDocument);

      this.navigator1.Visible = readOnly;
    }

    /// <summary>
    /// Builds the title from the document's action. View and edit show the document number. For a
    /// new document still holding "&lt;&lt;New&gt;&gt;", the next number is looked up for type "XP"
    /// with the selected format and document date. Company, product name and version are appended,
    /// and the result is made unique among open windows. Only AppException is caught and shown.
    /// </summary>
    private void WindowCaptionAdjustment()
    {
      if (this.myCancelPO == null)
        return;

      this.ShowDocNoFormatLookupEdit();

      try
      {
        string caption = "";

        if (this.myCancelPO.Action == Action.ReadOnly)
        {
          caption = Localizer.GetString(CancelPOStringId.Code_ViewCancelPO, this.myCancelPO.DocNo);
        }
        else if (this.myCancelPO.Action == Action.Edit)
        {
          caption = Localizer.GetString(CancelPOStringId.Code_EditCancelPO, this.myCancelPO.DocNo);
        }
        else
        {
          caption = Localizer.GetString(CancelPOStringId.Code_NewCancelPO);

          if (this.myCancelPO.DocNo == "<<New>>")
          {
            Document.Document doc = Document.Document.CreateDocument(this.myDBSetting);
            caption = Localizer.GetString(CancelPOStringId.Code_NextPossibleNo, caption,
              doc.GetDocumentNo("XP", this.luEdtDocNoFormat.Text, (DateTime)this.myCancelPO.DocDate));
          }
          else
          {
            caption = string.Format("{0} - [{1}]", caption, this.myCancelPO.DocNo);
          }
        }

        caption = string.Format("{0} - {1} - {2} (Ver: {3})",
          caption, this.myCancelPO.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

        this.Text = WinForms.FormHelper.SetUniqueWindowCaption(caption, this);

      }
      catch (AppException ex)
      {
        AppMessage.ShowErrorMessage(ex.Message);
      }
    }

    /// <summary>
    /// Needs the command object for its tax settings. The panel can appear only with the advanced
    /// currency module and cost viewing; otherwise it is hidden.
    /// </summary>
    private void ToTaxCurrencyRateAdjustment()
		{
			if (myCancelPOCommand == null)
				return;

      bool isViewCost = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
        LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has;

      if (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable && isViewCost)
			{
        // && binds tighter than ||. The panel shows when different GST rates are allowed, tax type
        // is used and multi-currency is on, or when the tax base currency differs from the local
        // currency.
        this.panelToTaxCurrencyRate.Visible = this.myAllowDifferentGSTCurrencyRate && myCancelPOCommand.UseTaxType && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable ||
          (LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable && myCancelPOCommand.TaxBaseCurrencyCode != this.myGeneralSetting.LocalCurrencyCode);
        // An empty tax base currency code falls back to the local currency code for the label.
        labelTaxCurrency.Text = myCancelPOCommand.TaxBaseCurrencyCode.Length == 0 ? this.myGeneralSetting.LocalCurrencyCode : myCancelPOCommand.TaxBaseCurrencyCode;
				// The rate becomes read-only when the tax base currency equals the document
				// currency. Example: a document in EUR with EUR as tax base cannot have this rate
				// edited.
				calcEditToTaxCurrencyRate.Properties.ReadOnly = myCancelPOCommand.TaxBaseCurrencyCode == this.myCancelPO.CurrencyCode;
			}
			else
			{
        this.panelToTaxCurrencyRate.Visible = false;
			}
		}

	}
}
