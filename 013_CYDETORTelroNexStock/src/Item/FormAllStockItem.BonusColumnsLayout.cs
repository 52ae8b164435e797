/*
 * Finishes the form's designer setup: binds the bonus-point, weight, volume and barcode grid
 * columns to their data fields using resource-based appearance, then maximizes the form, adds its
 * top-level panels and wires the Activated and KeyDown handlers.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using System.Drawing.Design;
using System.Drawing.Imaging;
using CYDETOR.Controls;

namespace CYDETOR.TelroNex.Stock.Item
{
	public partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm
	{
		

		#region Designer Code
		/// <summary>
		/// The EndInit and ResumeLayout calls come after every property is set, so each control
		/// applies its settings as one batch. KeyPreview lets the form's KeyDown handler receive
		/// keys before the focused control does.
		/// </summary>
		private void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllStockItem));
			// 
			// colBonusPoint
			// 
			this.colBonusPoint.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBonusPoint.AppearanceCell.Image")));
			this.colBonusPoint.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
			this.colBonusPoint.FieldName = "BonusPoint";
			this.colBonusPoint.Name = "colBonusPoint";
			// 
			// colWeight
			// 
			this.colWeight.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colWeight.AppearanceCell.BackColor")));
			this.colWeight.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colWeight.AppearanceCell.GradientMode")));
			this.colWeight.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colWeight.AppearanceCell.Image")));
			this.colWeight.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colWeight, "colWeight");
			this.colWeight.FieldName = "Weight";
			this.colWeight.Name = "colWeight";
			// 
			// colWeightUOM
			// 
			this.colWeightUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colWeightUOM.AppearanceCell.BackColor")));
			this.colWeightUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colWeightUOM.AppearanceCell.GradientMode")));
			this.colWeightUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colWeightUOM.AppearanceCell.Image")));
			this.colWeightUOM.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colWeightUOM, "colWeightUOM");
			this.colWeightUOM.FieldName = "WeightUOM";
			this.colWeightUOM.Name = "colWeightUOM";
			// 
			// colVolume
			// 
			this.colVolume.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colVolume.AppearanceCell.BackColor")));
			this.colVolume.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colVolume.AppearanceCell.GradientMode")));
			this.colVolume.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colVolume.AppearanceCell.Image")));
			this.colVolume.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colVolume, "colVolume");
			this.colVolume.FieldName = "Volume";
			this.colVolume.Name = "colVolume";
			// 
			// colVolumeUOM
			// 
			this.colVolumeUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colVolumeUOM.AppearanceCell.BackColor")));
			this.colVolumeUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colVolumeUOM.AppearanceCell.GradientMode")));
			this.colVolumeUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colVolumeUOM.AppearanceCell.Image")));
			this.colVolumeUOM.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colVolumeUOM, "colVolumeUOM");
			this.colVolumeUOM.FieldName = "VolumeUOM";
			this.colVolumeUOM.Name = "colVolumeUOM";
			// 
			// colBarCode
			// 
			this.colBarCode.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBarCode.AppearanceCell.BackColor")));
			this.colBarCode.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBarCode.AppearanceCell.GradientMode")));
			this.colBarCode.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBarCode.AppearanceCell.Image")));
			this.colBarCode.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colBarCode, "colBarCode");
			this.colBarCode.FieldName = "BarCode";
			this.colBarCode.Name = "colBarCode";
			// 
			// colRedeemBonusPoint
			// 
			this.colRedeemBonusPoint.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRedeemBonusPoint.AppearanceCell.BackColor")));
			this.colRedeemBonusPoint.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colRedeemBonusPoint.AppearanceCell.GradientMode")));
			this.colRedeemBonusPoint.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colRedeemBonusPoint.AppearanceCell.Image")));
			this.colRedeemBonusPoint.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colRedeemBonusPoint, "colRedeemBonusPoint");
			this.colRedeemBonusPoint.FieldName = "RedeemBonusPoint";
			this.colRedeemBonusPoint.Name = "colRedeemBonusPoint";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.Name = "FormAllStockItem";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormAllStockItem_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAllStockItem_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnTab2)).EndInit();
			this.pnTab2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabctrDetailUom)).EndInit();
			this.tabctrDetailUom.ResumeLayout(false);
			this.tabCostAndPrice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBoxStockLevel)).EndInit();
			this.groupBoxStockLevel.ResumeLayout(false);
			this.groupBoxStockLevel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBalQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReOQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtReOLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNormalLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbUomCost)).EndInit();
			this.gbUomCost.ResumeLayout(false);
			this.gbUomCost.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStandardCost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRealCost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinSalePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxPurchasePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinPurchasePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStandardSellingPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxSalePrice.Properties)).EndInit();
			this.tabOthers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnUomOthers)).EndInit();
			this.pnUomOthers.ResumeLayout(false);
			this.pnUomOthers.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBarCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShelf.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUomRedeemBonusPoint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnUOMBonusPoint)).EndInit();
			this.pnUOMBonusPoint.ResumeLayout(false);
			this.pnUOMBonusPoint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPoint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUomBonusPointQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnUOMFOC)).EndInit();
			this.pnUOMFOC.ResumeLayout(false);
			this.pnUOMFOC.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtUomFOCLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUomFOCQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbMeasurement)).EndInit();
			this.gbMeasurement.ResumeLayout(false);
			this.gbMeasurement.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtVolumeUOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeightUOM.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVolume.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlblUOMStatus)).EndInit();
			this.pnlblUOMStatus.ResumeLayout(false);
			this.pnlblUOMStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.luedtBaseUom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtReportUom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseUom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtSalesUom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnUOM)).EndInit();
			this.pnUOM.ResumeLayout(false);
			this.pnUOM.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnHeader)).EndInit();
			this.pnHeader.ResumeLayout(false);
			this.pnHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtItemCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtPurchaseTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtBackOrderControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtDiscontinued.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtAutoUOMConversion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtHasPromoter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalBalQty.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtItemType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlBonusPoint)).EndInit();
			this.pnStockControlBonusPoint.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsCalcBonusPoint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlSerialNo)).EndInit();
			this.pnStockControlSerialNo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtHasSerialNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlBatchNo)).EndInit();
			this.pnStockControlBatchNo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtHasBatchNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlMain)).EndInit();
			this.pnStockControlMain.ResumeLayout(false);
			this.pnStockControlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbedtCostingMethod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtStockCtrl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDutyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLeadTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtItemGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBarCode2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUOM.Properties)).EndInit();
			this.tabImg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnImg)).EndInit();
			this.pnImg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picedtImg.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnImgOption)).EndInit();
			this.pnImgOption.ResumeLayout(false);
			this.pnImgOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbAlignment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSizeMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnImgDir)).EndInit();
			this.pnImgDir.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtImageFileName.Properties)).EndInit();
			this.tabFurtDesc.ResumeLayout(false);
			this.memoedtFurtDesc.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
			this.tabExternalLink.ResumeLayout(false);
			this.tabNote.ResumeLayout(false);
			this.memoedtNote.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvStockItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEditFurtherDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpItemGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpItemType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditStockControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditSerialNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditBatchNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpPurchaseTaxType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpCostingMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditPromoter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditBackOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditDiscontinued)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditAutoUOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryCheckEditCalcBonusPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEditNote)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpBaseUOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpSalesUOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpPurchaseUOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryLookUpReportUOM)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
