/*
 * Sets up and maintains the item-entry form. It binds editors to the item entity's item table and
 * its current UOM row, registers number formats for fields, loads the item image and saved layout
 * settings, and shows or hides panels and tabs according to module feature flags. SetModuleFeature
 * runs once directly from InitModuleController and again on the UI thread whenever the module
 * controller notifies its listeners, so it must give the same result when repeated. CleanUp undoes
 * this setup before the entity references are dropped. DisableControls and EnableControls walk
 * nested containers recursively to switch controls between read-only and editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Controls;
using Enum = System.Enum;
using DevExpress.XtraEditors;
using Math = System.Math;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Scripting;

using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;



namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormStockItem : DevExpress.XtraEditors.XtraForm
	{
		#region DataBinding
		private void DataBinding()
		{
			// Existing bindings are removed first because WinForms throws if a second binding is
			// added for a property that is already bound, so calling this again after a new entity
			// is loaded would otherwise fail.
			ControlsHelper.ClearDataBinding(this.Controls);

			//ItemTable
			txtItemCode.DataBindings.Add("EditValue", myItemEntity.ItemTable, "ItemCode");
			txtDescription.DataBindings.Add("EditValue", myItemEntity.ItemTable, "Description");
			txtDesc2.DataBindings.Add("EditValue", myItemEntity.ItemTable, "Desc2");
			chkedtAutoUOMConversion.DataBindings.Add("EditValue", myItemEntity.ItemTable, "AutoUOMConversion");

			txtTotalBalQty.DataBindings.Add("EditValue", myItemEntity.ItemTable, "TotalBalQty");
			txtLeadTime.DataBindings.Add("EditValue", myItemEntity.ItemTable, "LeadTime");
			txtDutyRate.DataBindings.Add("EditValue", myItemEntity.ItemTable, "DutyRate");

			txtImageFileName.DataBindings.Add("EditValue", myItemEntity.ItemTable, "ImageFileName");
			chkedtIsActive.DataBindings.Add("EditValue", myItemEntity.ItemTable, "IsActive");
			chkedtDiscontinued.DataBindings.Add("EditValue", myItemEntity.ItemTable, "Discontinued");
			chkedtBackOrderControl.DataBindings.Add("EditValue", myItemEntity.ItemTable, "BackOrderControl");
			chkedtStockCtrl.DataBindings.Add("EditValue", myItemEntity.ItemTable, "StockControl");
			chkedtHasSerialNo.DataBindings.Add("EditValue", myItemEntity.ItemTable, "HasSerialNo");
			chkedtHasBatchNo.DataBindings.Add("EditValue", myItemEntity.ItemTable, "HasBatchNo");
			chkedtIsCalcBonusPoint.DataBindings.Add("EditValue", myItemEntity.ItemTable, "IsCalcBonusPoint");
			// CostingMethod is bound to SelectedIndex, not EditValue, so the column stores the
			// zero-based position of the chosen combo item and its meaning depends on the order of
			// the combo's items.
			cbedtCostingMethod.DataBindings.Add("SelectedIndex", myItemEntity.ItemTable, "CostingMethod");

			// Both memo editors bind through Rtf, so the columns store rich-text markup, not plain
			// text.
			memoedtFurtDesc.DataBindings.Add("Rtf", myItemEntity.ItemTable, "FurtherDescription");
			memoedtNote.DataBindings.Add("Rtf", myItemEntity.ItemTable, "Note");
			externalLinkBox1.DataBindings.Add("Links", myItemEntity.ItemTable, "ExternalLink");

			luedtPurchaseUom.DataBindings.Add("EditValue", myItemEntity.ItemTable, "PurchaseUOM");
			luedtReportUom.DataBindings.Add("EditValue", myItemEntity.ItemTable, "ReportUOM");
			luedtSalesUom.DataBindings.Add("EditValue", myItemEntity.ItemTable, "SalesUOM");
			luedtBaseUom.DataBindings.Add("EditValue", myItemEntity.ItemTable, "BaseUOM");
			luedtItemGroup.DataBindings.Add("EditValue", myItemEntity.ItemTable, "ItemGroup");
			luedtItemType.DataBindings.Add("EditValue", myItemEntity.ItemTable, "ItemType");
			luedtTaxType.DataBindings.Add("EditValue", myItemEntity.ItemTable, "TaxType");
			luedtPurchaseTaxType.DataBindings.Add("EditValue", myItemEntity.ItemTable, "PurchaseTaxType");
			// HasPromoter is only made visible and bound when the item table has that column and
			// the Express edition flag is off; otherwise the checkbox gets no binding here.
			if ((myItemEntity.ItemTable.Columns.Contains("HasPromoter")) && !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has)
			{
				chkedtHasPromoter.Visible = true;
				chkedtHasPromoter.DataBindings.Add("EditValue", myItemEntity.ItemTable, "HasPromoter");
			}
			//ItemUOMTable
			txtShelf.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Shelf");

			// These editors bind to ItemUomTable, so they follow the current row of that table's
			// binding manager and show a different UOM whenever the current position moves.
			txtStandardCost.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Cost");
			txtRealCost.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "RealCost");
			txtMinQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MinQty");
			txtMaxQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MaxQty");
			txtNormalLevel.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "NormalLevel");
			txtReOLevel.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "ReOLevel");
			txtReOQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "ReOQty");
			txtBalQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "BalQty");

			txtWeight.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Weight");
			txtWeightUOM.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "WeightUOM");
			txtVolume.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Volume");
			txtVolumeUOM.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "VolumeUOM");

			txtStandardSellingPrice.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Price");
			txtBarCode.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "BarCode");
			// txtBarCode2 binds the same BarCode column as txtBarCode, so both editors edit one
			// value; SetModuleFeature shows txtBarCode2 only when the Express edition flag is set.
			txtBarCode2.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "BarCode");
			txtUom.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "UOM");

			txtMinSalePrice.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MinSalePrice");
			txtMaxSalePrice.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MaxSalePrice");
			txtMinPurchasePrice.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MinPurchasePrice");
			txtMaxPurchasePrice.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "MaxPurchasePrice");

			txtUomFOCLevel.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "FOCLevel");
			txtUomFOCQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "FOCQty");

			txtUomRedeemBonusPoint.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "RedeemBonusPoint");
			txtUomBonusPointQty.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "BonusPointQty");
			txtUomBonusPoint.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "BonusPoint");

			txtStandardSellingPrice2.DataBindings.Add("EditValue", myItemEntity.ItemUomTable, "Price2");

			// After the standard bindings exist, the form's script object runs OnDataBinding
			// first, then the entity's own script object runs it, and both receive the same
			// argument instance.
			FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myItemEntity);
			myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
			myItemEntity.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
		}
		#endregion

		#region Init. Form Controls
		private void InitFormControls()
		{
			// Each AddField maps a column name to a format category such as Quantity, Cost or
			// Price. InitControls then applies the whole mapping to this form, so every AddField
			// call has to come before it.
			XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
			formControlUtil.AddField("Rate", "Quantity");
			formControlUtil.AddField("Qty", "Quantity");

			formControlUtil.AddField("Cost", "Cost");
			formControlUtil.AddField("AssemblyCost", "Cost");
			formControlUtil.AddField("Price", "Price");

			formControlUtil.AddField("RealCost", "Cost");
			formControlUtil.AddField("BalQty", "Quantity");
			formControlUtil.AddField("TotalBalQty", "Quantity");
			formControlUtil.AddField("MinQty", "Quantity");

			formControlUtil.AddField("MaxQty", "Quantity");
			formControlUtil.AddField("NormalLevel", "Quantity");

			formControlUtil.AddField("ReOLevel", "Quantity");
			formControlUtil.AddField("ReOQty", "Quantity");

			formControlUtil.AddField("Weight", "Weight");
			formControlUtil.AddField("Volume", "Volume");

			formControlUtil.AddField("FOCLevel", "Quantity");
			formControlUtil.AddField("FOCQty", "Quantity");

			formControlUtil.AddField("RedeemBonusPoint", "MemberPoint");
			formControlUtil.AddField("BonusPointQty", "Quantity");
			formControlUtil.AddField("BonusPoint", "MemberPoint");

			formControlUtil.AddField("Price2", "Price");
			formControlUtil.AddField("ReplacementDegree", "Percent");
			formControlUtil.AddField("DutyRate", "Percent");
			formControlUtil.AddField("OverheadCost", "Cost");

			formControlUtil.AddField("MinSalePrice", "Price");
			formControlUtil.AddField("MaxSalePrice", "Price");
			// Purchase price limits use the PurchasePrice category instead of Price, so they can
			// be formatted differently from the sale price limits above.
			formControlUtil.AddField("MinPurchasePrice", "PurchasePrice");
			formControlUtil.AddField("MaxPurchasePrice", "PurchasePrice");

			formControlUtil.AddField("ManufacturedDate", "Date");
			formControlUtil.AddField("ExpiryDate", "Date");
			formControlUtil.AddField("LastSaleDate", "Date");

			formControlUtil.InitControls(this);
		}
		#endregion

		#region Item Image loading

		/// <summary>
		/// Does nothing when there is no entity or no item row. It clears the picture when the path
		/// is empty, and on a load error it clears the picture and shows a message rather than
		/// throwing. Image.FromFile keeps the file locked until the image is disposed, which
		/// CleanUp does.
		/// </summary>
		private void LoadImage()
		{
			if (myItemEntity != null)
			{
				if (myItemEntity.ItemTable.Rows.Count > 0)
				{
					if (myItemEntity.ImageFileName.Length > 0)
					{
						// The specific exception types are caught before the general one, so each
						// gets its own localized message; the final catch covers everything else.
						try
						{
							System.Drawing.Image img = System.Drawing.Image.FromFile(myItemEntity.ImageFileName);
							picedtImg.Image = img;
						}
						catch (System.IO.FileNotFoundException err)
						{
							picedtImg.Image = null;
							AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFileNotFound, err.Message));
						}
						catch (System.BadImageFormatException err)
						{
							picedtImg.Image = null;
							AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_ImageFormatIncorect, err.Message));
						}
						catch (System.Exception err)
						{
							picedtImg.Image = null;
							// This message puts the exception text before the localized text,
							// unlike the two catches above.
							AppMessage.ShowErrorMessage(err.Message + Localizer.GetString(OldItemStringId.ErrorMessage_ErrorLoadingImageFile));
						}
					}
					else
						picedtImg.Image = null;
				}
			}
		}

		#endregion

		#region UOM Status
		/// <summary>
		/// Set UOM Status
		/// </summary>
		/// <param name="uom">UOM with relation else String.Empty</param>
		private void SetUomStatus(string uom)
		{
			// A non-empty uom is shown in blue and stops the blink timer. String.Empty shows the
			// localized no-UOM text in red and starts the timer. A null uom is not equal to
			// String.Empty, so it takes the first branch.
			if (uom != String.Empty)
			{
				lblUomStatus.Text = uom;
				lblUomStatus.ForeColor = Color.Blue;
				// Visibility is forced back on because the blink may have stopped while the label
				// was hidden.
				lblUomStatus.Visible = true;
				if (myUomBlinkTimer != null)
				{
					myUomBlinkTimer.Enabled = false;
				}
			}
			else
			{
				lblUomStatus.Text = Localizer.GetString(OldItemStringId.Code_NoUOM);
				lblUomStatus.ForeColor = Color.Red;
				if (myUomBlinkTimer != null)
				{
					myUomBlinkTimer.Enabled = true;
				}
			}
		}
		#endregion

		#region Set POS Price Plan
		/// <summary>
		/// The POS price plan tab appears only when the POS plug-in is installed. In that case the
		/// plan control is initialised for this item code and UOM, and its PricePlanTable is handed
		/// to the entity.
		/// </summary>
		private void SetPricePlan(string itemCode, string uom)
		{
			if (POSHelper.IsPOSPlugInsInstalled())
			{
				this.tabPOSPricePlan.PageVisible = true;
				this.ucposPricePlan1.Initialize(itemCode, uom, myDBSetting);
				myItemEntity.POSPricePlanTable = this.ucposPricePlan1.PricePlanTable;
			}
			else
			{
				this.tabPOSPricePlan.PageVisible = false;
			}
		}
		#endregion

		/// <summary>
		/// Each call flips the UOM status label's visibility, so repeated timer ticks make the red
		/// no-UOM warning blink.
		/// </summary>
		private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
		{
			lblUomStatus.Visible = !lblUomStatus.Visible;
		}

		private void SetActivateControl()
		{
			// The button offers the opposite of the current state: an active item shows
			// Inactivate, an inactive one shows Activate.
			if (myItemEntity.IsActive)
				sbtnInactivate.Text = Localizer.GetString(OldItemStringId.Code_Inactivate);
			else
				sbtnInactivate.Text = Localizer.GetString(OldItemStringId.Code_Activate);

		}

		private void LoadEntrySetting()
		{
			try
			{
                // Any load failure is swallowed, including a failed cast, which leaves
                // myItemEntrySetting at its previous value. The lines below dereference it, so it
                // must already be set before this call.
                myItemEntrySetting = (ItemEntrySetting)PersistenceUtil.LoadUserSetting("ItemEntry.setting");
			}
			catch
			{
				//do nothing
			}

			// Alignment and SizeMode are stored as combo indices, so their meaning depends on the
			// order of the items in cbAlignment and cbSizeMode.
			cbAlignment.SelectedIndex = myItemEntrySetting.Alignment;
			cbSizeMode.SelectedIndex = myItemEntrySetting.SizeMode;

			if (myItemEntrySetting.Maximize)
				this.WindowState = FormWindowState.Maximized;
		}

		private void InitModuleController()
		{
			SetModuleFeature();
			// Feature flags are applied once now, then InvokeModuleFeature is registered so that
			// later module changes apply them again.
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
		}

		private void InvokeModuleFeature(ModuleController controller)
		{
			// BeginInvoke queues SetModuleFeature onto the thread that owns the form's handle, so
			// the control changes happen there whatever thread raised the notification. It returns
			// without waiting and needs the handle to exist.
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		private void SetModuleFeature()
		{
			ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			this.chkedtAutoUOMConversion.Visible = moduleController.AdvancedMultiUOM.Enable;

            // Without multi-UOM, the single-UOM panel replaces the multi-UOM panel and its status
            // label, and the copy-from-other-UOM bar item is hidden. With multi-UOM it is the
            // reverse.
            if (!moduleController.MultiUOM.Enable)
            {
                pnMultiUOM.Visible = false;
                pnlblUOMStatus.Visible = false;
                pnUOM.Visible = true;
                barbtnCopyFromOtherUom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                this.pnMultiUOM.Visible = true;
                this.pnlblUOMStatus.Visible = true;
                this.pnUOM.Visible = false;
                barbtnCopyFromOtherUom.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

			this.tabItemBatch.PageVisible = moduleController.BatchNo.Enable;

			this.pnStockControlBatchNo.Visible = moduleController.BatchNo.Enable;

			this.pnStockControlSerialNo.Visible = moduleController.SerialNo.Enable;
			// Both bonus point panels appear when either the BonusPoint or the POS module is
			// enabled.
			this.pnStockControlBonusPoint.Visible = moduleController.BonusPoint.Enable || moduleController.POS.Enable;

            this.pnUOMFOC.Visible = moduleController.FOC.Enable;
			this.pnUOMBonusPoint.Visible = moduleController.BonusPoint.Enable || moduleController.POS.Enable;
			// Both flags are true only when the ExpressEdition flag is absent.
			bool isShowOnExpressEdition = !moduleController.ExpressEdition.Has;
            // The second flag also requires POS to be off or Stock to be on. For example, a
            // non-Express setup with POS on and Stock off gives false, which hides duty rate, real
            // cost, discontinued, back order and measurement controls.
            bool isShowOnExpressEditionNoPOS = (!moduleController.ExpressEdition.Has) && ((!moduleController.POS.Enable) || (moduleController.Stock.Enable));

            this.lblDutyRate.Visible = isShowOnExpressEditionNoPOS;
            this.txtDutyRate.Visible = isShowOnExpressEditionNoPOS;
            this.lblDutyPercentage.Visible = isShowOnExpressEditionNoPOS;

			this.tabReplacementItem.PageVisible = isShowOnExpressEdition;
			this.tabSubCode.PageVisible = isShowOnExpressEdition;
			this.tabOthers.PageVisible = isShowOnExpressEdition;
            this.pnUomOthers.Visible = isShowOnExpressEdition;

            this.lblRealCost.Visible = isShowOnExpressEditionNoPOS;
            this.txtRealCost.Visible = isShowOnExpressEditionNoPOS;
            this.chkedtDiscontinued.Visible = isShowOnExpressEditionNoPOS;
            this.chkedtBackOrderControl.Visible = isShowOnExpressEditionNoPOS;
		    this.chkedtHasPromoter.Visible = isShowOnExpressEdition;
            gbMeasurement.Visible = isShowOnExpressEditionNoPOS;
            // The second barcode editor uses the inverse flag, so it shows only when the
            // ExpressEdition flag is set.
            this.lblBarCode2.Visible = !isShowOnExpressEdition;
            this.txtBarCode2.Visible = !isShowOnExpressEdition;

            ControlByAccessRight();

            // Positions are given in 96-DPI units and scaled by AutoScaleDimensions / 96. In the
            // first branch 72 is subtracted after scaling, so that offset is not scaled. For
            // example, with AutoScaleDimensions of 120 by 120, gbMeasurement goes to x =
            // Round(12.5) = 12 and y = Round(92.5 - 72) = Round(20.5) = 20, because Math.Round
            // rounds halves to even.
            int x = 0;
            int y = 0;

            if (!isShowOnExpressEdition)
            {
                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74 - 72));
                this.gbMeasurement.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 152 - 72));
                this.pnUOMFOC.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 178 - 72));
                this.pnUOMBonusPoint.Location = new Point(x, y);
            }
            else
            {
                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 10));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 74));
                this.gbMeasurement.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 152));
                this.pnUOMFOC.Location = new Point(x, y);

                x = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96F * 8));
                y = Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96F * 178));
                this.pnUOMBonusPoint.Location = new Point(x, y);
            }

        }

		#region CleanUp
		/// <summary>
		/// Teardown order matters. Grids are detached from their data first, undo handlers are
		/// unhooked, the blink timer is stopped and disposed, and bindings are cleared before the
		/// entity is released. After this, myItemEntity and myItemDataAccess are null, so methods
		/// that read them must not run until a new entity is loaded.
		/// </summary>
		private void CleanUp()
		{
			gridctrItemBatch.DataSource = null;
			gridctrReplacementItem.DataSource = null;
			gridctrSubCode.DataSource = null;
			gridctrItemUom.DataSource = null;

			// Undo handlers are only unhooked while the form is visible, but the undo fields are
			// nulled either way.
			if (this.Visible)
			{
				myItemUndo.CanUndoChanged -= new EventHandler(myItemUndo_CanUndoChanged);
				myItemReplacementUndo.CanUndoChanged -= new EventHandler(myItemReplacementUndo_CanUndoChanged);
				myItemSubCodeUndo.CanUndoChanged -= new EventHandler(myItemSubCodeUndo_CanUndoChanged);
				myItemBatchUndo.CanUndoChanged -= new EventHandler(myItemBatchUndo_CanUndoChanged);
			}
			myItemUndo = null;
			myItemReplacementUndo = null;
			myItemSubCodeUndo = null;
			myItemBatchUndo = null;

			myUomBlinkTimer.Enabled = false;
			myUomBlinkTimer.Stop();
			myUomBlinkTimer.Dispose();
			// Bindings are cleared before the entity is prepared for disposal and dropped, so no
			// editor is still bound to its tables.
			ControlsHelper.ClearDataBinding(this.Controls);

			// PrepareForDispose is called on the entity only while the form is visible.
			if (this.Visible)
			{
				myItemEntity.PrepareForDispose();
			}

			myItemEntity = null;
			myItemDataAccess = null;

			if (picedtImg.Image != null)
			{
				// Disposing the image releases the file lock that Image.FromFile took in
				// LoadImage.
				picedtImg.Image.Dispose();
			}

			this.Text = "";

			ucUtdCost1.SetFilterToBlank();
			if (POSHelper.IsPOSPlugInsInstalled())
			{
				ucposPricePlan1.PricePlanTable = null;
			}
		}
		#endregion

		#region Refresh Cache

		#region Refresh Look Up Edit
        private void RefreshLookupEdit()
		{
			try
			{
			// An AppException from any builder skips the remaining refreshes and shows its
			// message; other exception types propagate to the caller.
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemGroupLookupEditBuilder.Refresh(luedtItemGroup.Properties);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemTypeLookupEditBuilder.Refresh(luedtItemType.Properties);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(luedtTaxType.Properties);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(luedtPurchaseTaxType.Properties);

			} catch (AppException err)
			{
				AppMessage.ShowErrorMessage(err.Message);
			}
		}
		#endregion

		#endregion

		#region Set Windows Caption
		private void SetWindowsCaption()
		{
			string strHeader;
			// A new entry gets a fixed localized caption. Any other action uses the enum member's
			// name, then the localized stock-item text, then the item code in square brackets.
			if (myItemEntity.ItemEntryAction == ItemEntryAction.New)
				strHeader = Localizer.GetString(OldItemStringId.Code_NewStockItem);
			else
			{
				strHeader = myItemEntity.ItemEntryAction.ToString() + " " + Localizer.GetString(OldItemStringId.Code_StockItem)+" - [" + myItemEntity.ItemCode + "]";
			}

			this.Text = FormHelper.SetUniqueWindowCaption(strHeader, this);
		}
		#endregion

		#region Event Handling

		#region ItemEntity_Events_EventHandling
		private void myItemEntity_StockControlChanged(object sender, BooleanEventArgs e)
		{
            // The costing method can only be edited while stock control is on.
            lblCostingMethod.Enabled = e.IsTrue;
            cbedtCostingMethod.Enabled = e.IsTrue;
		}

		private void myItemEntity_HasBatchNoChanged(object sender, BooleanEventArgs e)
		{
			// The batch panel and grid are only usable while the item has batch numbers.
			pnItemBatchUp.Enabled = e.IsTrue;
			gridctrItemBatch.Enabled = e.IsTrue;
		}

		#endregion
		#endregion

		#region Disable Controls
		/// <summary>
		/// Editors are made read-only rather than disabled. Grids become non-editable, except a
		/// grid whose main view is named gvReplacement, which is set to ReadOnly instead. Buttons
		/// are disabled, and tab, group and panel containers are walked recursively; other control
		/// types are left unchanged. Because the POS check sits at the end of this method, it runs
		/// once for each container visited, not only once per top-level call.
		/// </summary>
		private void DisableControls(IEnumerable controls)
		{
			// The foreach casts every element to Control, so the collection passed in must hold
			// only controls.
			foreach (Control ctrl in controls)
			{
				if (ctrl is BaseEdit)
				{
					((BaseEdit)ctrl).Properties.ReadOnly = true;
				}
				else if (ctrl is DevExpress.XtraGrid.GridControl)
				{
					// The cast assumes each GridControl's MainView is a GridView; any other view
					// type makes it throw InvalidCastException.
					DevExpress.XtraGrid.Views.Grid.GridView view = ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)ctrl).MainView);
					if (view.Name == "gvReplacement")
						view.OptionsBehavior.ReadOnly = true;
					else
						view.OptionsBehavior.Editable = false;

				}
				else if (ctrl is DevExpress.XtraEditors.SimpleButton)
				{
					((DevExpress.XtraEditors.SimpleButton)ctrl).Enabled = false;
				}
				else if (ctrl is ExternalLinkBox)
				{
					((BaseCustomEdit)ctrl).ReadOnly = true;
				}
				else if (ctrl is CYDETOR.Controls.MemoEdit)
				{
					((BaseCustomEdit)ctrl).ReadOnly = true;
				}
				else if (ctrl is DevExpress.XtraTab.XtraTabControl
					|| ctrl is DevExpress.XtraTab.XtraTabPage
					|| ctrl is DevExpress.XtraEditors.GroupControl
					|| ctrl is DevExpress.XtraEditors.PanelControl)
				{
					DisableControls(ctrl.Controls);
				}
			}

            if (POSHelper.IsPOSPlugInsInstalled())
            {
                ucposPricePlan1.EnableDisableControls(false);
            }
		}
		#endregion

		#region Enable Controls
		/// <summary>
		/// Mirrors DisableControls: editors become writable, grids editable, buttons enabled, and
		/// containers are walked recursively. The POS price plan control is re-enabled once for
		/// each container visited.
		/// </summary>
		private void EnableControls(IEnumerable controls)
		{
			foreach (Control ctrl in controls)
			{
				if (ctrl is BaseEdit)
				{
					((BaseEdit)ctrl).Properties.ReadOnly = false;
				}
				else if (ctrl is DevExpress.XtraGrid.GridControl)
				{
					// Same assumption as in DisableControls: the grid's MainView must be a
					// GridView, or the cast throws.
					DevExpress.XtraGrid.Views.Grid.GridView view = ((DevExpress.XtraGrid.Views.Grid.GridView)((DevExpress.XtraGrid.GridControl)ctrl).MainView);
					if (view.Name == "gvReplacement")
						view.OptionsBehavior.ReadOnly = false;
					else
						view.OptionsBehavior.Editable = true;
				}
				else if (ctrl is DevExpress.XtraEditors.SimpleButton)
				{
					((DevExpress.XtraEditors.SimpleButton)ctrl).Enabled = true;
				}
				else if (ctrl is ExternalLinkBox)
				{
					((BaseCustomEdit)ctrl).ReadOnly = false;
				}
				else if (ctrl is CYDETOR.Controls.MemoEdit)
				{
					((BaseCustomEdit)ctrl).ReadOnly = false;
				}
				else if (ctrl is DevExpress.XtraTab.XtraTabControl
					|| ctrl is DevExpress.XtraTab.XtraTabPage
					|| ctrl is DevExpress.XtraEditors.GroupControl
					|| ctrl is DevExpress.XtraEditors.PanelControl)
				{
					EnableControls(ctrl.Controls);
				}
			}

			if (POSHelper.IsPOSPlugInsInstalled())
			{
				ucposPricePlan1.EnableDisableControls(true);
			}
		}
		#endregion
	}
}
