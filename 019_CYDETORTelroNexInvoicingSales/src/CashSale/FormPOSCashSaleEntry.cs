/*
 * Sets up the cash sale entry form's detail grid columns, header editors, tabs, row-toolbar
 * buttons and footer total panels, mostly from localized resources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// The rounding and inclusive-tax check boxes store the strings "T" and "F", not booleans.
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSCashSaleEntry));
			// 
			// colItemCode
			// 
			this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			// 
			// colLocation
			// 
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.ColumnEdit = this.repItemLkEdt_Location;
			this.colLocation.FieldName = "Location";
			this.colLocation.Name = "colLocation";
			// 
			// repItemLkEdt_Location
			// 
			resources.ApplyResources(this.repItemLkEdt_Location, "repItemLkEdt_Location");
			this.repItemLkEdt_Location.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_Location.Buttons"))))});
			this.repItemLkEdt_Location.Name = "repItemLkEdt_Location";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colFurtherDescription
			// 
			resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
			this.colFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
			this.colFurtherDescription.DisplayFormat.FormatString = "BLOB";
			this.colFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colFurtherDescription.FieldName = "FurtherDescription";
			this.colFurtherDescription.Name = "colFurtherDescription";
			// 
			// colYourPONo
			// 
			resources.ApplyResources(this.colYourPONo, "colYourPONo");
			this.colYourPONo.FieldName = "YourPONo";
			this.colYourPONo.Name = "colYourPONo";
			// 
			// colYourPODate
			// 
			resources.ApplyResources(this.colYourPODate, "colYourPODate");
			this.colYourPODate.FieldName = "YourPODate";
			this.colYourPODate.Name = "colYourPODate";
			// 
			// colDeliveryDate
			// 
			resources.ApplyResources(this.colDeliveryDate, "colDeliveryDate");
			this.colDeliveryDate.FieldName = "DeliveryDate";
			this.colDeliveryDate.Name = "colDeliveryDate";
			// 
			// colEstimatedDeliveryDate
			// 
			resources.ApplyResources(this.colEstimatedDeliveryDate, "colEstimatedDeliveryDate");
			this.colEstimatedDeliveryDate.FieldName = "EstimatedDeliveryDate";
			this.colEstimatedDeliveryDate.Name = "colEstimatedDeliveryDate";
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.ColumnEdit = this.repItemLkEdt_DeptNo;
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// colUOM
			// 
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.ColumnEdit = this.repItemLkEdt_UOM;
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			// 
			// colQty
			// 
			resources.ApplyResources(this.colQty, "colQty");
			this.colQty.FieldName = "Qty";
			this.colQty.Name = "colQty";
			this.colQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colQty.Summary")))) });
			// 
			// colRate
			// 
			resources.ApplyResources(this.colRate, "colRate");
			this.colRate.FieldName = "Rate";
			this.colRate.Name = "colRate";
			this.colRate.OptionsColumn.AllowEdit = false;
			// 
			// colSmallestQty
			// 
			resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
			this.colSmallestQty.FieldName = "SmallestQty";
			this.colSmallestQty.Name = "colSmallestQty";
			this.colSmallestQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSmallestQty.Summary")))) });
			// 
			// colUnitPrice
			// 
			resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
			this.colUnitPrice.FieldName = "UnitPrice";
			this.colUnitPrice.Name = "colUnitPrice";
			// 
			// colDiscount
			// 
			resources.ApplyResources(this.colDiscount, "colDiscount");
			this.colDiscount.FieldName = "Discount";
			this.colDiscount.Name = "colDiscount";
			// 
			// colDiscountAmt
			// 
			resources.ApplyResources(this.colDiscountAmt, "colDiscountAmt");
			this.colDiscountAmt.FieldName = "DiscountAmt";
			this.colDiscountAmt.Name = "colDiscountAmt";
			this.colDiscountAmt.OptionsColumn.AllowEdit = false;
			this.colDiscountAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDiscountAmt.Summary")))) });
			// 
			// colSubTotal
			// 
			resources.ApplyResources(this.colSubTotal, "colSubTotal");
			this.colSubTotal.FieldName = "SubTotal";
			this.colSubTotal.Name = "colSubTotal";
			this.colSubTotal.OptionsColumn.AllowEdit = false;
			this.colSubTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotal.Summary")))) });
			// 
			// colTaxableAmt
			// 
			resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
			this.colTaxableAmt.FieldName = "TaxableAmt";
			this.colTaxableAmt.Name = "colTaxableAmt";
			this.colTaxableAmt.OptionsColumn.AllowEdit = false;
			this.colTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTaxableAmt.Summary")))) });
			// 
			// colTaxType
			// 
			resources.ApplyResources(this.colTaxType, "colTaxType");
			this.colTaxType.ColumnEdit = this.repItemLkEdt_TaxType;
			this.colTaxType.FieldName = "TaxType";
			this.colTaxType.Name = "colTaxType";
			// 
			// colTaxRate
			// 
			resources.ApplyResources(this.colTaxRate, "colTaxRate");
			this.colTaxRate.FieldName = "TaxRate";
			this.colTaxRate.Name = "colTaxRate";
			// 
			// colSalesExemptionNo
			// 
			resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
			this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
			this.colSalesExemptionNo.Name = "colSalesExemptionNo";
			// 
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			this.colTax.OptionsColumn.AllowEdit = false;
			this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary")))) });
			// 
			// colLocalTax
			// 
			resources.ApplyResources(this.colLocalTax, "colLocalTax");
			this.colLocalTax.FieldName = "LocalTax";
			this.colLocalTax.Name = "colLocalTax";
			this.colLocalTax.OptionsColumn.AllowEdit = false;
			this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary")))) });
			// 
			// colTaxAdjustment
			// 
			resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
			this.colTaxAdjustment.FieldName = "TaxAdjustment";
			this.colTaxAdjustment.Name = "colTaxAdjustment";
			this.colTaxAdjustment.OptionsColumn.AllowEdit = false;
			// 
			// colLocalTaxAdjustment
			// 
			resources.ApplyResources(this.colLocalTaxAdjustment, "colLocalTaxAdjustment");
			this.colLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
			this.colLocalTaxAdjustment.Name = "colLocalTaxAdjustment";
			this.colLocalTaxAdjustment.OptionsColumn.AllowEdit = false;
			// 
			// colTransferable
			// 
			resources.ApplyResources(this.colTransferable, "colTransferable");
			this.colTransferable.ColumnEdit = this.repItemCkEdt_General;
			this.colTransferable.FieldName = "Transferable";
			this.colTransferable.Name = "colTransferable";
			this.colTransferable.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colPrintOut
			// 
			resources.ApplyResources(this.colPrintOut, "colPrintOut");
			this.colPrintOut.ColumnEdit = this.repItemCkEdt_General;
			this.colPrintOut.FieldName = "PrintOut";
			this.colPrintOut.Name = "colPrintOut";
			// 
			// colAddToSubTotal
			// 
			resources.ApplyResources(this.colAddToSubTotal, "colAddToSubTotal");
			this.colAddToSubTotal.ColumnEdit = this.repItemCkEdt_General;
			this.colAddToSubTotal.FieldName = "AddToSubTotal";
			this.colAddToSubTotal.Name = "colAddToSubTotal";
			// 
			// colFromDocType
			// 
			resources.ApplyResources(this.colFromDocType, "colFromDocType");
			this.colFromDocType.FieldName = "FromDocType";
			this.colFromDocType.Name = "colFromDocType";
			this.colFromDocType.OptionsColumn.AllowEdit = false;
			this.colFromDocType.OptionsColumn.ReadOnly = true;
			// 
			// colFromDocNo
			// 
			resources.ApplyResources(this.colFromDocNo, "colFromDocNo");
			this.colFromDocNo.FieldName = "FromDocNo";
			this.colFromDocNo.Name = "colFromDocNo";
			this.colFromDocNo.OptionsColumn.AllowEdit = false;
			this.colFromDocNo.OptionsColumn.ReadOnly = true;
			// 
			// colFromDocDtlKey
			// 
			resources.ApplyResources(this.colFromDocDtlKey, "colFromDocDtlKey");
			this.colFromDocDtlKey.FieldName = "FromDocDtlKey";
			this.colFromDocDtlKey.Name = "colFromDocDtlKey";
			this.colFromDocDtlKey.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colSeq
			// 
			resources.ApplyResources(this.colSeq, "colSeq");
			this.colSeq.FieldName = "Seq";
			this.colSeq.Name = "colSeq";
			this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colLocalSubTotal
			// 
			resources.ApplyResources(this.colLocalSubTotal, "colLocalSubTotal");
			this.colLocalSubTotal.FieldName = "LocalSubTotal";
			this.colLocalSubTotal.Name = "colLocalSubTotal";
			this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = false;
			this.colLocalSubTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalSubTotal.Summary")))) });
			// 
			// colBatchNo
			// 
			resources.ApplyResources(this.colBatchNo, "colBatchNo");
			this.colBatchNo.ColumnEdit = this.repItemLkEdt_BatchNo;
			this.colBatchNo.FieldName = "BatchNo";
			this.colBatchNo.Name = "colBatchNo";
			// 
			// colAccNo
			// 
			resources.ApplyResources(this.colAccNo, "colAccNo");
			this.colAccNo.ColumnEdit = this.repItemLkEdt_AccNo;
			this.colAccNo.FieldName = "AccNo";
			this.colAccNo.Name = "colAccNo";
			// 
			// colFOCQty
			// 
			resources.ApplyResources(this.colFOCQty, "colFOCQty");
			this.colFOCQty.FieldName = "FOCQty";
			this.colFOCQty.Name = "colFOCQty";
			this.colFOCQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colFOCQty.Summary")))) });
			// 
			// colBonusPoint
			// 
			resources.ApplyResources(this.colBonusPoint, "colBonusPoint");
			this.colBonusPoint.FieldName = "BonusPoint";
			this.colBonusPoint.Name = "colBonusPoint";
			this.colBonusPoint.OptionsColumn.AllowEdit = false;
			// 
			// colForConsignment
			// 
			resources.ApplyResources(this.colForConsignment, "colForConsignment");
			this.colForConsignment.ColumnEdit = this.repItemCkEdt_General;
			this.colForConsignment.FieldName = "ForConsignment";
			this.colForConsignment.Name = "colForConsignment";
			// 
			// colSmallestUnitPrice
			// 
			resources.ApplyResources(this.colSmallestUnitPrice, "colSmallestUnitPrice");
			this.colSmallestUnitPrice.FieldName = "SmallestUnitPrice";
			this.colSmallestUnitPrice.Name = "colSmallestUnitPrice";
			this.colSmallestUnitPrice.OptionsColumn.AllowEdit = false;
			this.colSmallestUnitPrice.OptionsColumn.ReadOnly = true;
			// 
			// colUserUOM
			// 
			resources.ApplyResources(this.colUserUOM, "colUserUOM");
			this.colUserUOM.FieldName = "UserUOM";
			this.colUserUOM.Name = "colUserUOM";
			// 
			// colOurDONo
			// 
			resources.ApplyResources(this.colOurDONo, "colOurDONo");
			this.colOurDONo.FieldName = "OurDONo";
			this.colOurDONo.Name = "colOurDONo";
			// 
			// colOurDoDate
			// 
			resources.ApplyResources(this.colOurDoDate, "colOurDoDate");
			this.colOurDoDate.FieldName = "OurDODate";
			this.colOurDoDate.Name = "colOurDoDate";
			// 
			// colSerialNoList
			// 
			resources.ApplyResources(this.colSerialNoList, "colSerialNoList");
			this.colSerialNoList.FieldName = "SerialNoList";
			this.colSerialNoList.Name = "colSerialNoList";
			this.colSerialNoList.OptionsColumn.AllowEdit = false;
			this.colSerialNoList.OptionsColumn.ReadOnly = true;
			this.colSerialNoList.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colLocalTotalCost
			// 
			resources.ApplyResources(this.colLocalTotalCost, "colLocalTotalCost");
			this.colLocalTotalCost.FieldName = "LocalTotalCost";
			this.colLocalTotalCost.Name = "colLocalTotalCost";
			this.colLocalTotalCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotalCost.Summary")))) });
			// 
			// colIsCalcBonusPoint
			// 
			resources.ApplyResources(this.colIsCalcBonusPoint, "colIsCalcBonusPoint");
			this.colIsCalcBonusPoint.FieldName = "IsCalcBonusPoint";
			this.colIsCalcBonusPoint.Name = "colIsCalcBonusPoint";
			// 
			// colSubTotalExTax
			// 
			resources.ApplyResources(this.colSubTotalExTax, "colSubTotalExTax");
			this.colSubTotalExTax.FieldName = "SubTotalExTax";
			this.colSubTotalExTax.Name = "colSubTotalExTax";
			this.colSubTotalExTax.OptionsColumn.AllowEdit = false;
			this.colSubTotalExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotalExTax.Summary")))) });
			// 
			// colFullTransferOption
			// 
			resources.ApplyResources(this.colFullTransferOption, "colFullTransferOption");
			this.colFullTransferOption.FieldName = "FullTransferOption";
			this.colFullTransferOption.Name = "colFullTransferOption";
			this.colFullTransferOption.OptionsColumn.AllowEdit = false;
			this.colFullTransferOption.OptionsColumn.ReadOnly = true;
			// 
			// colTaxExportCountry
			// 
			resources.ApplyResources(this.colTaxExportCountry, "colTaxExportCountry");
			this.colTaxExportCountry.FieldName = "TaxExportCountry";
			this.colTaxExportCountry.Name = "colTaxExportCountry";
			// 
			// colTaxPermitNo
			// 
			resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
			this.colTaxPermitNo.FieldName = "TaxPermitNo";
			this.colTaxPermitNo.Name = "colTaxPermitNo";
			// 
			// colTariffCode
			// 
			resources.ApplyResources(this.colTariffCode, "colTariffCode");
			this.colTariffCode.ColumnEdit = this.repItemLkEdt_TariffCode;
			this.colTariffCode.FieldName = "TariffCode";
			this.colTariffCode.Name = "colTariffCode";
			// 
			// colExtraDiscountAmt
			// 
			resources.ApplyResources(this.colExtraDiscountAmt, "colExtraDiscountAmt");
			this.colExtraDiscountAmt.FieldName = "ExtraDiscountAmt";
			this.colExtraDiscountAmt.Name = "colExtraDiscountAmt";
			this.colExtraDiscountAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colExtraDiscountAmt.Summary")))) });
			// 
			// colSubTotalWithTax
			// 
			resources.ApplyResources(this.colSubTotalWithTax, "colSubTotalWithTax");
			this.colSubTotalWithTax.FieldName = "SubTotalWithTax";
			this.colSubTotalWithTax.Name = "colSubTotalWithTax";
			this.colSubTotalWithTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotalWithTax.Summary")))) });
			// 
			// labelDebtor
			// 
			resources.ApplyResources(this.labelDebtor, "labelDebtor");
			this.labelDebtor.BackColor = System.Drawing.Color.Transparent;
			this.labelDebtor.Name = "labelDebtor";
			// 
			// label
			// 
			resources.ApplyResources(this.label, "label");
			this.label.BackColor = System.Drawing.Color.Transparent;
			this.label.Name = "label";
			// 
			// textEditDebtorName
			// 
			resources.ApplyResources(this.textEditDebtorName, "textEditDebtorName");
			this.textEditDebtorName.Name = "textEditDebtorName";
			this.textEditDebtorName.Properties.MaxLength = 80;
			// 
			// lookUpEditDebtorCode
			// 
			resources.ApplyResources(this.lookUpEditDebtorCode, "lookUpEditDebtorCode");
			this.lookUpEditDebtorCode.Name = "lookUpEditDebtorCode";
			this.lookUpEditDebtorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorCode.Properties.Buttons"))))});
			this.lookUpEditDebtorCode.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEditDebtorCode_QueryPopUp);
			// 
			// textEditDocNo
			// 
			resources.ApplyResources(this.textEditDocNo, "textEditDocNo");
			this.textEditDocNo.Name = "textEditDocNo";
			this.textEditDocNo.Properties.MaxLength = 20;
			this.textEditDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditDocNo_KeyDown);
			this.textEditDocNo.Validated += new System.EventHandler(this.textEditDocNo_Validated);
			// 
			// dateEditDocDate
			// 
			resources.ApplyResources(this.dateEditDocDate, "dateEditDocDate");
			this.dateEditDocDate.Name = "dateEditDocDate";
			this.dateEditDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.Buttons"))))});
			this.dateEditDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEditDocDate.EditValueChanged += new System.EventHandler(this.dateEditDocDate_EditValueChanged);
			this.dateEditDocDate.Validating += new System.ComponentModel.CancelEventHandler(this.dateEditDocDate_Validating);
			this.dateEditDocDate.Validated += new System.EventHandler(this.dateEditDocDate_Validated);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// tabControl1
			// 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageMoreHeader,
            this.tabPageMoreHeader2,
            this.tabPageExtLink,
            this.tabPageNote});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
			// 
			// tabPageMain
			// 
			this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
			this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.splitterControl1);
            this.tabPageMain.Controls.Add(this.gridControlDetail);
            this.tabPageMain.Controls.Add(this.panel1);
            this.tabPageMain.Controls.Add(this.panelFooter_Parent);
            this.tabPageMain.Controls.Add(this.scanBarcodeControl1);
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            this.tabPageMain.Name = "tabPageMain";
			// 
			// splitterControl1
			// 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            this.splitterControl1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterControl1_SplitterMoved);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.sbtnTotalCost);
            this.panel1.Controls.Add(this.sbtnShowInstantInfo);
            this.panel1.Controls.Add(this.sbtnItemSearch);
            this.panel1.Controls.Add(this.sbtnDiscount);
            this.panel1.Controls.Add(this.sbtnGroupTotal);
            this.panel1.Controls.Add(this.sbtnInsertBefore);
            this.panel1.Controls.Add(this.sbtnDown);
            this.panel1.Controls.Add(this.sbtnUp);
            this.panel1.Controls.Add(this.sbtnAddDTL);
            this.panel1.Controls.Add(this.sbtnDeleteDTL);
            this.panel1.Controls.Add(this.sbtnLeftIndent);
            this.panel1.Controls.Add(this.sbtnRightIndent);
            this.panel1.Controls.Add(this.sbtnFontStyle);
            this.panel1.Controls.Add(this.sbtnUndo);
            this.panel1.Controls.Add(this.sbtnRangeSet);
            this.panel1.Controls.Add(this.sbtnSelectAll);
            this.panel1.Controls.Add(this.sbtnSerialNo);
            this.panel1.Controls.Add(this.sbtnItemPackage);
            resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// sbtnTotalCost
			// 
			resources.ApplyResources(this.sbtnTotalCost, "sbtnTotalCost");
			this.sbtnTotalCost.Name = "sbtnTotalCost";
			this.sbtnTotalCost.TabStop = false;
			this.sbtnTotalCost.Click += new System.EventHandler(this.simpleButton_TotalCost_Click);
			// 
			// sbtnShowInstantInfo
			// 
			resources.ApplyResources(this.sbtnShowInstantInfo, "sbtnShowInstantInfo");
			this.sbtnShowInstantInfo.Name = "sbtnShowInstantInfo";
			this.sbtnShowInstantInfo.TabStop = false;
			this.sbtnShowInstantInfo.Click += new System.EventHandler(this.simpleButton_ShowInstantInfo_Click);
			// 
			// sbtnItemSearch
			// 
			this.sbtnItemSearch.ImageIndex = 6;
			this.sbtnItemSearch.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
			this.sbtnItemSearch.Name = "sbtnItemSearch";
			this.sbtnItemSearch.TabStop = false;
			this.sbtnItemSearch.Click += new System.EventHandler(this.simpleButtonAdvItemSearch_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			// 
			// sbtnDiscount
			// 
			resources.ApplyResources(this.sbtnDiscount, "sbtnDiscount");
			this.sbtnDiscount.Name = "sbtnDiscount";
			this.sbtnDiscount.TabStop = false;
			this.sbtnDiscount.Click += new System.EventHandler(this.simpleButtonInsertDiscountRow_Click);
			// 
			// sbtnGroupTotal
			// 
			resources.ApplyResources(this.sbtnGroupTotal, "sbtnGroupTotal");
			this.sbtnGroupTotal.Name = "sbtnGroupTotal";
			this.sbtnGroupTotal.TabStop = false;
			this.sbtnGroupTotal.Click += new System.EventHandler(this.simpleButtonNewSubTotalRow_Click);
			// 
			// sbtnInsertBefore
			// 
			this.sbtnInsertBefore.Image = ((System.Drawing.Image)(resources.GetObject("sbtnInsertBefore.Image")));
			this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.AboveText;
			resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
			this.sbtnInsertBefore.Name = "sbtnInsertBefore";
			this.sbtnInsertBefore.TabStop = false;
			this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButtonInsertB4_Click);
			// 
			// sbtnDown
			// 
			this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
			resources.ApplyResources(this.sbtnDown, "sbtnDown");
			this.sbtnDown.Name = "sbtnDown";
			this.sbtnDown.TabStop = false;
			this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
			// 
			// sbtnUp
			// 
			this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
			resources.ApplyResources(this.sbtnUp, "sbtnUp");
			this.sbtnUp.Name = "sbtnUp";
			this.sbtnUp.TabStop = false;
			this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
			// 
			// sbtnAddDTL
			// 
			this.sbtnAddDTL.ImageIndex = 0;
			this.sbtnAddDTL.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
			this.sbtnAddDTL.Name = "sbtnAddDTL";
			this.sbtnAddDTL.TabStop = false;
			this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
			// 
			// sbtnDeleteDTL
			// 
			this.sbtnDeleteDTL.ImageIndex = 1;
			this.sbtnDeleteDTL.ImageList = this.imageList1;
			resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
			this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
			this.sbtnDeleteDTL.TabStop = false;
			this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
			// 
			// sbtnLeftIndent
			// 
			this.sbtnLeftIndent.ImageIndex = 22;
			this.sbtnLeftIndent.ImageList = this.imageList_notePadIcon;
			resources.ApplyResources(this.sbtnLeftIndent, "sbtnLeftIndent");
			this.sbtnLeftIndent.Name = "sbtnLeftIndent";
			this.sbtnLeftIndent.TabStop = false;
			this.sbtnLeftIndent.Click += new System.EventHandler(this.simpleButton_DecIndent_Click);
			// 
			// imageList_notePadIcon
			// 
			this.imageList_notePadIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_notePadIcon.ImageStream")));
			this.imageList_notePadIcon.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList_notePadIcon.Images.SetKeyName(0, "");
			this.imageList_notePadIcon.Images.SetKeyName(1, "");
			this.imageList_notePadIcon.Images.SetKeyName(2, "");
			this.imageList_notePadIcon.Images.SetKeyName(3, "");
			this.imageList_notePadIcon.Images.SetKeyName(4, "");
			this.imageList_notePadIcon.Images.SetKeyName(5, "");
			this.imageList_notePadIcon.Images.SetKeyName(6, "");
			this.imageList_notePadIcon.Images.SetKeyName(7, "");
			this.imageList_notePadIcon.Images.SetKeyName(8, "");
			this.imageList_notePadIcon.Images.SetKeyName(9, "");
			this.imageList_notePadIcon.Images.SetKeyName(10, "");
			this.imageList_notePadIcon.Images.SetKeyName(11, "");
			this.imageList_notePadIcon.Images.SetKeyName(12, "");
			this.imageList_notePadIcon.Images.SetKeyName(13, "");
			this.imageList_notePadIcon.Images.SetKeyName(14, "");
			this.imageList_notePadIcon.Images.SetKeyName(15, "");
			this.imageList_notePadIcon.Images.SetKeyName(16, "");
			this.imageList_notePadIcon.Images.SetKeyName(17, "");
			this.imageList_notePadIcon.Images.SetKeyName(18, "");
			this.imageList_notePadIcon.Images.SetKeyName(19, "");
			this.imageList_notePadIcon.Images.SetKeyName(20, "");
			this.imageList_notePadIcon.Images.SetKeyName(21, "");
			this.imageList_notePadIcon.Images.SetKeyName(22, "");
			this.imageList_notePadIcon.Images.SetKeyName(23, "");
			// 
			// sbtnRightIndent
			// 
			this.sbtnRightIndent.ImageIndex = 23;
			this.sbtnRightIndent.ImageList = this.imageList_notePadIcon;
			resources.ApplyResources(this.sbtnRightIndent, "sbtnRightIndent");
			this.sbtnRightIndent.Name = "sbtnRightIndent";
			this.sbtnRightIndent.TabStop = false;
			this.sbtnRightIndent.Click += new System.EventHandler(this.simpleButton_IncIndent_Click);
			// 
			// sbtnFontStyle
			// 
			this.sbtnFontStyle.ImageIndex = 5;
			this.sbtnFontStyle.ImageList = this.imageList_notePadIcon;
			resources.ApplyResources(this.sbtnFontStyle, "sbtnFontStyle");
			this.sbtnFontStyle.Name = "sbtnFontStyle";
			this.sbtnFontStyle.TabStop = false;
			this.sbtnFontStyle.Click += new System.EventHandler(this.sbtnFontStyle_Click);
			// 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // sbtnSerialNo
            // 
            resources.ApplyResources(this.sbtnSerialNo, "sbtnSerialNo");
            this.sbtnSerialNo.Name = "sbtnSerialNo";
            this.sbtnSerialNo.TabStop = false;
            this.sbtnSerialNo.Click += new System.EventHandler(this.sbtnSerialNo_Click);
            // 
            // sbtnItemPackage
            // 
            resources.ApplyResources(this.sbtnItemPackage, "sbtnItemPackage");
            this.sbtnItemPackage.Name = "sbtnItemPackage";
            this.sbtnItemPackage.TabStop = false;
            this.sbtnItemPackage.Click += new System.EventHandler(this.sbtnPackage_Click);
			// 
			// panelFooter_Parent
			// 
			this.panelFooter_Parent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter_Parent.Controls.Add(this.panelToTaxCurrencyRate);
			this.panelFooter_Parent.Controls.Add(this.edtOutstanding);
			this.panelFooter_Parent.Controls.Add(this.lblOutstanding);
			this.panelFooter_Parent.Controls.Add(this.panelFooter_Right);
			resources.ApplyResources(this.panelFooter_Parent, "panelFooter_Parent");
			this.panelFooter_Parent.Name = "panelFooter_Parent";
			// 
			// panelToTaxCurrencyRate
			// 
			resources.ApplyResources(this.panelToTaxCurrencyRate, "panelToTaxCurrencyRate");
			this.panelToTaxCurrencyRate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelToTaxCurrencyRate.Controls.Add(this.labelTaxCurrency);
			this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrency);
			this.panelToTaxCurrencyRate.Controls.Add(this.calcEditToTaxCurrencyRate);
			this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrencyRate);
			this.panelToTaxCurrencyRate.Name = "panelToTaxCurrencyRate";
			// 
			// labelTaxCurrency
			// 
			this.labelTaxCurrency.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.labelTaxCurrency, "labelTaxCurrency");
			this.labelTaxCurrency.Name = "labelTaxCurrency";
			// 
			// labelToTaxCurrency
			// 
			resources.ApplyResources(this.labelToTaxCurrency, "labelToTaxCurrency");
			this.labelToTaxCurrency.BackColor = System.Drawing.Color.Transparent;
			this.labelToTaxCurrency.Name = "labelToTaxCurrency";
			// 
			// calcEditToTaxCurrencyRate
			// 
			resources.ApplyResources(this.calcEditToTaxCurrencyRate, "calcEditToTaxCurrencyRate");
			this.calcEditToTaxCurrencyRate.Name = "calcEditToTaxCurrencyRate";
			this.calcEditToTaxCurrencyRate.Properties.Precision = 8;
			// 
			// labelToTaxCurrencyRate
			// 
			resources.ApplyResources(this.labelToTaxCurrencyRate, "labelToTaxCurrencyRate");
			this.labelToTaxCurrencyRate.Name = "labelToTaxCurrencyRate";
			// 
			// edtOutstanding
			// 
			resources.ApplyResources(this.edtOutstanding, "edtOutstanding");
			this.edtOutstanding.Name = "edtOutstanding";
			this.edtOutstanding.Properties.ReadOnly = true;
			this.edtOutstanding.TabStop = false;
			// 
			// lblOutstanding
			// 
			resources.ApplyResources(this.lblOutstanding, "lblOutstanding");
			this.lblOutstanding.BackColor = System.Drawing.Color.Transparent;
			this.lblOutstanding.ForeColor = System.Drawing.Color.Blue;
			this.lblOutstanding.Name = "lblOutstanding";
			// 
			// panelFooter_Right
			// 
			this.panelFooter_Right.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter_Right.Controls.Add(this.panelTotal);
			this.panelFooter_Right.Controls.Add(this.panelFooter1);
			this.panelFooter_Right.Controls.Add(this.panelFooter2);
			this.panelFooter_Right.Controls.Add(this.panelFooter3);
			this.panelFooter_Right.Controls.Add(this.panelFooter4_Tax);
			this.panelFooter_Right.Controls.Add(this.panelNetTotal);
			this.panelFooter_Right.Controls.Add(this.panelFinalTotal);
			resources.ApplyResources(this.panelFooter_Right, "panelFooter_Right");
			this.panelFooter_Right.Name = "panelFooter_Right";
			// 
			// panelTotal
			// 
			this.panelTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTotal.Controls.Add(this.labelTotalBonusPoint);
			this.panelTotal.Controls.Add(this.textEdit_TotalBonusPoint);
			this.panelTotal.Controls.Add(this.ckEdtIsRoundAdj);
			this.panelTotal.Controls.Add(this.labelTotal);
			this.panelTotal.Controls.Add(this.calcEditTotal);
			resources.ApplyResources(this.panelTotal, "panelTotal");
			this.panelTotal.Name = "panelTotal";
			// 
			// labelTotalBonusPoint
			// 
			resources.ApplyResources(this.labelTotalBonusPoint, "labelTotalBonusPoint");
			this.labelTotalBonusPoint.BackColor = System.Drawing.Color.Transparent;
			this.labelTotalBonusPoint.Name = "labelTotalBonusPoint";
			// 
			// textEdit_TotalBonusPoint
			// 
			resources.ApplyResources(this.textEdit_TotalBonusPoint, "textEdit_TotalBonusPoint");
			this.textEdit_TotalBonusPoint.Name = "textEdit_TotalBonusPoint";
			this.textEdit_TotalBonusPoint.Properties.ReadOnly = true;
			// 
			// ckEdtIsRoundAdj
			// 
			resources.ApplyResources(this.ckEdtIsRoundAdj, "ckEdtIsRoundAdj");
			this.ckEdtIsRoundAdj.Name = "ckEdtIsRoundAdj";
			this.ckEdtIsRoundAdj.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtIsRoundAdj.Properties.Appearance.BackColor")));
			this.ckEdtIsRoundAdj.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtIsRoundAdj.Properties.Caption = resources.GetString("ckEdtIsRoundAdj.Properties.Caption");
			this.ckEdtIsRoundAdj.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.ckEdtIsRoundAdj.Properties.ValueChecked = "T";
			this.ckEdtIsRoundAdj.Properties.ValueUnchecked = "F";
			this.ckEdtIsRoundAdj.CheckedChanged += new System.EventHandler(this.ckEdtIsRoundAdj_CheckedChanged);
			// 
			// labelTotal
			// 
			resources.ApplyResources(this.labelTotal, "labelTotal");
			this.labelTotal.BackColor = System.Drawing.Color.Transparent;
			this.labelTotal.Name = "labelTotal";
			// 
			// calcEditTotal
			// 
			resources.ApplyResources(this.calcEditTotal, "calcEditTotal");
			this.calcEditTotal.Name = "calcEditTotal";
			this.calcEditTotal.Properties.ReadOnly = true;
			this.calcEditTotal.TabStop = false;
			// 
			// panelFooter1
			// 
			this.panelFooter1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter1.Controls.Add(this.labelTaxRateFooter1);
			this.panelFooter1.Controls.Add(this.textEditFooter1TaxRate);
			this.panelFooter1.Controls.Add(this.labelTaxTypeFooter1);
			this.panelFooter1.Controls.Add(this.lookUpEdit_TaxTypeFooter1);
			this.panelFooter1.Controls.Add(this.labelCaptionFooter1);
			this.panelFooter1.Controls.Add(this.textEditFooter1Param);
			this.panelFooter1.Controls.Add(this.labelParamCaption1);
			this.panelFooter1.Controls.Add(this.calcEditFooter1Amt);
			resources.ApplyResources(this.panelFooter1, "panelFooter1");
			this.panelFooter1.Name = "panelFooter1";
			// 
			// labelTaxRateFooter1
			// 
			resources.ApplyResources(this.labelTaxRateFooter1, "labelTaxRateFooter1");
			this.labelTaxRateFooter1.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxRateFooter1.Name = "labelTaxRateFooter1";
			// 
			// textEditFooter1TaxRate
			// 
			resources.ApplyResources(this.textEditFooter1TaxRate, "textEditFooter1TaxRate");
			this.textEditFooter1TaxRate.Name = "textEditFooter1TaxRate";
			// 
			// labelTaxTypeFooter1
			// 
			resources.ApplyResources(this.labelTaxTypeFooter1, "labelTaxTypeFooter1");
			this.labelTaxTypeFooter1.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxTypeFooter1.Name = "labelTaxTypeFooter1";
			// 
			// lookUpEdit_TaxTypeFooter1
			// 
			resources.ApplyResources(this.lookUpEdit_TaxTypeFooter1, "lookUpEdit_TaxTypeFooter1");
			this.lookUpEdit_TaxTypeFooter1.Name = "lookUpEdit_TaxTypeFooter1";
			this.lookUpEdit_TaxTypeFooter1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter1.Properties.Buttons"))))});
			// 
			// labelCaptionFooter1
			// 
			resources.ApplyResources(this.labelCaptionFooter1, "labelCaptionFooter1");
			this.labelCaptionFooter1.BackColor = System.Drawing.Color.Transparent;
			this.labelCaptionFooter1.Name = "labelCaptionFooter1";
			// 
			// textEditFooter1Param
			// 
			resources.ApplyResources(this.textEditFooter1Param, "textEditFooter1Param");
			this.textEditFooter1Param.Name = "textEditFooter1Param";
			// 
			// labelParamCaption1
			// 
			resources.ApplyResources(this.labelParamCaption1, "labelParamCaption1");
			this.labelParamCaption1.BackColor = System.Drawing.Color.Transparent;
			this.labelParamCaption1.Name = "labelParamCaption1";
			// 
			// calcEditFooter1Amt
			// 
			resources.ApplyResources(this.calcEditFooter1Amt, "calcEditFooter1Amt");
			this.calcEditFooter1Amt.Name = "calcEditFooter1Amt";
			this.calcEditFooter1Amt.Properties.ReadOnly = true;
			// 
			// panelFooter2
			// 
			this.panelFooter2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter2.Controls.Add(this.labelTaxRateFooter2);
			this.panelFooter2.Controls.Add(this.textEditFooter2TaxRate);
			this.panelFooter2.Controls.Add(this.labelTaxTypeFooter2);
			this.panelFooter2.Controls.Add(this.lookUpEdit_TaxTypeFooter2);
			this.panelFooter2.Controls.Add(this.labelCaptionFooter2);
			this.panelFooter2.Controls.Add(this.textEditFooter2Param);
			this.panelFooter2.Controls.Add(this.labelParamCaption2);
			this.panelFooter2.Controls.Add(this.calcEditFooter2Amt);
			resources.ApplyResources(this.panelFooter2, "panelFooter2");
			this.panelFooter2.Name = "panelFooter2";
			// 
			// labelTaxRateFooter2
			// 
			resources.ApplyResources(this.labelTaxRateFooter2, "labelTaxRateFooter2");
			this.labelTaxRateFooter2.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxRateFooter2.Name = "labelTaxRateFooter2";
			// 
			// textEditFooter2TaxRate
			// 
			resources.ApplyResources(this.textEditFooter2TaxRate, "textEditFooter2TaxRate");
			this.textEditFooter2TaxRate.Name = "textEditFooter2TaxRate";
			// 
			// labelTaxTypeFooter2
			// 
			resources.ApplyResources(this.labelTaxTypeFooter2, "labelTaxTypeFooter2");
			this.labelTaxTypeFooter2.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxTypeFooter2.Name = "labelTaxTypeFooter2";
			// 
			// lookUpEdit_TaxTypeFooter2
			// 
			resources.ApplyResources(this.lookUpEdit_TaxTypeFooter2, "lookUpEdit_TaxTypeFooter2");
			this.lookUpEdit_TaxTypeFooter2.Name = "lookUpEdit_TaxTypeFooter2";
			this.lookUpEdit_TaxTypeFooter2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter2.Properties.Buttons"))))});
			// 
			// labelCaptionFooter2
			// 
			resources.ApplyResources(this.labelCaptionFooter2, "labelCaptionFooter2");
			this.labelCaptionFooter2.BackColor = System.Drawing.Color.Transparent;
			this.labelCaptionFooter2.Name = "labelCaptionFooter2";
			// 
			// textEditFooter2Param
			// 
			resources.ApplyResources(this.textEditFooter2Param, "textEditFooter2Param");
			this.textEditFooter2Param.Name = "textEditFooter2Param";
			// 
			// labelParamCaption2
			// 
			resources.ApplyResources(this.labelParamCaption2, "labelParamCaption2");
			this.labelParamCaption2.BackColor = System.Drawing.Color.Transparent;
			this.labelParamCaption2.Name = "labelParamCaption2";
			// 
			// calcEditFooter2Amt
			// 
			resources.ApplyResources(this.calcEditFooter2Amt, "calcEditFooter2Amt");
			this.calcEditFooter2Amt.Name = "calcEditFooter2Amt";
			this.calcEditFooter2Amt.Properties.ReadOnly = true;
			// 
			// panelFooter3
			// 
			this.panelFooter3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter3.Controls.Add(this.labelTaxRateFooter3);
			this.panelFooter3.Controls.Add(this.textEditFooter3TaxRate);
			this.panelFooter3.Controls.Add(this.labelTaxTypeFooter3);
			this.panelFooter3.Controls.Add(this.lookUpEdit_TaxTypeFooter3);
			this.panelFooter3.Controls.Add(this.labelCaptionFooter3);
			this.panelFooter3.Controls.Add(this.textEditFooter3Param);
			this.panelFooter3.Controls.Add(this.labelParamCaption3);
			this.panelFooter3.Controls.Add(this.calcEditFooter3Amt);
			resources.ApplyResources(this.panelFooter3, "panelFooter3");
			this.panelFooter3.Name = "panelFooter3";
			// 
			// labelTaxRateFooter3
			// 
			resources.ApplyResources(this.labelTaxRateFooter3, "labelTaxRateFooter3");
			this.labelTaxRateFooter3.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxRateFooter3.Name = "labelTaxRateFooter3";
			// 
			// textEditFooter3TaxRate
			// 
			resources.ApplyResources(this.textEditFooter3TaxRate, "textEditFooter3TaxRate");
			this.textEditFooter3TaxRate.Name = "textEditFooter3TaxRate";
			// 
			// labelTaxTypeFooter3
			// 
			resources.ApplyResources(this.labelTaxTypeFooter3, "labelTaxTypeFooter3");
			this.labelTaxTypeFooter3.BackColor = System.Drawing.Color.Transparent;
			this.labelTaxTypeFooter3.Name = "labelTaxTypeFooter3";
			// 
			// lookUpEdit_TaxTypeFooter3
			// 
			resources.ApplyResources(this.lookUpEdit_TaxTypeFooter3, "lookUpEdit_TaxTypeFooter3");
			this.lookUpEdit_TaxTypeFooter3.Name = "lookUpEdit_TaxTypeFooter3";
			this.lookUpEdit_TaxTypeFooter3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter3.Properties.Buttons"))))});
			// 
			// labelCaptionFooter3
			// 
			resources.ApplyResources(this.labelCaptionFooter3, "labelCaptionFooter3");
			this.labelCaptionFooter3.BackColor = System.Drawing.Color.Transparent;
			this.labelCaptionFooter3.Name = "labelCaptionFooter3";
			// 
			// textEditFooter3Param
			// 
			resources.ApplyResources(this.textEditFooter3Param, "textEditFooter3Param");
			this.textEditFooter3Param.Name = "textEditFooter3Param";
			// 
			// labelParamCaption3
			// 
			resources.ApplyResources(this.labelParamCaption3, "labelParamCaption3");
			this.labelParamCaption3.BackColor = System.Drawing.Color.Transparent;
			this.labelParamCaption3.Name = "labelParamCaption3";
			// 
			// calcEditFooter3Amt
			// 
			resources.ApplyResources(this.calcEditFooter3Amt, "calcEditFooter3Amt");
			this.calcEditFooter3Amt.Name = "calcEditFooter3Amt";
			this.calcEditFooter3Amt.Properties.ReadOnly = true;
			// 
			// panelFooter4_Tax
			// 
			this.panelFooter4_Tax.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter4_Tax.Controls.Add(this.ckEdtInclusiveTax);
			this.panelFooter4_Tax.Controls.Add(this.label_MasterTotalTax);
			this.panelFooter4_Tax.Controls.Add(this.calcEditTaxableAmt);
			this.panelFooter4_Tax.Controls.Add(this.label_MasterTax);
			this.panelFooter4_Tax.Controls.Add(this.calcEditTax);
			resources.ApplyResources(this.panelFooter4_Tax, "panelFooter4_Tax");
			this.panelFooter4_Tax.Name = "panelFooter4_Tax";
			// 
			// ckEdtInclusiveTax
			// 
			resources.ApplyResources(this.ckEdtInclusiveTax, "ckEdtInclusiveTax");
			this.ckEdtInclusiveTax.Name = "ckEdtInclusiveTax";
			this.ckEdtInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtInclusiveTax.Properties.Appearance.BackColor")));
			this.ckEdtInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtInclusiveTax.Properties.Caption = resources.GetString("ckEdtInclusiveTax.Properties.Caption");
			this.ckEdtInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.ckEdtInclusiveTax.Properties.ValueChecked = "T";
			this.ckEdtInclusiveTax.Properties.ValueUnchecked = "F";
			this.ckEdtInclusiveTax.CheckedChanged += new System.EventHandler(this.ckEdtInclusiveTax_CheckedChanged);
			// 
			// label_MasterTotalTax
			// 
			resources.ApplyResources(this.label_MasterTotalTax, "label_MasterTotalTax");
			this.label_MasterTotalTax.BackColor = System.Drawing.Color.Transparent;
			this.label_MasterTotalTax.Name = "label_MasterTotalTax";
			// 
			// calcEditTaxableAmt
			// 
			resources.ApplyResources(this.calcEditTaxableAmt, "calcEditTaxableAmt");
			this.calcEditTaxableAmt.Name = "calcEditTaxableAmt";
			this.calcEditTaxableAmt.Properties.ReadOnly = true;
			this.calcEditTaxableAmt.TabStop = false;
			// 
			// label_MasterTax
			// 
			resources.ApplyResources(this.label_MasterTax, "label_MasterTax");
			this.label_MasterTax.BackColor = System.Drawing.Color.Transparent;
			this.label_MasterTax.Name = "label_MasterTax";
			// 
			// calcEditTax
			// 
			resources.ApplyResources(this.calcEditTax, "calcEditTax");
			this.calcEditTax.Name = "calcEditTax";
			this.calcEditTax.Properties.ReadOnly = true;
			this.calcEditTax.TabStop = false;
			// 
			// panelNetTotal
			// 
			this.panelNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNetTotal.Controls.Add(this.labelNetTotal);
			this.panelNetTotal.Controls.Add(this.calcEditNetTotal);
			this.panelNetTotal.Controls.Add(this.panelLocalNetTotal);
			resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
			this.panelNetTotal.Name = "panelNetTotal";
			// 
			// labelNetTotal
			// 
			resources.ApplyResources(this.labelNetTotal, "labelNetTotal");
			this.labelNetTotal.BackColor = System.Drawing.Color.Transparent;
			this.labelNetTotal.Name = "labelNetTotal";
			// 
			// calcEditNetTotal
			// 
			resources.ApplyResources(this.calcEditNetTotal, "calcEditNetTotal");
			this.calcEditNetTotal.Name = "calcEditNetTotal";
			this.calcEditNetTotal.Properties.ReadOnly = true;
			this.calcEditNetTotal.TabStop = false;
			// 
			// panelLocalNetTotal
			// 
			this.panelLocalNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelLocalNetTotal.Controls.Add(this.labelCurrency);
			this.panelLocalNetTotal.Controls.Add(this.textEditCurrencyCode);
			this.panelLocalNetTotal.Controls.Add(this.labelRate);
			this.panelLocalNetTotal.Controls.Add(this.calcEditCurrencyRate);
			this.panelLocalNetTotal.Controls.Add(this.lookUpEditCurrency);
			this.panelLocalNetTotal.Controls.Add(this.labelLocalNetTotal);
			this.panelLocalNetTotal.Controls.Add(this.calcEditLocalNetTotal);
			resources.ApplyResources(this.panelLocalNetTotal, "panelLocalNetTotal");
			this.panelLocalNetTotal.Name = "panelLocalNetTotal";
			// 
			// labelCurrency
			// 
			resources.ApplyResources(this.labelCurrency, "labelCurrency");
			this.labelCurrency.BackColor = System.Drawing.Color.Transparent;
			this.labelCurrency.Name = "labelCurrency";
			// 
			// textEditCurrencyCode
			// 
			resources.ApplyResources(this.textEditCurrencyCode, "textEditCurrencyCode");
			this.textEditCurrencyCode.Name = "textEditCurrencyCode";
			this.textEditCurrencyCode.EditValueChanged += new System.EventHandler(this.textEditCurrencyCode_EditValueChanged);
			// 
			// labelRate
			// 
			resources.ApplyResources(this.labelRate, "labelRate");
			this.labelRate.BackColor = System.Drawing.Color.Transparent;
			this.labelRate.Name = "labelRate";
			// 
			// calcEditCurrencyRate
			// 
			resources.ApplyResources(this.calcEditCurrencyRate, "calcEditCurrencyRate");
			this.calcEditCurrencyRate.Name = "calcEditCurrencyRate";
			this.calcEditCurrencyRate.Properties.Precision = 8;
			// 
			// lookUpEditCurrency
			// 
			resources.ApplyResources(this.lookUpEditCurrency, "lookUpEditCurrency");
			this.lookUpEditCurrency.Name = "lookUpEditCurrency";
			this.lookUpEditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrency.Properties.Buttons"))))});
			this.lookUpEditCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.lookUpEditCurrency.EditValueChanged += new System.EventHandler(this.lookUpEditCurrency_EditValueChanged);
			// 
			// labelLocalNetTotal
			// 
			resources.ApplyResources(this.labelLocalNetTotal, "labelLocalNetTotal");
			this.labelLocalNetTotal.BackColor = System.Drawing.Color.Transparent;
			this.labelLocalNetTotal.Name = "labelLocalNetTotal";
			// 
			// calcEditLocalNetTotal
			// 
			resources.ApplyResources(this.calcEditLocalNetTotal, "calcEditLocalNetTotal");
			this.calcEditLocalNetTotal.Name = "calcEditLocalNetTotal";
			this.calcEditLocalNetTotal.Properties.ReadOnly = true;
			this.calcEditLocalNetTotal.TabStop = false;
			// 
			// panelFinalTotal
			// 
			this.panelFinalTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFinalTotal.Controls.Add(this.label14);
			this.panelFinalTotal.Controls.Add(this.calcEditRoundAdj);
			this.panelFinalTotal.Controls.Add(this.label4);
			this.panelFinalTotal.Controls.Add(this.calcEditFinalTotal);
			resources.ApplyResources(this.panelFinalTotal, "panelFinalTotal");
			this.panelFinalTotal.Name = "panelFinalTotal";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Name = "label14";
			// 
			// calcEditRoundAdj
			// 
			resources.ApplyResources(this.calcEditRoundAdj, "calcEditRoundAdj");
			this.calcEditRoundAdj.Name = "calcEditRoundAdj";
			this.calcEditRoundAdj.Properties.ReadOnly = true;
			this.calcEditRoundAdj.TabStop = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// calcEditFinalTotal
			// 
			resources.ApplyResources(this.calcEditFinalTotal, "calcEditFinalTotal");
			this.calcEditFinalTotal.Name = "calcEditFinalTotal";
			this.calcEditFinalTotal.Properties.ReadOnly = true;
			this.calcEditFinalTotal.TabStop = false;
			// 
			// scanBarcodeControl1
			// 
            resources.ApplyResources(this.scanBarcodeControl1, "scanBarcodeControl1");
			this.scanBarcodeControl1.EnableItemPackage = false;
            this.scanBarcodeControl1.Name = "scanBarcodeControl1";
		}
	}
}
