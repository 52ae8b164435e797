/*
 * Sets up the stock item grid by registering its cell editors, binding each column to a data
 * field, and loading appearance from resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    public partial class FormAllStockItem : DevExpress.XtraEditors.XtraForm
    {
        #region Component Part 4

        /// <summary>
        /// Check editors store flags as "T" or "F", and null values show as unchecked.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllStockItem));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            // 
            // gridControl1
            // 
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryButtonEditFurtherDesc,
            this.repositoryLookUpItemGroup,
            this.repositoryLookUpItemType,
            this.repositoryCheckEditStockControl,
            this.repositoryCheckEditSerialNo,
            this.repositoryCheckEditBatchNo,
            this.repositoryLookUpTaxType,
            this.repositoryLookUpPurchaseTaxType,
            this.repositoryLookUpCostingMethod,
            this.repositoryCheckEditPromoter,
            this.repositoryCheckEditBackOrder,
            this.repositoryCheckEditDiscontinued,
            this.repositoryCheckEditActive,
            this.repositoryCheckEditAutoUOM,
            this.repositoryCheckEditCalcBonusPoint,
            this.repositoryButtonEditNote,
            this.repositoryLookUpBaseUOM,
            this.repositoryLookUpSalesUOM,
            this.repositoryLookUpPurchaseUOM,
            this.repositoryLookUpReportUOM});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStockItem});
            // 
            // gvStockItem
            // 
            resources.ApplyResources(this.gvStockItem, "gvStockItem");
            this.gvStockItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colUOM,
            this.colRate,
            this.colDesc,
            this.colDesc2,
            this.colFurtherDesc,
            this.colItemGroup,
            this.colItemType,
            this.colLeadTime,
            this.colStockControl,
            this.colHasSerialNo,
            this.colHasBatchNo,
            this.colDutyRate,
            this.colTaxType,
            this.colPurchaseTaxType,
            this.colCostingMethod,
            this.colHasPromoter,
            this.colBackOrderControl,
            this.colDiscontinued,
            this.colIsActive,
            this.colAutoUOMConversion,
            this.colCalcBonusPoint,
            this.colNote,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colBaseUOM,
            this.colSalesUOM,
            this.colPurchaseUOM,
            this.colReportUOM,
            this.colShelf,
            this.colPrice,
            this.colPrice2,
            this.colCost,
            this.colRealCost,
            this.colMinSalePrice,
            this.colMaxSalesPrice,
            this.colMinPurchasePrice,
            this.colMaxPurchasePrice,
            this.colBalQty,
            this.colMinQty,
            this.colMaxQty,
            this.colNormallevel,
            this.colReOLevel,
            this.colReOQty,
            this.colFOCLevel,
            this.colFOCQty,
            this.colBonusPointQty,
            this.colBonusPoint,
            this.colWeight,
            this.colWeightUOM,
            this.colVolume,
            this.colVolumeUOM,
            this.colBarCode,
            this.colRedeemBonusPoint
            });
            this.gvStockItem.GridControl = this.gridControl1;
            this.gvStockItem.Name = "gvStockItem";
            this.gvStockItem.OptionsSelection.InvertSelection = true;
            this.gvStockItem.OptionsSelection.MultiSelect = true;
            this.gvStockItem.OptionsView.ColumnAutoWidth = false;
            this.gvStockItem.OptionsView.ShowGroupPanel = false;
            this.gvStockItem.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvStockItem_RowCellStyle);
            this.gvStockItem.ShownEditor += new System.EventHandler(this.gvStockItem_ShownEditor);
            this.gvStockItem.FocusedRowChanged += gvStockItem_FocusedRowChanged;
            this.gvStockItem.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.gvStockItem_InvalidValueException);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colUOM
            // 
            this.colUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colUOM.AppearanceCell.BackColor")));
            this.colUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colUOM.AppearanceCell.GradientMode")));
            this.colUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colUOM.AppearanceCell.Image")));
            this.colUOM.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colRate
            // 
            this.colRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRate.AppearanceCell.BackColor")));
            this.colRate.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colRate.AppearanceCell.GradientMode")));
            this.colRate.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colRate.AppearanceCell.Image")));
            this.colRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // colDesc
            // 
            this.colDesc.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDesc.AppearanceCell.BackColor")));
            this.colDesc.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDesc.AppearanceCell.GradientMode")));
            this.colDesc.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colDesc.AppearanceCell.Image")));
            this.colDesc.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDesc, "colDesc");
            this.colDesc.FieldName = "Description";
            this.colDesc.Name = "colDesc";
            // 
            // colDesc2
            // 
            this.colDesc2.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDesc2.AppearanceCell.BackColor")));
            this.colDesc2.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDesc2.AppearanceCell.GradientMode")));
            this.colDesc2.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colDesc2.AppearanceCell.Image")));
            this.colDesc2.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colFurtherDesc
            // 
            this.colFurtherDesc.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colFurtherDesc.AppearanceCell.BackColor")));
            this.colFurtherDesc.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colFurtherDesc.AppearanceCell.GradientMode")));
            this.colFurtherDesc.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colFurtherDesc.AppearanceCell.Image")));
            this.colFurtherDesc.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colFurtherDesc, "colFurtherDesc");
            this.colFurtherDesc.ColumnEdit = this.repositoryButtonEditFurtherDesc;
            this.colFurtherDesc.FieldName = "FurtherDescription";
            this.colFurtherDesc.Name = "colFurtherDesc";
            // 
            // repositoryButtonEditFurtherDesc
            // 
            resources.ApplyResources(this.repositoryButtonEditFurtherDesc, "repositoryButtonEditFurtherDesc");
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            this.repositoryButtonEditFurtherDesc.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons"))), resources.GetString("repositoryButtonEditFurtherDesc.Buttons1"), ((int)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons2"))), ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons3"))), ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons4"))), ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryButtonEditFurtherDesc.Buttons8"), resources.GetObject("repositoryButtonEditFurtherDesc.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons10"))), ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Buttons11"))))});
            this.repositoryButtonEditFurtherDesc.DisplayFormat.FormatString = "BLOB";
            this.repositoryButtonEditFurtherDesc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryButtonEditFurtherDesc.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.AutoComplete")));
            this.repositoryButtonEditFurtherDesc.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.BeepOnError")));
            this.repositoryButtonEditFurtherDesc.Mask.EditMask = resources.GetString("repositoryButtonEditFurtherDesc.Mask.EditMask");
            this.repositoryButtonEditFurtherDesc.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.IgnoreMaskBlank")));
            this.repositoryButtonEditFurtherDesc.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.MaskType")));
            this.repositoryButtonEditFurtherDesc.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.PlaceHolder")));
            this.repositoryButtonEditFurtherDesc.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.SaveLiteral")));
            this.repositoryButtonEditFurtherDesc.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.ShowPlaceHolders")));
            this.repositoryButtonEditFurtherDesc.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryButtonEditFurtherDesc.Mask.UseMaskAsDisplayFormat")));
            this.repositoryButtonEditFurtherDesc.Name = "repositoryButtonEditFurtherDesc";
            this.repositoryButtonEditFurtherDesc.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryButtonEditFurtherDesc.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryButtonEditFurtherDesc_ButtonPressed);
            // 
            // colItemGroup
            // 
            this.colItemGroup.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colItemGroup.AppearanceCell.BackColor")));
            this.colItemGroup.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colItemGroup.AppearanceCell.GradientMode")));
            this.colItemGroup.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colItemGroup.AppearanceCell.Image")));
            this.colItemGroup.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.ColumnEdit = this.repositoryLookUpItemGroup;
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // repositoryLookUpItemGroup
            // 
            resources.ApplyResources(this.repositoryLookUpItemGroup, "repositoryLookUpItemGroup");
            this.repositoryLookUpItemGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpItemGroup.Buttons"))))});
            this.repositoryLookUpItemGroup.Name = "repositoryLookUpItemGroup";
            // 
            // colItemType
            // 
            this.colItemType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colItemType.AppearanceCell.BackColor")));
            this.colItemType.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colItemType.AppearanceCell.GradientMode")));
            this.colItemType.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colItemType.AppearanceCell.Image")));
            this.colItemType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.ColumnEdit = this.repositoryLookUpItemType;
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // repositoryLookUpItemType
            // 
            resources.ApplyResources(this.repositoryLookUpItemType, "repositoryLookUpItemType");
            this.repositoryLookUpItemType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpItemType.Buttons"))))});
            this.repositoryLookUpItemType.Name = "repositoryLookUpItemType";
            // 
            // colLeadTime
            // 
            this.colLeadTime.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colLeadTime.AppearanceCell.BackColor")));
            this.colLeadTime.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colLeadTime.AppearanceCell.GradientMode")));
            this.colLeadTime.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colLeadTime.AppearanceCell.Image")));
            this.colLeadTime.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            // 
            // colStockControl
            // 
            this.colStockControl.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colStockControl.AppearanceCell.BackColor")));
            this.colStockControl.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colStockControl.AppearanceCell.GradientMode")));
            this.colStockControl.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colStockControl.AppearanceCell.Image")));
            this.colStockControl.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colStockControl, "colStockControl");
            this.colStockControl.ColumnEdit = this.repositoryCheckEditStockControl;
            this.colStockControl.FieldName = "StockControl";
            this.colStockControl.Name = "colStockControl";
            // 
            // repositoryCheckEditStockControl
            // 
            resources.ApplyResources(this.repositoryCheckEditStockControl, "repositoryCheckEditStockControl");
            this.repositoryCheckEditStockControl.Name = "repositoryCheckEditStockControl";
            this.repositoryCheckEditStockControl.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditStockControl.ValueChecked = "T";
            this.repositoryCheckEditStockControl.ValueUnchecked = "F";
            // 
            // colHasSerialNo
            // 
            this.colHasSerialNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colHasSerialNo.AppearanceCell.BackColor")));
            this.colHasSerialNo.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colHasSerialNo.AppearanceCell.GradientMode")));
            this.colHasSerialNo.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colHasSerialNo.AppearanceCell.Image")));
            this.colHasSerialNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colHasSerialNo, "colHasSerialNo");
            this.colHasSerialNo.ColumnEdit = this.repositoryCheckEditSerialNo;
            this.colHasSerialNo.FieldName = "HasSerialNo";
            this.colHasSerialNo.Name = "colHasSerialNo";
            // 
            // repositoryCheckEditSerialNo
            // 
            resources.ApplyResources(this.repositoryCheckEditSerialNo, "repositoryCheckEditSerialNo");
            this.repositoryCheckEditSerialNo.Name = "repositoryCheckEditSerialNo";
            this.repositoryCheckEditSerialNo.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditSerialNo.ValueChecked = "T";
            this.repositoryCheckEditSerialNo.ValueUnchecked = "F";
            // 
            // colHasBatchNo
            // 
            this.colHasBatchNo.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colHasBatchNo.AppearanceCell.BackColor")));
            this.colHasBatchNo.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colHasBatchNo.AppearanceCell.GradientMode")));
            this.colHasBatchNo.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colHasBatchNo.AppearanceCell.Image")));
            this.colHasBatchNo.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colHasBatchNo, "colHasBatchNo");
            this.colHasBatchNo.ColumnEdit = this.repositoryCheckEditBatchNo;
            this.colHasBatchNo.FieldName = "HasBatchNo";
            this.colHasBatchNo.Name = "colHasBatchNo";
            // 
            // repositoryCheckEditBatchNo
            // 
            resources.ApplyResources(this.repositoryCheckEditBatchNo, "repositoryCheckEditBatchNo");
            this.repositoryCheckEditBatchNo.Name = "repositoryCheckEditBatchNo";
            this.repositoryCheckEditBatchNo.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditBatchNo.ValueChecked = "T";
            this.repositoryCheckEditBatchNo.ValueUnchecked = "F";
            // 
            // colDutyRate
            // 
            this.colDutyRate.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDutyRate.AppearanceCell.BackColor")));
            this.colDutyRate.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDutyRate.AppearanceCell.GradientMode")));
            this.colDutyRate.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colDutyRate.AppearanceCell.Image")));
            this.colDutyRate.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDutyRate, "colDutyRate");
            this.colDutyRate.FieldName = "DutyRate";
            this.colDutyRate.Name = "colDutyRate";
            // 
            // colTaxType
            // 
            this.colTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTaxType.AppearanceCell.BackColor")));
            this.colTaxType.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colTaxType.AppearanceCell.GradientMode")));
            this.colTaxType.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colTaxType.AppearanceCell.Image")));
            this.colTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryLookUpTaxType;
            this.colTaxType.FieldName = "Taxtype";
            this.colTaxType.Name = "colTaxType";
            // 
            // repositoryLookUpTaxType
            // 
            resources.ApplyResources(this.repositoryLookUpTaxType, "repositoryLookUpTaxType");
            this.repositoryLookUpTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpTaxType.Buttons"))))});
            this.repositoryLookUpTaxType.Name = "repositoryLookUpTaxType";
            // 
            // colPurchaseTaxType
            // 
            this.colPurchaseTaxType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPurchaseTaxType.AppearanceCell.BackColor")));
            this.colPurchaseTaxType.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPurchaseTaxType.AppearanceCell.GradientMode")));
            this.colPurchaseTaxType.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPurchaseTaxType.AppearanceCell.Image")));
            this.colPurchaseTaxType.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPurchaseTaxType, "colPurchaseTaxType");
            this.colPurchaseTaxType.ColumnEdit = this.repositoryLookUpPurchaseTaxType;
            this.colPurchaseTaxType.FieldName = "PurchaseTaxType";
            this.colPurchaseTaxType.Name = "colPurchaseTaxType";
            // 
            // repositoryLookUpPurchaseTaxType
            // 
            resources.ApplyResources(this.repositoryLookUpPurchaseTaxType, "repositoryLookUpPurchaseTaxType");
            this.repositoryLookUpPurchaseTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpPurchaseTaxType.Buttons"))))});
            this.repositoryLookUpPurchaseTaxType.Name = "repositoryLookUpPurchaseTaxType";
            // 
            // colCostingMethod
            // 
            this.colCostingMethod.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colCostingMethod.AppearanceCell.BackColor")));
            this.colCostingMethod.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colCostingMethod.AppearanceCell.GradientMode")));
            this.colCostingMethod.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colCostingMethod.AppearanceCell.Image")));
            this.colCostingMethod.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colCostingMethod, "colCostingMethod");
            this.colCostingMethod.ColumnEdit = this.repositoryLookUpCostingMethod;
            this.colCostingMethod.FieldName = "CostingMethod";
            this.colCostingMethod.Name = "colCostingMethod";
            // 
            // repositoryLookUpCostingMethod
            // 
            resources.ApplyResources(this.repositoryLookUpCostingMethod, "repositoryLookUpCostingMethod");
            this.repositoryLookUpCostingMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpCostingMethod.Buttons"))))});
            this.repositoryLookUpCostingMethod.Name = "repositoryLookUpCostingMethod";
            // 
            // colHasPromoter
            // 
            this.colHasPromoter.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colHasPromoter.AppearanceCell.BackColor")));
            this.colHasPromoter.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colHasPromoter.AppearanceCell.GradientMode")));
            this.colHasPromoter.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colHasPromoter.AppearanceCell.Image")));
            this.colHasPromoter.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colHasPromoter, "colHasPromoter");
            this.colHasPromoter.ColumnEdit = this.repositoryCheckEditPromoter;
            this.colHasPromoter.FieldName = "HasPromoter";
            this.colHasPromoter.Name = "colHasPromoter";
            // 
            // repositoryCheckEditPromoter
            // 
            resources.ApplyResources(this.repositoryCheckEditPromoter, "repositoryCheckEditPromoter");
            this.repositoryCheckEditPromoter.Name = "repositoryCheckEditPromoter";
            this.repositoryCheckEditPromoter.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditPromoter.ValueChecked = "T";
            this.repositoryCheckEditPromoter.ValueUnchecked = "F";
            // 
            // colBackOrderControl
            // 
            this.colBackOrderControl.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBackOrderControl.AppearanceCell.BackColor")));
            this.colBackOrderControl.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBackOrderControl.AppearanceCell.GradientMode")));
            this.colBackOrderControl.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBackOrderControl.AppearanceCell.Image")));
            this.colBackOrderControl.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colBackOrderControl, "colBackOrderControl");
            this.colBackOrderControl.ColumnEdit = this.repositoryCheckEditBackOrder;
            this.colBackOrderControl.FieldName = "BackOrderControl";
            this.colBackOrderControl.Name = "colBackOrderControl";
            // 
            // repositoryCheckEditBackOrder
            // 
            resources.ApplyResources(this.repositoryCheckEditBackOrder, "repositoryCheckEditBackOrder");
            this.repositoryCheckEditBackOrder.Name = "repositoryCheckEditBackOrder";
            this.repositoryCheckEditBackOrder.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditBackOrder.ValueChecked = "T";
            this.repositoryCheckEditBackOrder.ValueUnchecked = "F";
            // 
            // colDiscontinued
            // 
            this.colDiscontinued.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colDiscontinued.AppearanceCell.BackColor")));
            this.colDiscontinued.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDiscontinued.AppearanceCell.GradientMode")));
            this.colDiscontinued.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colDiscontinued.AppearanceCell.Image")));
            this.colDiscontinued.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colDiscontinued, "colDiscontinued");
            this.colDiscontinued.ColumnEdit = this.repositoryCheckEditDiscontinued;
            this.colDiscontinued.FieldName = "Discontinued";
            this.colDiscontinued.Name = "colDiscontinued";
            // 
            // repositoryCheckEditDiscontinued
            // 
            resources.ApplyResources(this.repositoryCheckEditDiscontinued, "repositoryCheckEditDiscontinued");
            this.repositoryCheckEditDiscontinued.Name = "repositoryCheckEditDiscontinued";
            this.repositoryCheckEditDiscontinued.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditDiscontinued.ValueChecked = "T";
            this.repositoryCheckEditDiscontinued.ValueUnchecked = "F";
            // 
            // colIsActive
            // 
            this.colIsActive.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colIsActive.AppearanceCell.BackColor")));
            this.colIsActive.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colIsActive.AppearanceCell.GradientMode")));
            this.colIsActive.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colIsActive.AppearanceCell.Image")));
            this.colIsActive.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryCheckEditActive;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // repositoryCheckEditActive
            // 
            resources.ApplyResources(this.repositoryCheckEditActive, "repositoryCheckEditActive");
            this.repositoryCheckEditActive.Name = "repositoryCheckEditActive";
            this.repositoryCheckEditActive.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditActive.ValueChecked = "T";
            this.repositoryCheckEditActive.ValueUnchecked = "F";
            // 
            // colAutoUOMConversion
            // 
            this.colAutoUOMConversion.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colAutoUOMConversion.AppearanceCell.BackColor")));
            this.colAutoUOMConversion.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colAutoUOMConversion.AppearanceCell.GradientMode")));
            this.colAutoUOMConversion.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colAutoUOMConversion.AppearanceCell.Image")));
            this.colAutoUOMConversion.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colAutoUOMConversion, "colAutoUOMConversion");
            this.colAutoUOMConversion.ColumnEdit = this.repositoryCheckEditAutoUOM;
            this.colAutoUOMConversion.FieldName = "AutoUOMConversion";
            this.colAutoUOMConversion.Name = "colAutoUOMConversion";
            // 
            // repositoryCheckEditAutoUOM
            // 
            resources.ApplyResources(this.repositoryCheckEditAutoUOM, "repositoryCheckEditAutoUOM");
            this.repositoryCheckEditAutoUOM.Name = "repositoryCheckEditAutoUOM";
            this.repositoryCheckEditAutoUOM.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditAutoUOM.ValueChecked = "T";
            this.repositoryCheckEditAutoUOM.ValueUnchecked = "F";
            // 
            // colCalcBonusPoint
            // 
            this.colCalcBonusPoint.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colCalcBonusPoint.AppearanceCell.BackColor")));
            this.colCalcBonusPoint.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colCalcBonusPoint.AppearanceCell.GradientMode")));
            this.colCalcBonusPoint.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colCalcBonusPoint.AppearanceCell.Image")));
            this.colCalcBonusPoint.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colCalcBonusPoint, "colCalcBonusPoint");
            this.colCalcBonusPoint.ColumnEdit = this.repositoryCheckEditCalcBonusPoint;
            this.colCalcBonusPoint.FieldName = "IsCalcBonusPoint";
            this.colCalcBonusPoint.Name = "colCalcBonusPoint";
            // 
            // repositoryCheckEditCalcBonusPoint
            // 
            resources.ApplyResources(this.repositoryCheckEditCalcBonusPoint, "repositoryCheckEditCalcBonusPoint");
            this.repositoryCheckEditCalcBonusPoint.Name = "repositoryCheckEditCalcBonusPoint";
            this.repositoryCheckEditCalcBonusPoint.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryCheckEditCalcBonusPoint.ValueChecked = "T";
            this.repositoryCheckEditCalcBonusPoint.ValueUnchecked = "F";
            // 
            // colNote
            // 
            this.colNote.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colNote.AppearanceCell.BackColor")));
            this.colNote.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colNote.AppearanceCell.GradientMode")));
            this.colNote.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colNote.AppearanceCell.Image")));
            this.colNote.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.ColumnEdit = this.repositoryButtonEditNote;
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // repositoryButtonEditNote
            // 
            resources.ApplyResources(this.repositoryButtonEditNote, "repositoryButtonEditNote");
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            this.repositoryButtonEditNote.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryButtonEditNote.Buttons"))), resources.GetString("repositoryButtonEditNote.Buttons1"), ((int)(resources.GetObject("repositoryButtonEditNote.Buttons2"))), ((bool)(resources.GetObject("repositoryButtonEditNote.Buttons3"))), ((bool)(resources.GetObject("repositoryButtonEditNote.Buttons4"))), ((bool)(resources.GetObject("repositoryButtonEditNote.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryButtonEditNote.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryButtonEditNote.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryButtonEditNote.Buttons8"), resources.GetObject("repositoryButtonEditNote.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryButtonEditNote.Buttons10"))), ((bool)(resources.GetObject("repositoryButtonEditNote.Buttons11"))))});
            this.repositoryButtonEditNote.DisplayFormat.FormatString = "BLOB";
            this.repositoryButtonEditNote.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryButtonEditNote.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryButtonEditNote.Mask.AutoComplete")));
            this.repositoryButtonEditNote.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryButtonEditNote.Mask.BeepOnError")));
            this.repositoryButtonEditNote.Mask.EditMask = resources.GetString("repositoryButtonEditNote.Mask.EditMask");
            this.repositoryButtonEditNote.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryButtonEditNote.Mask.IgnoreMaskBlank")));
            this.repositoryButtonEditNote.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryButtonEditNote.Mask.MaskType")));
            this.repositoryButtonEditNote.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryButtonEditNote.Mask.PlaceHolder")));
            this.repositoryButtonEditNote.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryButtonEditNote.Mask.SaveLiteral")));
            this.repositoryButtonEditNote.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryButtonEditNote.Mask.ShowPlaceHolders")));
            this.repositoryButtonEditNote.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryButtonEditNote.Mask.UseMaskAsDisplayFormat")));
            this.repositoryButtonEditNote.Name = "repositoryButtonEditNote";
            this.repositoryButtonEditNote.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryButtonEditNote.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryButtonEditNote_ButtonPressed);
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";

            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";

            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colBaseUOM
            // 
            this.colBaseUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBaseUOM.AppearanceCell.BackColor")));
            this.colBaseUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBaseUOM.AppearanceCell.GradientMode")));
            this.colBaseUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBaseUOM.AppearanceCell.Image")));
            this.colBaseUOM.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colBaseUOM, "colBaseUOM");
            this.colBaseUOM.ColumnEdit = this.repositoryLookUpBaseUOM;
            this.colBaseUOM.FieldName = "BaseUOM";
            this.colBaseUOM.Name = "colBaseUOM"; 
            // 
            // repositoryLookUpBaseUOM
            // 
            resources.ApplyResources(this.repositoryLookUpBaseUOM, "repositoryLookUpBaseUOM");
            this.repositoryLookUpBaseUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpBaseUOM.Buttons"))))});
            this.repositoryLookUpBaseUOM.Name = "repositoryLookUpBaseUOM";
            // 
            // colSalesUOM
            // 
            this.colSalesUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colSalesUOM.AppearanceCell.BackColor")));
            this.colSalesUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colSalesUOM.AppearanceCell.GradientMode")));
            this.colSalesUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colSalesUOM.AppearanceCell.Image")));
            this.colSalesUOM.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colSalesUOM, "colSalesUOM");
            this.colSalesUOM.ColumnEdit = this.repositoryLookUpSalesUOM;
            this.colSalesUOM.FieldName = "SalesUOM";
            this.colSalesUOM.Name = "colSalesUOM"; 
            // 
            // repositoryLookUpSalesUOM
            // 
            resources.ApplyResources(this.repositoryLookUpSalesUOM, "repositoryLookUpSalesUOM");
            this.repositoryLookUpSalesUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpSalesUOM.Buttons"))))});
            this.repositoryLookUpSalesUOM.Name = "repositoryLookUpSalesUOM";
            // 
            // colPurchaseUOM
            // 
            this.colPurchaseUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPurchaseUOM.AppearanceCell.BackColor")));
            this.colPurchaseUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPurchaseUOM.AppearanceCell.GradientMode")));
            this.colPurchaseUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPurchaseUOM.AppearanceCell.Image")));
            this.colPurchaseUOM.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPurchaseUOM, "colPurchaseUOM");
            this.colPurchaseUOM.ColumnEdit = this.repositoryLookUpPurchaseUOM;
            this.colPurchaseUOM.FieldName = "PurchaseUOM";
            this.colPurchaseUOM.Name = "colPurchaseUOM";
            // 
            // repositoryLookUpPurchaseUOM
            // 
            resources.ApplyResources(this.repositoryLookUpPurchaseUOM, "repositoryLookUpPurchaseUOM");
            this.repositoryLookUpPurchaseUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpPurchaseUOM.Buttons"))))});
            this.repositoryLookUpPurchaseUOM.Name = "repositoryLookUpPurchaseUOM"; 
            // 
            // colReportUOM
            // 
            this.colReportUOM.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colReportUOM.AppearanceCell.BackColor")));
            this.colReportUOM.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colReportUOM.AppearanceCell.GradientMode")));
            this.colReportUOM.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colReportUOM.AppearanceCell.Image")));
            this.colReportUOM.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colReportUOM, "colReportUOM");
            this.colReportUOM.ColumnEdit = this.repositoryLookUpReportUOM;
            this.colReportUOM.FieldName = "ReportUOM";
            this.colReportUOM.Name = "colReportUOM";
            // 
            // repositoryLookUpReportUOM
            // 
            resources.ApplyResources(this.repositoryLookUpReportUOM, "repositoryLookUpReportUOM");
            this.repositoryLookUpReportUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryLookUpReportUOM.Buttons"))))});
            this.repositoryLookUpReportUOM.Name = "repositoryLookUpReportUOM";
            // 
            // colShelf
            // 
            this.colShelf.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colShelf.AppearanceCell.BackColor")));
            this.colShelf.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colShelf.AppearanceCell.GradientMode")));
            this.colShelf.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colShelf.AppearanceCell.Image")));
            this.colShelf.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            // 
            // colPrice
            // 
            this.colPrice.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPrice.AppearanceCell.BackColor")));
            this.colPrice.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPrice.AppearanceCell.GradientMode")));
            this.colPrice.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPrice.AppearanceCell.Image")));
            this.colPrice.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            // 
            // colPrice2
            // 
            this.colPrice2.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colPrice2.AppearanceCell.BackColor")));
            this.colPrice2.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colPrice2.AppearanceCell.GradientMode")));
            this.colPrice2.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colPrice2.AppearanceCell.Image")));
            this.colPrice2.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            // 
            // colCost
            // 
            this.colCost.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colCost.AppearanceCell.BackColor")));
            this.colCost.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colCost.AppearanceCell.GradientMode")));
            this.colCost.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colCost.AppearanceCell.Image")));
            this.colCost.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colCost, "colCost");

            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            // 
            // colRealCost
            // 
            this.colRealCost.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colRealCost.AppearanceCell.BackColor")));
            this.colRealCost.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colRealCost.AppearanceCell.GradientMode")));
            this.colRealCost.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colRealCost.AppearanceCell.Image")));
            this.colRealCost.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colRealCost, "colRealCost");
            this.colRealCost.FieldName = "RealCost";
            this.colRealCost.Name = "colRealCost";
            this.colRealCost.OptionsColumn.AllowEdit = false;
            // 
            // colMinSalePrice
            // 
            this.colMinSalePrice.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMinSalePrice.AppearanceCell.BackColor")));
            this.colMinSalePrice.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMinSalePrice.AppearanceCell.GradientMode")));
            this.colMinSalePrice.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMinSalePrice.AppearanceCell.Image")));
            this.colMinSalePrice.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMinSalePrice, "colMinSalePrice");
            this.colMinSalePrice.FieldName = "MinSalePrice";
            this.colMinSalePrice.Name = "colMinSalePrice";
            // 
            // colMaxSalesPrice
            // 
            this.colMaxSalesPrice.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMaxSalesPrice.AppearanceCell.BackColor")));
            this.colMaxSalesPrice.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMaxSalesPrice.AppearanceCell.GradientMode")));
            this.colMaxSalesPrice.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMaxSalesPrice.AppearanceCell.Image")));
            this.colMaxSalesPrice.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMaxSalesPrice, "colMaxSalesPrice");
            this.colMaxSalesPrice.FieldName = "MaxSalePrice";
            this.colMaxSalesPrice.Name = "colMaxSalesPrice";
            // 
            // colMinPurchasePrice
            // 
            this.colMinPurchasePrice.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMinPurchasePrice.AppearanceCell.BackColor")));
            this.colMinPurchasePrice.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMinPurchasePrice.AppearanceCell.GradientMode")));
            this.colMinPurchasePrice.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMinPurchasePrice.AppearanceCell.Image")));
            this.colMinPurchasePrice.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMinPurchasePrice, "colMinPurchasePrice");
            this.colMinPurchasePrice.FieldName = "MinPurchasePrice";
            this.colMinPurchasePrice.Name = "colMinPurchasePrice";
            // 
            // colMaxPurchasePrice
            // 
            this.colMaxPurchasePrice.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMaxPurchasePrice.AppearanceCell.BackColor")));
            this.colMaxPurchasePrice.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMaxPurchasePrice.AppearanceCell.GradientMode")));
            this.colMaxPurchasePrice.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMaxPurchasePrice.AppearanceCell.Image")));
            this.colMaxPurchasePrice.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMaxPurchasePrice, "colMaxPurchasePrice");
            this.colMaxPurchasePrice.FieldName = "MaxPurchasePrice";
            this.colMaxPurchasePrice.Name = "colMaxPurchasePrice";
            // 
            // colBalQty
            // 
            this.colBalQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBalQty.AppearanceCell.BackColor")));
            this.colBalQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBalQty.AppearanceCell.GradientMode")));
            this.colBalQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBalQty.AppearanceCell.Image")));
            this.colBalQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            // 
            // colMinQty
            // 
            this.colMinQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMinQty.AppearanceCell.BackColor")));
            this.colMinQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMinQty.AppearanceCell.GradientMode")));
            this.colMinQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMinQty.AppearanceCell.Image")));
            this.colMinQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            this.colMaxQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colMaxQty.AppearanceCell.BackColor")));
            this.colMaxQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colMaxQty.AppearanceCell.GradientMode")));
            this.colMaxQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colMaxQty.AppearanceCell.Image")));
            this.colMaxQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormallevel
            // 
            this.colNormallevel.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colNormallevel.AppearanceCell.BackColor")));
            this.colNormallevel.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colNormallevel.AppearanceCell.GradientMode")));
            this.colNormallevel.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colNormallevel.AppearanceCell.Image")));
            this.colNormallevel.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colNormallevel, "colNormallevel");
            this.colNormallevel.FieldName = "NormalLevel";
            this.colNormallevel.Name = "colNormallevel";
            // 
            // colReOLevel
            // 
            this.colReOLevel.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colReOLevel.AppearanceCell.BackColor")));
            this.colReOLevel.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colReOLevel.AppearanceCell.GradientMode")));
            this.colReOLevel.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colReOLevel.AppearanceCell.Image")));
            this.colReOLevel.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            this.colReOQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colReOQty.AppearanceCell.BackColor")));
            this.colReOQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colReOQty.AppearanceCell.GradientMode")));
            this.colReOQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colReOQty.AppearanceCell.Image")));
            this.colReOQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colFOCLevel
            // 
            this.colFOCLevel.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colFOCLevel.AppearanceCell.BackColor")));
            this.colFOCLevel.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colFOCLevel.AppearanceCell.GradientMode")));
            this.colFOCLevel.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colFOCLevel.AppearanceCell.Image")));
            this.colFOCLevel.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colFOCLevel, "colFOCLevel");
            this.colFOCLevel.FieldName = "FOCLevel";
            this.colFOCLevel.Name = "colFOCLevel";
            // 
            // colFOCQty
            // 
            this.colFOCQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colFOCQty.AppearanceCell.BackColor")));
            this.colFOCQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colFOCQty.AppearanceCell.GradientMode")));
            this.colFOCQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colFOCQty.AppearanceCell.Image")));
            this.colFOCQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            // 
            // colBonusPointQty
            // 
            this.colBonusPointQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBonusPointQty.AppearanceCell.BackColor")));
            this.colBonusPointQty.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBonusPointQty.AppearanceCell.GradientMode")));
            this.colBonusPointQty.AppearanceCell.Image = ((System.Drawing.Image)(resources.GetObject("colBonusPointQty.AppearanceCell.Image")));
            this.colBonusPointQty.AppearanceCell.Options.UseBackColor = true;
            resources.ApplyResources(this.colBonusPointQty, "colBonusPointQty");
            this.colBonusPointQty.FieldName = "BonusPointQty";
            this.colBonusPointQty.Name = "colBonusPointQty";
            // 
            // colBonusPoint
            // 
            this.colBonusPoint.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colBonusPoint.AppearanceCell.BackColor")));
            this.colBonusPoint.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colBonusPoint.AppearanceCell.GradientMode")));
        }
        #endregion
    }
}
