/*
 * Keeps the rows of one stock item in step and shows or hides grid columns and editor controls
 * according to the licensed modules and the cost-view access right. An item can appear in
 * ItemTable as several rows that share a DocKey. ItemTable_ColumnChanged copies an edit of a
 * shared field from the focused grid row to the other rows with that DocKey, while fields outside
 * its lists, such as Price, Rate or BalQty, stay on their own row. InitModuleController and
 * InitAccessRight apply the current settings once and register listeners that re-apply them on the
 * UI thread through BeginInvoke. BindingData attaches the editors to ItemTable, CleanUp detaches
 * them and releases the entities, and InitFormControls assigns a format category to each numeric
 * and date field.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;

using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.UDF;
#endregion

namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm 
	{
        /// <summary>
        /// Fires for every column change on ItemTable, including the changes it makes itself: each
        /// assignment to item[...] below raises this event again. The not-equal checks stop that
        /// re-entry, because on the nested pass every sibling already holds the focused row's value
        /// and nothing more is written. The value is always read from the focused grid row, not
        /// from e.Row.
        /// </summary>
        private void ItemTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Negative handles, such as a group row or no focused data row, make the handler do
            // nothing.
            if (this.gvStockItem.FocusedRowHandle >= 0)
            {
                DataRow dr = this.gvStockItem.GetDataRow(this.gvStockItem.FocusedRowHandle);
                // Select also returns the focused row itself, which the equality test skips
                // because it already holds the value. For example, with rows UNIT, BOX and CTN
                // sharing DocKey 7, editing Description on the UNIT row copies it to BOX and CTN
                // and leaves UNIT untouched.
                DataRow[] otherUomRows = this.myItemEntities.ItemTable.Select("DocKey='" + dr["DocKey"].ToString() + "'");

                // Column names are matched ignoring case. Each fixed branch returns after its
                // copy, so at most one of these fields is propagated per event.
                if (string.Compare(e.Column.ColumnName, "ItemCode", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        // Values are compared as strings, so DBNull and an empty string both read
                        // as "" and count as equal. A sibling holding DBNull is therefore not
                        // overwritten with an empty string, and the reverse also holds.
                        if (!dr["ItemCode"].ToString().Equals(item["ItemCode"].ToString()))
                            item["ItemCode"] = dr["ItemCode"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "Description", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["Description"].ToString().Equals(item["Description"].ToString()))
                            item["Description"] = dr["Description"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "Desc2", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["Desc2"].ToString().Equals(item["Desc2"].ToString()))
                            item["Desc2"] = dr["Desc2"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "ItemGroup", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["ItemGroup"].ToString().Equals(item["ItemGroup"].ToString()))
                            item["ItemGroup"] = dr["ItemGroup"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "ItemType", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["ItemType"].ToString().Equals(item["ItemType"].ToString()))
                            item["ItemType"] = dr["ItemType"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "LeadTime", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["LeadTime"].ToString().Equals(item["LeadTime"].ToString()))
                            item["LeadTime"] = dr["LeadTime"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "StockControl", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["StockControl"].ToString().Equals(item["StockControl"].ToString()))
                            item["StockControl"] = dr["StockControl"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "CostingMethod", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["CostingMethod"].ToString().Equals(item["CostingMethod"].ToString()))
                            item["CostingMethod"] = dr["CostingMethod"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "HasSerialNo", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["HasSerialNo"].ToString().Equals(item["HasSerialNo"].ToString()))
                            item["HasSerialNo"] = dr["HasSerialNo"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "TaxType", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["TaxType"].ToString().Equals(item["TaxType"].ToString()))
                            item["TaxType"] = dr["TaxType"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "PurchaseTaxType", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["PurchaseTaxType"].ToString().Equals(item["PurchaseTaxType"].ToString()))
                            item["PurchaseTaxType"] = dr["PurchaseTaxType"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "IsActive", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["IsActive"].ToString().Equals(item["IsActive"].ToString()))
                            item["IsActive"] = dr["IsActive"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "Discontinued", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["Discontinued"].ToString().Equals(item["Discontinued"].ToString()))
                            item["Discontinued"] = dr["Discontinued"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "BackOrderControl", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["BackOrderControl"].ToString().Equals(item["BackOrderControl"].ToString()))
                            item["BackOrderControl"] = dr["BackOrderControl"];
                    }
                    return;
                }

                // BaseUOM, SalesUOM, PurchaseUOM and ReportUOM are item-level choices and are
                // copied like the other fields. The row's own UOM column is not in this list and
                // stays per row.
                if (string.Compare(e.Column.ColumnName, "BaseUOM", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["BaseUOM"].ToString().Equals(item["BaseUOM"].ToString()))
                            item["BaseUOM"] = dr["BaseUOM"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "SalesUOM", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["SalesUOM"].ToString().Equals(item["SalesUOM"].ToString()))
                            item["SalesUOM"] = dr["SalesUOM"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "PurchaseUOM", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["PurchaseUOM"].ToString().Equals(item["PurchaseUOM"].ToString()))
                            item["PurchaseUOM"] = dr["PurchaseUOM"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "ReportUOM", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["ReportUOM"].ToString().Equals(item["ReportUOM"].ToString()))
                            item["ReportUOM"] = dr["ReportUOM"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "HasBatchNo", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["HasBatchNo"].ToString().Equals(item["HasBatchNo"].ToString()))
                            item["HasBatchNo"] = dr["HasBatchNo"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "DutyRate", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["DutyRate"].ToString().Equals(item["DutyRate"].ToString()))
                            item["DutyRate"] = dr["DutyRate"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "HasPromoter", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["HasPromoter"].ToString().Equals(item["HasPromoter"].ToString()))
                            item["HasPromoter"] = dr["HasPromoter"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "AutoUOMConversion", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["AutoUOMConversion"].ToString().Equals(item["AutoUOMConversion"].ToString()))
                            item["AutoUOMConversion"] = dr["AutoUOMConversion"];
                    }
                    return;
                }
                if (string.Compare(e.Column.ColumnName, "IsCalcBonusPoint", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["IsCalcBonusPoint"].ToString().Equals(item["IsCalcBonusPoint"].ToString()))
                            item["IsCalcBonusPoint"] = dr["IsCalcBonusPoint"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "ImageFileName", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["ImageFileName"].ToString().Equals(item["ImageFileName"].ToString()))
                            item["ImageFileName"] = dr["ImageFileName"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "FurtherDescription", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["FurtherDescription"].ToString().Equals(item["FurtherDescription"].ToString()))
                            item["FurtherDescription"] = dr["FurtherDescription"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "Note", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["Note"].ToString().Equals(item["Note"].ToString()))
                            item["Note"] = dr["Note"];
                    }
                    return;
                }

                if (string.Compare(e.Column.ColumnName, "ExternalLink", true) == 0)
                {
                    foreach (DataRow item in otherUomRows)
                    {
                        if (!dr["ExternalLink"].ToString().Equals(item["ExternalLink"].ToString()))
                            item["ExternalLink"] = dr["ExternalLink"];
                    }
                    return;
                }

                CYDETOR.TelroNex.UDF.UDFUtil test = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                // Columns not in the fixed list are checked against the user-defined fields of the
                // Item table, and that list is fetched again on every such event.
                CYDETOR.TelroNex.UDF.UDFColumn[] udfCols = new UDFUtil(myDBSetting).GetUDF("Item");
                string s1 = "";
                // A column matching neither a fixed name nor a UDF name, for example Price, Rate,
                // UOM or BalQty, is left only on the row where it changed. Unlike the fixed
                // branches, this loop does not stop at the first match.
                foreach (CYDETOR.TelroNex.UDF.UDFColumn item in udfCols)
                {
                    s1 = item.FieldName;
                    if (string.Compare(e.Column.ColumnName, s1, true) == 0)
                    {
                        foreach (DataRow item2 in otherUomRows)
                        {
                            if (!dr[s1].ToString().Equals(item2[s1].ToString()))
                                item2[s1] = dr[s1];
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Hides grid columns for features the modules don't enable and for cost data the user may
		/// not view. Also setting ShowInCustomizationForm to false keeps a hidden column out of the
		/// column chooser, so the user cannot bring it back. The method only hides columns and
		/// never shows them, so a column hidden here stays hidden even if the setting later
		/// changes.
		/// </summary>
		public void InitGridViewLayout()
		{
            bool expressEdition = myModuleControl.ModuleController.ExpressEdition.Has;
            // posEdition is true in the express edition, or when POS is enabled without the Stock
            // module. For example, POS on with Stock off gives true, while POS on with Stock on
            // gives false unless the edition is express.
            bool posEdition = myModuleControl.ModuleController.ExpressEdition.Has || myModuleControl.ModuleController.POS.Enable && !myModuleControl.ModuleController.Stock.Enable;
			var module = myModuleControl.ModuleController;

			// This is the negation of viewCost in ControlByAccessRight. Cost and purchase-price
			// columns hide only when the user lacks SYS_BHV_VIEW_COST and posEdition is false, so
			// in the express or POS-only setup they stay visible whatever the right.
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") &&
                !((myModuleControl.ModuleController.ExpressEdition.Has) || ((myModuleControl.ModuleController.POS.Enable) && (!myModuleControl.ModuleController.Stock.Enable))))
			{
				colCost.Visible = false;
				colCost.OptionsColumn.ShowInCustomizationForm = false;

				colRealCost.Visible = false;
				colRealCost.OptionsColumn.ShowInCustomizationForm = false;

                colMinPurchasePrice.Visible = false;
                colMinPurchasePrice.OptionsColumn.ShowInCustomizationForm = false;

                colMaxPurchasePrice.Visible = false;
                colMaxPurchasePrice.OptionsColumn.ShowInCustomizationForm = false;

			}

			// Each module check hides its columns only when the module is disabled; an enabled
			// module leaves the columns as they already were.
			if (!module.AdvancedMultiUOM.Enable)
			{
				colAutoUOMConversion.Visible = false;
				colAutoUOMConversion.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!module.MultiUOM.Enable)
			{
				colBaseUOM.Visible = false;
				colBaseUOM.OptionsColumn.ShowInCustomizationForm = false;

				colSalesUOM.Visible = false;
				colSalesUOM.OptionsColumn.ShowInCustomizationForm = false;

				colReportUOM.Visible = false;
				colReportUOM.OptionsColumn.ShowInCustomizationForm = false;

				colPurchaseUOM.Visible = false;
				colPurchaseUOM.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!module.BatchNo.Enable)
			{
				colHasBatchNo.Visible = false;
				colHasBatchNo.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!module.SerialNo.Enable)
			{
				colHasSerialNo.Visible = false;
				colHasSerialNo.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!module.FOC.Enable)
			{
				colFOCLevel.Visible = false;
				colFOCLevel.OptionsColumn.ShowInCustomizationForm = false;

				colFOCQty.Visible = false;
				colFOCQty.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!module.BonusPoint.Enable)
			{
				colCalcBonusPoint.Visible = false;
				colCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = false;

				colBonusPoint.Visible = false;
				colBonusPoint.OptionsColumn.ShowInCustomizationForm = false;

				colBonusPointQty.Visible = false;
				colBonusPointQty.OptionsColumn.ShowInCustomizationForm = false;
			}

            // Repeats some of the module checks above, so in the express edition these columns
            // stay hidden even if the BatchNo, SerialNo, FOC or BonusPoint module reports enabled.
            if (expressEdition)
            {
                colHasBatchNo.Visible = false;
                colHasBatchNo.OptionsColumn.ShowInCustomizationForm = false;

                colHasSerialNo.Visible = false;
                colHasSerialNo.OptionsColumn.ShowInCustomizationForm = false;

                colAutoUOMConversion.Visible = false;
                colAutoUOMConversion.OptionsColumn.ShowInCustomizationForm = false;

                colShelf.Visible = false;
                colShelf.OptionsColumn.ShowInCustomizationForm = false;

                colHasPromoter.Visible = false;
                colHasPromoter.OptionsColumn.ShowInCustomizationForm = false;

                colFOCLevel.Visible = false;
                colFOCLevel.OptionsColumn.ShowInCustomizationForm = false;

                colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = false;

                colBonusPoint.Visible = false;
                colBonusPoint.OptionsColumn.ShowInCustomizationForm = false;

                colBonusPointQty.Visible = false;
                colBonusPointQty.OptionsColumn.ShowInCustomizationForm = false;

                colRedeemBonusPoint.Visible = false;
                colRedeemBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
            }

            // colRealCost is hidden here even when the cost right allows it, because this block
            // runs after the cost check.
            if (posEdition)
            {
                colDiscontinued.Visible = false;
                colDiscontinued.OptionsColumn.ShowInCustomizationForm = false;

                colBackOrderControl.Visible = false;
                colBackOrderControl.OptionsColumn.ShowInCustomizationForm = false;

                colDutyRate.Visible = false;
                colDutyRate.OptionsColumn.ShowInCustomizationForm = false;

                colWeight.Visible = false;
                colWeight.OptionsColumn.ShowInCustomizationForm = false;

                colWeightUOM.Visible = false;
                colWeightUOM.OptionsColumn.ShowInCustomizationForm = false;

                colVolume.Visible = false;
                colVolume.OptionsColumn.ShowInCustomizationForm = false;

                colVolumeUOM.Visible = false;
                colVolumeUOM.OptionsColumn.ShowInCustomizationForm = false;

                colRealCost.Visible = false;
                colRealCost.OptionsColumn.ShowInCustomizationForm = false;
            }
		}

		/// <summary>
		/// SetModuleFeature runs first so the form matches the current modules before any change
		/// notification arrives. The listener then repeats the same work on each change.
		/// </summary>
		private void InitModuleController()
		{
			SetModuleFeature();
			myModuleControl.ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this as System.ComponentModel.Component);
		}

		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			// BeginInvoke posts SetModuleFeature to the thread that owns the form's handle, so
			// controls are updated on the UI thread even if the controller notifies from another
			// thread. It returns without waiting and needs the window handle to exist.
			this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
		}

		/// <summary>
		/// Shows or hides editor panels and controls to match the enabled modules, then re-applies
		/// cost visibility and places the measurement group box.
		/// </summary>
		private void SetModuleFeature()
		{
			var module = myModuleControl.ModuleController;

			// Unlike InitGridViewLayout, these assignments set Visible in both directions, so a
			// module turned on later brings its controls back when the listener re-runs this
			// method.
			this.chkedtAutoUOMConversion.Visible = module.AdvancedMultiUOM.Enable;

			if (!module.MultiUOM.Enable)
			{
				this.sbtnAddUOM.Visible = false;
				this.pnlblUOMStatus.Visible = false;
			}
			else
			{
				this.sbtnAddUOM.Visible = true;
				this.pnlblUOMStatus.Visible = true;
			}

			this.pnStockControlBatchNo.Visible = module.BatchNo.Enable;
			this.pnStockControlSerialNo.Visible = module.SerialNo.Enable;
			this.pnStockControlBonusPoint.Visible = module.BonusPoint.Enable;
			this.pnUOMFOC.Visible = module.FOC.Enable;
			this.pnUOMBonusPoint.Visible = module.BonusPoint.Enable;
			
            // Here expressEdition is true when the express edition is absent. posEdition is the
            // exact negation of posEdition in InitGridViewLayout: !(Express || (POS && !Stock))
            // equals !Express && (!POS || Stock), so true here means the full set of controls is
            // shown. For example, with no express edition, POS on and Stock off, it is false,
            // which hides the duty rate, real cost and measurement controls.
            bool expressEdition = (!module.ExpressEdition.Has);

			bool posEdition = ((!module.ExpressEdition.Has) && ((!module.POS.Enable) || (module.Stock.Enable)));

			
            this.lblDutyRate.Visible = posEdition;
			this.txtDutyRate.Visible = posEdition;
			this.lblDutyPercentage.Visible = posEdition;

            this.tabOthers.PageVisible = expressEdition;
			this.pnUomOthers.Visible = expressEdition;

            this.lblRealCost.Visible = posEdition;
            this.txtRealCost.Visible = posEdition;

            this.chkedtDiscontinued.Visible = posEdition;
            this.chkedtBackOrderControl.Visible = posEdition;
			// BindingData may make chkedtHasPromoter visible again, but only under the same
			// condition (express absent) and when the HasPromoter column exists.
			this.chkedtHasPromoter.Visible = expressEdition;

			this.gbMeasurement.Visible = posEdition;

			// The second barcode box is shown only when the express edition is present. It edits
			// the same BarCode column as txtBarCode.
			this.lblBarCode2.Visible = !expressEdition;
			this.txtBarCode2.Visible = !expressEdition;


			// Called here because viewCost also depends on module flags (express, POS, Stock), so
			// a module change can alter cost visibility without any access right changing.
			ControlByAccessRight();

			// Positions are given in 96 DPI units and scaled by AutoScaleDimensions, then rounded
			// to whole pixels. With the express edition present, the box goes to (16,2); otherwise
			// it goes to (330,3). For example, at a Width of 120, x is 120/96*16 = 20 in the first
			// case. In the second case it is 120/96*330 = 412.5, which Math.Round's default
			// rounding to even takes to 412.
			if (!expressEdition)
				this.gbMeasurement.Location = new Point(CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 16f)), CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 2f)));
			else
				this.gbMeasurement.Location = new Point(CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96f * 330f)), CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height / 96f * 3f)));
		}
	
		/// <summary>
		/// Registers for access-right changes and then applies the current rights once, so the form
		/// is correct before any notification arrives.
		/// </summary>
		private void InitAccessRight()
		{
			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(AccessRightListener), this as System.ComponentModel.Component);
			ControlByAccessRight();
		}

		private void AccessRightListener()
		{
			// Uses the same UI-thread marshalling as InvokeModuleFeature.
			this.BeginInvoke(new MethodInvoker(this.ControlByAccessRight));
		}

		private void ControlByAccessRight()
		{
            // viewCost holds when the user has SYS_BHV_VIEW_COST, in the express edition, or with
            // POS enabled and Stock disabled. In those editions cost fields show regardless of
            // rights.
            bool viewCost = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                            (myModuleControl.ModuleController.ExpressEdition.Has) || ((myModuleControl.ModuleController.POS.Enable) && (!myModuleControl.ModuleController.Stock.Enable));

			this.gbUomCost.Visible = viewCost;

            this.lblMinPurchasePrice.Visible = viewCost;
            this.txtMinPurchasePrice.Visible = viewCost;
            this.lblMaxPurchasePrice.Visible = viewCost;
            this.txtMaxPurchasePrice.Visible = viewCost;
		}

		/// <summary>
		/// Calling this with myItemEntities already null skips PrepareForDispose and still clears
		/// the grid data source and every form binding.
		/// </summary>
		private void CleanUp()
		{
			if (myItemEntities != null)
				myItemEntities.PrepareForDispose();

			myItemEntities = null;

			gridControl1.DataSource = null;
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(base.Controls);
		}

		/// <summary>
		/// All bindings use ItemTable as their source, so through the form's BindingContext they
		/// share one position and show the same current row.
		/// </summary>
		private void BindingData()
		{
			System.Data.DataTable itemTable = myItemEntities.ItemTable;

			// Existing bindings are cleared first because adding a second binding for the same
			// control property throws an ArgumentException in Windows Forms, which would make a
			// repeated call fail.
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(base.Controls);

			this.txtItemCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ItemCode"));
			this.txtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Description"));
			this.txtDesc2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Desc2"));
			this.txtLeadTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "LeadTime"));
			this.txtDutyRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "DutyRate"));
			this.luedtItemGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ItemGroup"));
			this.luedtItemType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ItemType"));
			this.luedtTaxType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Taxtype"));
			this.luedtPurchaseTaxType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "PurchaseTaxType"));
			this.luedtBaseUom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BaseUOM"));
			this.luedtSalesUom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "SalesUOM"));
			this.luedtPurchaseUom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "PurchaseUOM"));
			this.luedtReportUom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ReportUOM"));
			// Bound to SelectedIndex, so CostingMethod holds the position of the choice among the
			// combo box items rather than its text.
			this.cbedtCostingMethod.DataBindings.Add(new System.Windows.Forms.Binding("SelectedIndex", itemTable, "CostingMethod"));

			this.chkedtIsActive.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "IsActive"));
			// Binding to a column the table lacks throws, so HasPromoter is bound only when the
			// column exists and the express edition is absent. Otherwise the check box stays
			// unbound.
			if (myItemEntities.ItemTable.Columns.Contains("HasPromoter") && !myModuleControl.ModuleController.ExpressEdition.Has)
			{
				this.chkedtHasPromoter.Visible = true;
				this.chkedtHasPromoter.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "HasPromoter"));
			}

			this.chkedtDiscontinued.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Discontinued"));
			this.chkedtAutoUOMConversion.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "AutoUOMConversion"));
			this.chkedtBackOrderControl.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BackOrderControl"));
			this.chkedtStockCtrl.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "StockControl"));
			this.chkedtHasBatchNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "HasBatchNo"));
			this.chkedtHasSerialNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "HasSerialNo"));
			this.chkedtIsCalcBonusPoint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "IsCalcBonusPoint"));


			this.txtImageFileName.DataBindings.Add("EditValue", itemTable, "ImageFileName");
			// FurtherDescription and Note are bound through Rtf, so these columns hold rich-text
			// markup rather than plain text.
			this.memoedtFurtDesc.DataBindings.Add("Rtf", itemTable, "FurtherDescription");
			this.memoedtNote.DataBindings.Add("Rtf", itemTable, "Note");
			this.externalLinkBox1.DataBindings.Add("Links", itemTable, "ExternalLink");
			
			//UOM
			this.txtTotalBalQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "TotalBalQty"));
			// UOM, Rate, prices, quantities, costs, shelf, barcode, FOC, bonus and measurement
			// fields from here on are not in ItemTable_ColumnChanged's fixed list. Edits to them
			// stay on the current row unless such a column is also an Item UDF.
			this.txtUOM.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "UOM"));
			this.txtRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Rate"));

			this.txtStandardSellingPrice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Price"));
			this.txtStandardSellingPrice2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Price2"));
			this.txtMinSalePrice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MinSalePrice"));
			this.txtMaxSalePrice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MaxSalePrice"));

			this.txtMinPurchasePrice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MinPurchasePrice"));
			this.txtMaxPurchasePrice.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MaxPurchasePrice"));

			this.txtMinQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MinQty"));
			this.txtReOLevel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ReOLevel"));
			this.txtNormalLevel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Normallevel"));
			this.txtMaxQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "MaxQty"));
			this.txtBalQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BalQty"));
			this.txtReOQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "ReOQty"));

			this.txtStandardCost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Cost"));
			this.txtRealCost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "RealCost"));

			this.txtShelf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Shelf"));
            this.txtBarCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BarCode"));
            // txtBarCode2 shares the BarCode column with txtBarCode, so an edit in either box
            // changes the same value.
            this.txtBarCode2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BarCode"));

			this.txtUomRedeemBonusPoint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "RedeemBonusPoint"));

			this.txtUomFOCLevel.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "FOCLevel"));
			this.txtUomFOCQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "FOCQty"));

			this.txtUomBonusPointQty.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BonusPointQty"));
			this.txtUomBonusPoint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "BonusPoint"));

			this.txtWeight.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Weight"));
			this.txtVolume.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "Volume"));
			this.txtWeightUOM.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "WeightUOM"));
			this.txtVolumeUOM.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", itemTable, "VolumeUOM"));	
		}

		/// <summary>
		/// Maps each field name to a format category such as Quantity, Cost, Price, Percent or
		/// DateTime. All AddField calls come before InitControls, which applies the mapping to the
		/// controls of this form.
		/// </summary>
		private void InitFormControls()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil controls = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, true);

			controls.AddField("Rate", "Quantity");
			controls.AddField("Cost", "Cost");
			controls.AddField("Price", "Price");
            // RealCost uses the same Cost category as the standard cost, so both display alike.
            controls.AddField("RealCost", "Cost");

			controls.AddField("BalQty", "Quantity");
			controls.AddField("TotalBalQty", "Quantity");

			controls.AddField("MinQty", "Quantity");
			controls.AddField("MaxQty", "Quantity");
			controls.AddField("NormalLevel", "Quantity");
			controls.AddField("ReOLevel", "Quantity");
			controls.AddField("ReOQty", "Quantity");

			controls.AddField("Weight", "Weight");
			controls.AddField("Volume", "Volume");

			controls.AddField("FOCLevel", "Quantity");
			controls.AddField("FOCQty", "Quantity");

			controls.AddField("RedeemBonusPoint", "MemberPoint");
			controls.AddField("BonusPointQty", "Quantity");
			controls.AddField("BonusPoint", "MemberPoint");

			controls.AddField("Price2", "Price");
			// DutyRate is formatted as Percent, matching the separate percentage label shown next
			// to txtDutyRate.
			controls.AddField("DutyRate", "Percent");

            controls.AddField("MinSalePrice", "Price");
            controls.AddField("MaxSalePrice", "Price");

            controls.AddField("MinPurchasePrice", "Price");
            controls.AddField("MaxPurchasePrice", "Price");

			controls.AddField("LastModified", "DateTime");
			controls.AddField("CreatedTimeStamp", "DateTime");

			// Passing the form itself means the formats are applied to this form's controls.
			controls.InitControls(this as System.Windows.Forms.Control);
		}
	}
}
