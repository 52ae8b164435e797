#region Using Directives
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
#endregion

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// Maintain stock item master setup in ERP
    /// </summary>
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
    {
        #region Methods

        #region Base Methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemMaintenance));
            // 
            // pnCustFOC
            // 
            this.pnCustFOC.Controls.Add(this.label58);
            this.pnCustFOC.Controls.Add(this.label59);
            resources.ApplyResources(this.pnCustFOC, "pnCustFOC");
            this.pnCustFOC.Name = "pnCustFOC";
            // 
            // txtCustFOCQty
            // 
            resources.ApplyResources(this.txtCustFOCQty, "txtCustFOCQty");
            this.txtCustFOCQty.Name = "txtCustFOCQty";
            this.txtCustFOCQty.Validated += new System.EventHandler(this.txtCustFOCQty_Validated);
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // txtCustFOCLevel
            // 
            resources.ApplyResources(this.txtCustFOCLevel, "txtCustFOCLevel");
            this.txtCustFOCLevel.Name = "txtCustFOCLevel";
            this.txtCustFOCLevel.Validated += new System.EventHandler(this.txtCustFOCLevel_Validated);
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // lblCustFixedDiscount
            // 
            resources.ApplyResources(this.lblCustFixedDiscount, "lblCustFixedDiscount");
            this.lblCustFixedDiscount.Name = "lblCustFixedDiscount";
            // 
            // lblCustFixedPrice
            // 
            resources.ApplyResources(this.lblCustFixedPrice, "lblCustFixedPrice");
            this.lblCustFixedPrice.Name = "lblCustFixedPrice";
            // 
            // txtCustFixedDiscount
            // 
            resources.ApplyResources(this.txtCustFixedDiscount, "txtCustFixedDiscount");
            this.txtCustFixedDiscount.Name = "txtCustFixedDiscount";
            this.txtCustFixedDiscount.Validated += new System.EventHandler(this.txtCustFixedDiscount_Validated);
            // 
            // txtCustFixedPrice
            // 
            resources.ApplyResources(this.txtCustFixedPrice, "txtCustFixedPrice");
            this.txtCustFixedPrice.Name = "txtCustFixedPrice";
            this.txtCustFixedPrice.Validated += new System.EventHandler(this.txtCustFixedPrice_Validated);
            // 
            // lblCustDiscount
            // 
            resources.ApplyResources(this.lblCustDiscount, "lblCustDiscount");
            this.lblCustDiscount.Name = "lblCustDiscount";
            // 
            // txtCustDiscount4
            // 
            resources.ApplyResources(this.txtCustDiscount4, "txtCustDiscount4");
            this.txtCustDiscount4.Name = "txtCustDiscount4";
            this.txtCustDiscount4.Validated += new System.EventHandler(this.txtCustDiscount4_Validated);
            // 
            // txtCustDiscount3
            // 
            resources.ApplyResources(this.txtCustDiscount3, "txtCustDiscount3");
            this.txtCustDiscount3.Name = "txtCustDiscount3";
            this.txtCustDiscount3.Validated += new System.EventHandler(this.txtCustDiscount3_Validated);
            // 
            // txtCustDiscount2
            // 
            resources.ApplyResources(this.txtCustDiscount2, "txtCustDiscount2");
            this.txtCustDiscount2.Name = "txtCustDiscount2";
            this.txtCustDiscount2.Validated += new System.EventHandler(this.txtCustDiscount2_Validated);
            // 
            // txtCustDiscount1
            // 
            resources.ApplyResources(this.txtCustDiscount1, "txtCustDiscount1");
            this.txtCustDiscount1.Name = "txtCustDiscount1";
            this.txtCustDiscount1.Validated += new System.EventHandler(this.txtCustDiscount1_Validated);
            // 
            // lblCustPriceByQty
            // 
            resources.ApplyResources(this.lblCustPriceByQty, "lblCustPriceByQty");
            this.lblCustPriceByQty.Name = "lblCustPriceByQty";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // luedtCustAccNo
            // 
            resources.ApplyResources(this.luedtCustAccNo, "luedtCustAccNo");
            this.luedtCustAccNo.Name = "luedtCustAccNo";
            this.luedtCustAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtCustAccNo.Properties.Buttons"))))});
            this.luedtCustAccNo.Properties.NullText = resources.GetString("luedtCustAccNo.Properties.NullText");
            this.luedtCustAccNo.Properties.PopupWidth = 350;
            this.luedtCustAccNo.Validated += new System.EventHandler(this.luedtCustAccNo_Validated);
            // 
            // txtCustQty2
            // 
            resources.ApplyResources(this.txtCustQty2, "txtCustQty2");
            this.txtCustQty2.Name = "txtCustQty2";
            this.txtCustQty2.Validated += new System.EventHandler(this.txtCustQty2_Validated);
            // 
            // txtCustRef
            // 
            resources.ApplyResources(this.txtCustRef, "txtCustRef");
            this.txtCustRef.Name = "txtCustRef";
            this.txtCustRef.Validated += new System.EventHandler(this.txtCustRef_Validated);
            // 
            // txtCustItemCode
            // 
            resources.ApplyResources(this.txtCustItemCode, "txtCustItemCode");
            this.txtCustItemCode.Name = "txtCustItemCode";
            this.txtCustItemCode.Validated += new System.EventHandler(this.txtCustItemCode_Validated);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // lblCustLarger4
            // 
            resources.ApplyResources(this.lblCustLarger4, "lblCustLarger4");
            this.lblCustLarger4.Name = "lblCustLarger4";
            // 
            // lblCustLarger3
            // 
            resources.ApplyResources(this.lblCustLarger3, "lblCustLarger3");
            this.lblCustLarger3.Name = "lblCustLarger3";
            // 
            // lblCustLarger2
            // 
            resources.ApplyResources(this.lblCustLarger2, "lblCustLarger2");
            this.lblCustLarger2.Name = "lblCustLarger2";
            // 
            // lblCustLarger1
            // 
            resources.ApplyResources(this.lblCustLarger1, "lblCustLarger1");
            this.lblCustLarger1.Name = "lblCustLarger1";
            // 
            // lblCustPrice
            // 
            resources.ApplyResources(this.lblCustPrice, "lblCustPrice");
            this.lblCustPrice.Name = "lblCustPrice";
            // 
            // lblCustQty
            // 
            resources.ApplyResources(this.lblCustQty, "lblCustQty");
            this.lblCustQty.Name = "lblCustQty";
            // 
            // txtCustPrice4
            // 
            resources.ApplyResources(this.txtCustPrice4, "txtCustPrice4");
            this.txtCustPrice4.Name = "txtCustPrice4";
            this.txtCustPrice4.Validated += new System.EventHandler(this.txtCustPrice4_Validated);
            // 
            // txtCustQty4
            // 
            resources.ApplyResources(this.txtCustQty4, "txtCustQty4");
            this.txtCustQty4.Name = "txtCustQty4";
            this.txtCustQty4.Validated += new System.EventHandler(this.txtCustQty4_Validated);
            // 
            // txtCustPrice3
            // 
            resources.ApplyResources(this.txtCustPrice3, "txtCustPrice3");
            this.txtCustPrice3.Name = "txtCustPrice3";
            this.txtCustPrice3.Validated += new System.EventHandler(this.txtCustPrice3_Validated);
            // 
            // txtCustQty3
            // 
            resources.ApplyResources(this.txtCustQty3, "txtCustQty3");
            this.txtCustQty3.Name = "txtCustQty3";
            this.txtCustQty3.Validated += new System.EventHandler(this.txtCustQty3_Validated);
            // 
            // txtCustPrice2
            // 
            resources.ApplyResources(this.txtCustPrice2, "txtCustPrice2");
            this.txtCustPrice2.Name = "txtCustPrice2";
            this.txtCustPrice2.Validated += new System.EventHandler(this.txtCustPrice2_Validated);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtCustPrice1
            // 
            resources.ApplyResources(this.txtCustPrice1, "txtCustPrice1");
            this.txtCustPrice1.Name = "txtCustPrice1";
            this.txtCustPrice1.Validated += new System.EventHandler(this.txtCustPrice1_Validated);
            // 
            // txtCustQty1
            // 
            resources.ApplyResources(this.txtCustQty1, "txtCustQty1");
            this.txtCustQty1.Name = "txtCustQty1";
            this.txtCustQty1.Validated += new System.EventHandler(this.txtCustQty1_Validated);
            // 
            // chkedtCustUseFixedPrice
            // 
            resources.ApplyResources(this.chkedtCustUseFixedPrice, "chkedtCustUseFixedPrice");
            this.chkedtCustUseFixedPrice.Name = "chkedtCustUseFixedPrice";
            this.chkedtCustUseFixedPrice.Properties.Caption = resources.GetString("chkedtCustUseFixedPrice.Properties.Caption");
            this.chkedtCustUseFixedPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtCustUseFixedPrice.Properties.ValueChecked = "T";
            this.chkedtCustUseFixedPrice.Properties.ValueUnchecked = "F";
            this.chkedtCustUseFixedPrice.CheckedChanged += new System.EventHandler(this.chkedtCustUseFixedPrice_CheckedChanged);
            // 
            // tabSupplier
            // 
            this.tabSupplier.Controls.Add(this.pnGtrCtrSupp);
            this.tabSupplier.Controls.Add(this.pnSuppAdd);
            resources.ApplyResources(this.tabSupplier, "tabSupplier");
            this.tabSupplier.Name = "tabSupplier";
            // 
            // pnGtrCtrSupp
            // 
            this.pnGtrCtrSupp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGtrCtrSupp.Controls.Add(this.gridctrSupplier);
            this.pnGtrCtrSupp.Controls.Add(this.pnSupplierUp);
            resources.ApplyResources(this.pnGtrCtrSupp, "pnGtrCtrSupp");
            this.pnGtrCtrSupp.Name = "pnGtrCtrSupp";
            // 
            // gridctrSupplier
            // 
            resources.ApplyResources(this.gridctrSupplier, "gridctrSupplier");
            // 
            // gridctrSupplier.EmbeddedNavigator
            // 
            this.gridctrSupplier.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrSupplier.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrSupplier.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrSupplier.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrSupplier.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrSupplier.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrSupplier.EmbeddedNavigator.Margin")));
            this.gridctrSupplier.MainView = this.gvSupplier;
            this.gridctrSupplier.Name = "gridctrSupplier";
            this.gridctrSupplier.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemLookUpEditCreditorCode});
            this.gridctrSupplier.UseEmbeddedNavigator = true;
            this.gridctrSupplier.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSupplier});
            // 
            // gvSupplier
            // 
            this.gvSupplier.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colSuppCompanyName,
            this.colSuppCurrencyCode,
            this.colSuppCustItemCode1,
            this.colRef1,
            this.colSuppUseFixedPrice,
            this.colSuppFixedPrice,
            this.colSuppFixedDetailDiscount,
            this.colPrice1Supp,
            this.colQty1Supp,
            this.colSuppDetailDiscount1,
            this.colPrice2Supp,
            this.colQty2Supp,
            this.colSuppDetailDiscount2,
            this.colPrice3Supp,
            this.colQty3Supp,
            this.colSuppDetailDiscount3,
            this.colPrice4Supp,
            this.colQty4Supp,
            this.colSuppDetailDiscount4,
            this.colSuppFOCLevel,
            this.colSuppFOCQty,
            this.colSuppBonusPointQty,
            this.colSuppBonusPoint});
            this.gvSupplier.GridControl = this.gridctrSupplier;
            this.gvSupplier.Name = "gvSupplier";
            this.gvSupplier.OptionsCustomization.AllowFilter = false;
            this.gvSupplier.OptionsCustomization.AllowGroup = false;
            this.gvSupplier.OptionsCustomization.AllowSort = false;
            this.gvSupplier.OptionsView.ShowGroupPanel = false;
            this.gvSupplier.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAccNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvSupplier.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvSupplier_CustomDrawCell);
            this.gvSupplier.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvSupplier_FocusedRowChanged);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repositoryItemLookUpEditCreditorCode;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemLookUpEditCreditorCode
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCreditorCode, "repositoryItemLookUpEditCreditorCode");
            this.repositoryItemLookUpEditCreditorCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCreditorCode.Buttons"))))});
            this.repositoryItemLookUpEditCreditorCode.Name = "repositoryItemLookUpEditCreditorCode";
            this.repositoryItemLookUpEditCreditorCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditCreditorCode_EditValueChanged);
            // 
            // colSuppCompanyName
            // 
            resources.ApplyResources(this.colSuppCompanyName, "colSuppCompanyName");
            this.colSuppCompanyName.FieldName = "CompanyName";
            this.colSuppCompanyName.Name = "colSuppCompanyName";
            // 
            // colSuppCurrencyCode
            // 
            resources.ApplyResources(this.colSuppCurrencyCode, "colSuppCurrencyCode");
            this.colSuppCurrencyCode.FieldName = "CurrencyCode";
            this.colSuppCurrencyCode.Name = "colSuppCurrencyCode";
            // 
            // colSuppCustItemCode1
            // 
            resources.ApplyResources(this.colSuppCustItemCode1, "colSuppCustItemCode1");
            this.colSuppCustItemCode1.FieldName = "SuppCustItemCode";
            this.colSuppCustItemCode1.Name = "colSuppCustItemCode1";
            this.colSuppCustItemCode1.OptionsFilter.AllowFilter = false;
            // 
            // colRef1
            // 
            resources.ApplyResources(this.colRef1, "colRef1");
            this.colRef1.FieldName = "Ref";
            this.colRef1.Name = "colRef1";
            this.colRef1.OptionsFilter.AllowFilter = false;
            // 
            // colSuppUseFixedPrice
            // 
            resources.ApplyResources(this.colSuppUseFixedPrice, "colSuppUseFixedPrice");
            this.colSuppUseFixedPrice.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colSuppUseFixedPrice.FieldName = "UseFixedPrice";
            this.colSuppUseFixedPrice.Name = "colSuppUseFixedPrice";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colSuppFixedPrice
            // 
            resources.ApplyResources(this.colSuppFixedPrice, "colSuppFixedPrice");
            this.colSuppFixedPrice.FieldName = "FixedPrice";
            this.colSuppFixedPrice.Name = "colSuppFixedPrice";
            // 
            // colSuppFixedDetailDiscount
            // 
            resources.ApplyResources(this.colSuppFixedDetailDiscount, "colSuppFixedDetailDiscount");
            this.colSuppFixedDetailDiscount.FieldName = "Fixed Detail Discount";
            this.colSuppFixedDetailDiscount.Name = "colSuppFixedDetailDiscount";
            // 
            // colPrice1Supp
            // 
            resources.ApplyResources(this.colPrice1Supp, "colPrice1Supp");
            this.colPrice1Supp.FieldName = "Price1";
            this.colPrice1Supp.Name = "colPrice1Supp";
            this.colPrice1Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPrice1Supp.OptionsFilter.AllowFilter = false;
            // 
            // colQty1Supp
            // 
            resources.ApplyResources(this.colQty1Supp, "colQty1Supp");
            this.colQty1Supp.FieldName = "Qty1";
            this.colQty1Supp.Name = "colQty1Supp";
            this.colQty1Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQty1Supp.OptionsFilter.AllowFilter = false;
            // 
            // colSuppDetailDiscount1
            // 
            resources.ApplyResources(this.colSuppDetailDiscount1, "colSuppDetailDiscount1");
            this.colSuppDetailDiscount1.FieldName = "DetailDiscount1";
            this.colSuppDetailDiscount1.Name = "colSuppDetailDiscount1";
            // 
            // colPrice2Supp
            // 
            resources.ApplyResources(this.colPrice2Supp, "colPrice2Supp");
            this.colPrice2Supp.FieldName = "Price2";
            this.colPrice2Supp.Name = "colPrice2Supp";
            this.colPrice2Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPrice2Supp.OptionsFilter.AllowFilter = false;
            // 
            // colQty2Supp
            // 
            resources.ApplyResources(this.colQty2Supp, "colQty2Supp");
            this.colQty2Supp.FieldName = "Qty2";
            this.colQty2Supp.Name = "colQty2Supp";
            this.colQty2Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQty2Supp.OptionsFilter.AllowFilter = false;
            // 
            // colSuppDetailDiscount2
            // 
            resources.ApplyResources(this.colSuppDetailDiscount2, "colSuppDetailDiscount2");
            this.colSuppDetailDiscount2.FieldName = "DetailDiscount2";
            this.colSuppDetailDiscount2.Name = "colSuppDetailDiscount2";
            // 
            // colPrice3Supp
            // 
            resources.ApplyResources(this.colPrice3Supp, "colPrice3Supp");
            this.colPrice3Supp.FieldName = "Price3";
            this.colPrice3Supp.Name = "colPrice3Supp";
            this.colPrice3Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPrice3Supp.OptionsFilter.AllowFilter = false;
            // 
            // colQty3Supp
            // 
            resources.ApplyResources(this.colQty3Supp, "colQty3Supp");
            this.colQty3Supp.FieldName = "Qty3";
            this.colQty3Supp.Name = "colQty3Supp";
            this.colQty3Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQty3Supp.OptionsFilter.AllowFilter = false;
            // 
            // colSuppDetailDiscount3
            // 
            resources.ApplyResources(this.colSuppDetailDiscount3, "colSuppDetailDiscount3");
            this.colSuppDetailDiscount3.FieldName = "DetailDiscount3";
            this.colSuppDetailDiscount3.Name = "colSuppDetailDiscount3";
            // 
            // colPrice4Supp
            // 
            resources.ApplyResources(this.colPrice4Supp, "colPrice4Supp");
            this.colPrice4Supp.FieldName = "Price4";
            this.colPrice4Supp.Name = "colPrice4Supp";
            this.colPrice4Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPrice4Supp.OptionsFilter.AllowFilter = false;
            // 
            // colQty4Supp
            // 
            resources.ApplyResources(this.colQty4Supp, "colQty4Supp");
            this.colQty4Supp.FieldName = "Qty4";
            this.colQty4Supp.Name = "colQty4Supp";
            this.colQty4Supp.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQty4Supp.OptionsFilter.AllowFilter = false;
            // 
            // colSuppDetailDiscount4
            // 
            resources.ApplyResources(this.colSuppDetailDiscount4, "colSuppDetailDiscount4");
            this.colSuppDetailDiscount4.FieldName = "DetailDiscount4";
            this.colSuppDetailDiscount4.Name = "colSuppDetailDiscount4";
            // 
            // colSuppFOCLevel
            // 
            resources.ApplyResources(this.colSuppFOCLevel, "colSuppFOCLevel");
            this.colSuppFOCLevel.FieldName = "FOCLevel";
            this.colSuppFOCLevel.Name = "colSuppFOCLevel";
            // 
            // colSuppFOCQty
            // 
            resources.ApplyResources(this.colSuppFOCQty, "colSuppFOCQty");
            this.colSuppFOCQty.FieldName = "FOCQty";
            this.colSuppFOCQty.Name = "colSuppFOCQty";
            // 
            // colSuppBonusPointQty
            // 
            resources.ApplyResources(this.colSuppBonusPointQty, "colSuppBonusPointQty");
            this.colSuppBonusPointQty.FieldName = "BonusPointQty";
            this.colSuppBonusPointQty.Name = "colSuppBonusPointQty";
            // 
            // colSuppBonusPoint
            // 
            resources.ApplyResources(this.colSuppBonusPoint, "colSuppBonusPoint");
            this.colSuppBonusPoint.FieldName = "BonusPoint";
            this.colSuppBonusPoint.Name = "colSuppBonusPoint";
            // 
            // pnSupplierUp
            // 
            this.pnSupplierUp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSupplierUp.Controls.Add(this.sbtnSuppUndo);
            this.pnSupplierUp.Controls.Add(this.sbtnSuppDel);
            this.pnSupplierUp.Controls.Add(this.sbtnSuppAdd);
            resources.ApplyResources(this.pnSupplierUp, "pnSupplierUp");
            this.pnSupplierUp.Name = "pnSupplierUp";
            // 
            // sbtnSuppUndo
            // 
            this.sbtnSuppUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnSuppUndo.Image")));
            resources.ApplyResources(this.sbtnSuppUndo, "sbtnSuppUndo");
            this.sbtnSuppUndo.Name = "sbtnSuppUndo";
            this.sbtnSuppUndo.Click += new System.EventHandler(this.sbtnSuppUndo_Click);
            // 
            // sbtnSuppDel
            // 
            this.sbtnSuppDel.ImageIndex = 1;
            this.sbtnSuppDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSuppDel, "sbtnSuppDel");
            this.sbtnSuppDel.Name = "sbtnSuppDel";
            this.sbtnSuppDel.TabStop = false;
            this.sbtnSuppDel.Click += new System.EventHandler(this.sbtnSuppDel_Click);
            // 
            // sbtnSuppAdd
            // 
            this.sbtnSuppAdd.ImageIndex = 0;
            this.sbtnSuppAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnSuppAdd, "sbtnSuppAdd");
            this.sbtnSuppAdd.Name = "sbtnSuppAdd";
            this.sbtnSuppAdd.TabStop = false;
            this.sbtnSuppAdd.Click += new System.EventHandler(this.sbtnSuppAdd_Click);
            // 
            // pnSuppAdd
            // 
            this.pnSuppAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSuppAdd.Controls.Add(this.pnSuppBonusPoint);
            this.pnSuppAdd.Controls.Add(this.pnSuppFOC);
            this.pnSuppAdd.Controls.Add(this.lblSuppFixedDiscount);
            this.pnSuppAdd.Controls.Add(this.lblSuppFixedPrice);
            this.pnSuppAdd.Controls.Add(this.txtSuppFixedDiscount);
            this.pnSuppAdd.Controls.Add(this.chkedtSuppUseFixedPrice);
            this.pnSuppAdd.Controls.Add(this.txtSuppFixedPrice);
            this.pnSuppAdd.Controls.Add(this.lblSuppDiscount);
            this.pnSuppAdd.Controls.Add(this.txtSuppDiscount4);
            this.pnSuppAdd.Controls.Add(this.txtSuppDiscount3);
            this.pnSuppAdd.Controls.Add(this.txtSuppDiscount2);
            this.pnSuppAdd.Controls.Add(this.txtSuppDiscount1);
            this.pnSuppAdd.Controls.Add(this.lblSuppPriceByQty);
            this.pnSuppAdd.Controls.Add(this.label28);
            this.pnSuppAdd.Controls.Add(this.luedtSuppAccNo);
            this.pnSuppAdd.Controls.Add(this.txtSuppRef);
            this.pnSuppAdd.Controls.Add(this.txtSuppItemCode);
            this.pnSuppAdd.Controls.Add(this.label22);
            this.pnSuppAdd.Controls.Add(this.label15);
            this.pnSuppAdd.Controls.Add(this.lblSuppLarger4);
            this.pnSuppAdd.Controls.Add(this.lblSuppLarger3);
            this.pnSuppAdd.Controls.Add(this.lblSuppLarger2);
            this.pnSuppAdd.Controls.Add(this.lblSuppLarger1);
            this.pnSuppAdd.Controls.Add(this.lblSuppPrice);
            this.pnSuppAdd.Controls.Add(this.lblSuppQty);
            this.pnSuppAdd.Controls.Add(this.txtSuppPrice4);
            this.pnSuppAdd.Controls.Add(this.txtSuppQty4);
            this.pnSuppAdd.Controls.Add(this.txtSuppPrice3);
            this.pnSuppAdd.Controls.Add(this.txtSuppQty3);
            this.pnSuppAdd.Controls.Add(this.txtSuppPrice2);
            this.pnSuppAdd.Controls.Add(this.txtSuppQty2);
            this.pnSuppAdd.Controls.Add(this.txtSuppPrice1);
            this.pnSuppAdd.Controls.Add(this.txtSuppQty1);
            resources.ApplyResources(this.pnSuppAdd, "pnSuppAdd");
            this.pnSuppAdd.Name = "pnSuppAdd";
            // 
            // pnSuppBonusPoint
            // 
            this.pnSuppBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSuppBonusPoint.Controls.Add(this.label66);
            this.pnSuppBonusPoint.Controls.Add(this.label67);
            this.pnSuppBonusPoint.Controls.Add(this.txtSuppBonusPoint);
            this.pnSuppBonusPoint.Controls.Add(this.txtSuppBonusPointQty);
            this.pnSuppBonusPoint.Controls.Add(this.label70);
            resources.ApplyResources(this.pnSuppBonusPoint, "pnSuppBonusPoint");
            this.pnSuppBonusPoint.Name = "pnSuppBonusPoint";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // txtSuppBonusPoint
            // 
            resources.ApplyResources(this.txtSuppBonusPoint, "txtSuppBonusPoint");
            this.txtSuppBonusPoint.Name = "txtSuppBonusPoint";
            this.txtSuppBonusPoint.Validated += new System.EventHandler(this.txtSuppBonusPoint_Validated);
            // 
            // txtSuppBonusPointQty
            // 
            resources.ApplyResources(this.txtSuppBonusPointQty, "txtSuppBonusPointQty");
            this.txtSuppBonusPointQty.Name = "txtSuppBonusPointQty";
            this.txtSuppBonusPointQty.Validated += new System.EventHandler(this.txtSuppBonusPointQty_Validated);
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // pnSuppFOC
            // 
            this.pnSuppFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnSuppFOC.Controls.Add(this.txtSuppFOCLevel);
            this.pnSuppFOC.Controls.Add(this.label68);
            this.pnSuppFOC.Controls.Add(this.label69);
            this.pnSuppFOC.Controls.Add(this.txtSuppFOCQty);
            this.pnSuppFOC.Controls.Add(this.label71);
            resources.ApplyResources(this.pnSuppFOC, "pnSuppFOC");
            this.pnSuppFOC.Name = "pnSuppFOC";
            // 
            // txtSuppFOCLevel
            // 
            resources.ApplyResources(this.txtSuppFOCLevel, "txtSuppFOCLevel");
            this.txtSuppFOCLevel.Name = "txtSuppFOCLevel";
            this.txtSuppFOCLevel.Validated += new System.EventHandler(this.txtSuppFOCLevel_Validated);
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // txtSuppFOCQty
            // 
            resources.ApplyResources(this.txtSuppFOCQty, "txtSuppFOCQty");
            this.txtSuppFOCQty.Name = "txtSuppFOCQty";
            this.txtSuppFOCQty.Validated += new System.EventHandler(this.txtSuppFOCQty_Validated);
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // lblSuppFixedDiscount
            // 
            resources.ApplyResources(this.lblSuppFixedDiscount, "lblSuppFixedDiscount");
            this.lblSuppFixedDiscount.Name = "lblSuppFixedDiscount";
            // 
            // lblSuppFixedPrice
            // 
            resources.ApplyResources(this.lblSuppFixedPrice, "lblSuppFixedPrice");
            this.lblSuppFixedPrice.Name = "lblSuppFixedPrice";
            // 
            // txtSuppFixedDiscount
            // 
            resources.ApplyResources(this.txtSuppFixedDiscount, "txtSuppFixedDiscount");
            this.txtSuppFixedDiscount.Name = "txtSuppFixedDiscount";
            this.txtSuppFixedDiscount.Validated += new System.EventHandler(this.txtSuppFixedDiscount_Validated);
            // 
            // chkedtSuppUseFixedPrice
            // 
            resources.ApplyResources(this.chkedtSuppUseFixedPrice, "chkedtSuppUseFixedPrice");
            this.chkedtSuppUseFixedPrice.Name = "chkedtSuppUseFixedPrice";
            this.chkedtSuppUseFixedPrice.Properties.Caption = resources.GetString("chkedtSuppUseFixedPrice.Properties.Caption");
            this.chkedtSuppUseFixedPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkedtSuppUseFixedPrice.Properties.ValueChecked = "T";
            this.chkedtSuppUseFixedPrice.Properties.ValueUnchecked = "F";
            this.chkedtSuppUseFixedPrice.CheckedChanged += new System.EventHandler(this.chkedtSuppUseFixedPrice_CheckedChanged);
            // 
            // txtSuppFixedPrice
            // 
            resources.ApplyResources(this.txtSuppFixedPrice, "txtSuppFixedPrice");
            this.txtSuppFixedPrice.Name = "txtSuppFixedPrice";
            this.txtSuppFixedPrice.Validated += new System.EventHandler(this.txtSuppFixedPrice_Validated);
            // 
            // lblSuppDiscount
            // 
            resources.ApplyResources(this.lblSuppDiscount, "lblSuppDiscount");
            this.lblSuppDiscount.Name = "lblSuppDiscount";
            // 
            // txtSuppDiscount4
            // 
            resources.ApplyResources(this.txtSuppDiscount4, "txtSuppDiscount4");
            this.txtSuppDiscount4.Name = "txtSuppDiscount4";
            this.txtSuppDiscount4.Validated += new System.EventHandler(this.txtSuppDiscount4_Validated);
            // 
            // txtSuppDiscount3
            // 
            resources.ApplyResources(this.txtSuppDiscount3, "txtSuppDiscount3");
            this.txtSuppDiscount3.Name = "txtSuppDiscount3";
            this.txtSuppDiscount3.Validated += new System.EventHandler(this.txtSuppDiscount3_Validated);
            // 
            // txtSuppDiscount2
            // 
            resources.ApplyResources(this.txtSuppDiscount2, "txtSuppDiscount2");
            this.txtSuppDiscount2.Name = "txtSuppDiscount2";
            this.txtSuppDiscount2.Validated += new System.EventHandler(this.txtSuppDiscount2_Validated);
            // 
            // txtSuppDiscount1
            // 
            resources.ApplyResources(this.txtSuppDiscount1, "txtSuppDiscount1");
            this.txtSuppDiscount1.Name = "txtSuppDiscount1";
            this.txtSuppDiscount1.Validated += new System.EventHandler(this.txtSuppDiscount1_Validated);
            // 
            // lblSuppPriceByQty
            // 
            resources.ApplyResources(this.lblSuppPriceByQty, "lblSuppPriceByQty");
            this.lblSuppPriceByQty.Name = "lblSuppPriceByQty";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // luedtSuppAccNo
            // 
            resources.ApplyResources(this.luedtSuppAccNo, "luedtSuppAccNo");
            this.luedtSuppAccNo.Name = "luedtSuppAccNo";
            this.luedtSuppAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtSuppAccNo.Properties.Buttons"))))});
            this.luedtSuppAccNo.Properties.NullText = resources.GetString("luedtSuppAccNo.Properties.NullText");
            this.luedtSuppAccNo.Properties.PopupWidth = 350;
            this.luedtSuppAccNo.Validated += new System.EventHandler(this.luedtSuppAccNo_Validated);
            // 
            // txtSuppRef
            // 
            resources.ApplyResources(this.txtSuppRef, "txtSuppRef");
            this.txtSuppRef.Name = "txtSuppRef";
            this.txtSuppRef.EditValueChanged += new System.EventHandler(this.txtSuppRef_EditValueChanged);
            // 
            // txtSuppItemCode
            // 
            resources.ApplyResources(this.txtSuppItemCode, "txtSuppItemCode");
            this.txtSuppItemCode.Name = "txtSuppItemCode";
            this.txtSuppItemCode.EditValueChanged += new System.EventHandler(this.txtSuppItemCode_EditValueChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lblSuppLarger4
            // 
            resources.ApplyResources(this.lblSuppLarger4, "lblSuppLarger4");
            this.lblSuppLarger4.Name = "lblSuppLarger4";
            // 
            // lblSuppLarger3
            // 
            resources.ApplyResources(this.lblSuppLarger3, "lblSuppLarger3");
            this.lblSuppLarger3.Name = "lblSuppLarger3";
            // 
            // lblSuppLarger2
            // 
            resources.ApplyResources(this.lblSuppLarger2, "lblSuppLarger2");
            this.lblSuppLarger2.Name = "lblSuppLarger2";
            // 
            // lblSuppLarger1
            // 
            resources.ApplyResources(this.lblSuppLarger1, "lblSuppLarger1");
            this.lblSuppLarger1.Name = "lblSuppLarger1";
            // 
            // lblSuppPrice
            // 
            resources.ApplyResources(this.lblSuppPrice, "lblSuppPrice");
            this.lblSuppPrice.Name = "lblSuppPrice";
            // 
            // lblSuppQty
            // 
            resources.ApplyResources(this.lblSuppQty, "lblSuppQty");
            this.lblSuppQty.Name = "lblSuppQty";
            // 
            // txtSuppPrice4
            // 
            resources.ApplyResources(this.txtSuppPrice4, "txtSuppPrice4");
            this.txtSuppPrice4.Name = "txtSuppPrice4";
            this.txtSuppPrice4.Validated += new System.EventHandler(this.txtSuppPrice4_Validated);
            // 
            // txtSuppQty4
            // 
            resources.ApplyResources(this.txtSuppQty4, "txtSuppQty4");
            this.txtSuppQty4.Name = "txtSuppQty4";
            this.txtSuppQty4.Validated += new System.EventHandler(this.txtSuppQty4_Validated);
            // 
            // txtSuppPrice3
            // 
            resources.ApplyResources(this.txtSuppPrice3, "txtSuppPrice3");
            this.txtSuppPrice3.Name = "txtSuppPrice3";
            this.txtSuppPrice3.Validated += new System.EventHandler(this.txtSuppPrice3_Validated);
            // 
            // txtSuppQty3
            // 
            resources.ApplyResources(this.txtSuppQty3, "txtSuppQty3");
            this.txtSuppQty3.Name = "txtSuppQty3";
            this.txtSuppQty3.Validated += new System.EventHandler(this.txtSuppQty3_Validated);
            // 
            // txtSuppPrice2
            // 
            resources.ApplyResources(this.txtSuppPrice2, "txtSuppPrice2");
            this.txtSuppPrice2.Name = "txtSuppPrice2";
            this.txtSuppPrice2.Validated += new System.EventHandler(this.txtSuppPrice2_Validated);
            // 
            // txtSuppQty2
            // 
            resources.ApplyResources(this.txtSuppQty2, "txtSuppQty2");
            this.txtSuppQty2.Name = "txtSuppQty2";
            this.txtSuppQty2.Validated += new System.EventHandler(this.txtSuppQty2_Validated);
            // 
            // txtSuppPrice1
            // 
            resources.ApplyResources(this.txtSuppPrice1, "txtSuppPrice1");
            this.txtSuppPrice1.Name = "txtSuppPrice1";
            this.txtSuppPrice1.Validated += new System.EventHandler(this.txtSuppPrice1_Validated);
            // 
            // txtSuppQty1
            // 
            resources.ApplyResources(this.txtSuppQty1, "txtSuppQty1");
            this.txtSuppQty1.Name = "txtSuppQty1";
            this.txtSuppQty1.Validated += new System.EventHandler(this.txtSuppQty1_Validated);
            // 
            // tabOthers
            // 
            this.tabOthers.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.tabOthers, "tabOthers");
            this.tabOthers.Name = "tabOthers";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.txtUOMRedeemBonusPoint);
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Controls.Add(this.pnUOMBonusPoint);
            this.panelControl1.Controls.Add(this.pnUOMFOC);
            this.panelControl1.Controls.Add(this.grpBoxMeas);
            this.panelControl1.Controls.Add(this.txtBarCode);
            this.panelControl1.Controls.Add(this.label25);
            this.panelControl1.Controls.Add(this.lblShelf);
            this.panelControl1.Controls.Add(this.txtShelf);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // txtUOMRedeemBonusPoint
            // 
            resources.ApplyResources(this.txtUOMRedeemBonusPoint, "txtUOMRedeemBonusPoint");
            this.txtUOMRedeemBonusPoint.Name = "txtUOMRedeemBonusPoint";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pnUOMBonusPoint
            // 
            this.pnUOMBonusPoint.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMBonusPoint.Appearance.BackColor")));
            this.pnUOMBonusPoint.Appearance.Options.UseBackColor = true;
            this.pnUOMBonusPoint.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMBonusPoint.Controls.Add(this.label36);
            this.pnUOMBonusPoint.Controls.Add(this.label37);
            this.pnUOMBonusPoint.Controls.Add(this.txtUOMBonusPoint);
            this.pnUOMBonusPoint.Controls.Add(this.txtUOMBonusPointQty);
            this.pnUOMBonusPoint.Controls.Add(this.label40);
            resources.ApplyResources(this.pnUOMBonusPoint, "pnUOMBonusPoint");
            this.pnUOMBonusPoint.Name = "pnUOMBonusPoint";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // txtUOMBonusPoint
            // 
            resources.ApplyResources(this.txtUOMBonusPoint, "txtUOMBonusPoint");
            this.txtUOMBonusPoint.Name = "txtUOMBonusPoint";
            // 
            // txtUOMBonusPointQty
            // 
            resources.ApplyResources(this.txtUOMBonusPointQty, "txtUOMBonusPointQty");
            this.txtUOMBonusPointQty.Name = "txtUOMBonusPointQty";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // pnUOMFOC
            // 
            this.pnUOMFOC.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnUOMFOC.Appearance.BackColor")));
            this.pnUOMFOC.Appearance.Options.UseBackColor = true;
            this.pnUOMFOC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUOMFOC.Controls.Add(this.label41);
            this.pnUOMFOC.Controls.Add(this.txtUOMFOCLevel);
            this.pnUOMFOC.Controls.Add(this.label38);
            this.pnUOMFOC.Controls.Add(this.label39);
            this.pnUOMFOC.Controls.Add(this.txtUOMFOCQty);
            resources.ApplyResources(this.pnUOMFOC, "pnUOMFOC");
            this.pnUOMFOC.Name = "pnUOMFOC";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // txtUOMFOCLevel
            // 
            resources.ApplyResources(this.txtUOMFOCLevel, "txtUOMFOCLevel");
            this.txtUOMFOCLevel.Name = "txtUOMFOCLevel";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // txtUOMFOCQty
            // 
            resources.ApplyResources(this.txtUOMFOCQty, "txtUOMFOCQty");
            this.txtUOMFOCQty.Name = "txtUOMFOCQty";
            // 
            // grpBoxMeas
            // 
            this.grpBoxMeas.Controls.Add(this.txtWeight);
            this.grpBoxMeas.Controls.Add(this.txtVolumeUOM);
            this.grpBoxMeas.Controls.Add(this.txtWeightUOM);
            this.grpBoxMeas.Controls.Add(this.txtVolume);
            this.grpBoxMeas.Controls.Add(this.lblWeight);
            this.grpBoxMeas.Controls.Add(this.lblVolume);
            this.grpBoxMeas.Controls.Add(this.lblWeightUOM);
            this.grpBoxMeas.Controls.Add(this.lblVolumnUOM);
            resources.ApplyResources(this.grpBoxMeas, "grpBoxMeas");
            this.grpBoxMeas.Name = "grpBoxMeas";
            // 
            // txtWeight
            // 
            resources.ApplyResources(this.txtWeight, "txtWeight");
            this.txtWeight.Name = "txtWeight";
            // 
            // txtVolumeUOM
            // 
            resources.ApplyResources(this.txtVolumeUOM, "txtVolumeUOM");
            this.txtVolumeUOM.Name = "txtVolumeUOM";
            // 
            // txtWeightUOM
            // 
            resources.ApplyResources(this.txtWeightUOM, "txtWeightUOM");
            this.txtWeightUOM.Name = "txtWeightUOM";
            // 
            // txtVolume
            // 
            resources.ApplyResources(this.txtVolume, "txtVolume");
            this.txtVolume.Name = "txtVolume";
            // 
            // lblWeight
            // 
            resources.ApplyResources(this.lblWeight, "lblWeight");
            this.lblWeight.Name = "lblWeight";
            // 
            // lblVolume
            // 
            resources.ApplyResources(this.lblVolume, "lblVolume");
            this.lblVolume.Name = "lblVolume";
            // 
            // lblWeightUOM
            // 
            resources.ApplyResources(this.lblWeightUOM, "lblWeightUOM");
            this.lblWeightUOM.Name = "lblWeightUOM";
            // 
            // lblVolumnUOM
            // 
            resources.ApplyResources(this.lblVolumnUOM, "lblVolumnUOM");
            this.lblVolumnUOM.Name = "lblVolumnUOM";
            // 
            // txtBarCode
            // 
            resources.ApplyResources(this.txtBarCode, "txtBarCode");
            this.txtBarCode.Name = "txtBarCode";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // lblShelf
            // 
            resources.ApplyResources(this.lblShelf, "lblShelf");
            this.lblShelf.Name = "lblShelf";
            // 
            // txtShelf
            // 
            resources.ApplyResources(this.txtShelf, "txtShelf");
            this.txtShelf.Name = "txtShelf";
            // 
            // tabOpenBal
            // 
            this.tabOpenBal.Controls.Add(this.pnGtrCtrOBal);
            this.tabOpenBal.Controls.Add(this.pnOBalAdd);
            resources.ApplyResources(this.tabOpenBal, "tabOpenBal");
            this.tabOpenBal.Name = "tabOpenBal";
            // 
            // pnGtrCtrOBal
            // 
            this.pnGtrCtrOBal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnGtrCtrOBal.Controls.Add(this.gridctrOBal);
            resources.ApplyResources(this.pnGtrCtrOBal, "pnGtrCtrOBal");
            this.pnGtrCtrOBal.Name = "pnGtrCtrOBal";
            // 
            // gridctrOBal
            // 
            resources.ApplyResources(this.gridctrOBal, "gridctrOBal");
            // 
            // gridctrOBal.EmbeddedNavigator
            // 
            this.gridctrOBal.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridctrOBal.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridctrOBal.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridctrOBal.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridctrOBal.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridctrOBal.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridctrOBal.EmbeddedNavigator.Margin")));
            this.gridctrOBal.MainView = this.gvOBal;
            this.gridctrOBal.Name = "gridctrOBal";
            this.gridctrOBal.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rluedLocation,
            this.rluedItemBatch,
            this.repositoryItemDateEditDocDate,
            this.rluedItemProjNo,
            this.rluedItemDeptNo});
            this.gridctrOBal.UseEmbeddedNavigator = true;
            this.gridctrOBal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvOBal});
            // 
            // gvOBal
            // 
            this.gvOBal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDocDate,
            this.gridColumnLocation,
            this.gridColumnBatchNo,
            this.gridColumnQty,
            this.gridColumnCost,
            this.gridColumnSeq,
            this.gridColumnProjNo,
            this.gridColumnDeptNo});
            this.gvOBal.GridControl = this.gridctrOBal;
            this.gvOBal.Name = "gvOBal";
            this.gvOBal.OptionsSelection.InvertSelection = true;
            this.gvOBal.OptionsSelection.MultiSelect = true;
            this.gvOBal.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvOBal_CustomDrawCell);
            this.gvOBal.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvOBal_FocusedRowChanged);
            this.gvOBal.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvOBal_CellValueChanged);
            // 
            // gridColumnDocDate
            // 
            resources.ApplyResources(this.gridColumnDocDate, "gridColumnDocDate");
            this.gridColumnDocDate.ColumnEdit = this.repositoryItemDateEditDocDate;
            this.gridColumnDocDate.FieldName = "DocDate";
            this.gridColumnDocDate.Name = "gridColumnDocDate";
            // 
            // repositoryItemDateEditDocDate
            // 
            resources.ApplyResources(this.repositoryItemDateEditDocDate, "repositoryItemDateEditDocDate");
            this.repositoryItemDateEditDocDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditDocDate.Buttons"))))});
            this.repositoryItemDateEditDocDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEditDocDate.Name = "repositoryItemDateEditDocDate";
            // 
            // gridColumnLocation
            // 
            resources.ApplyResources(this.gridColumnLocation, "gridColumnLocation");
            this.gridColumnLocation.ColumnEdit = this.rluedLocation;
            this.gridColumnLocation.FieldName = "Location";
            this.gridColumnLocation.Name = "gridColumnLocation";
            this.gridColumnLocation.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnLocation.OptionsFilter.AllowFilter = false;
            // 
            // rluedLocation
            // 
            resources.ApplyResources(this.rluedLocation, "rluedLocation");
            this.rluedLocation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rluedLocation.Buttons"))))});
            this.rluedLocation.Name = "rluedLocation";
            // 
            // gridColumnBatchNo
            // 
            resources.ApplyResources(this.gridColumnBatchNo, "gridColumnBatchNo");
            this.gridColumnBatchNo.ColumnEdit = this.rluedItemBatch;
            this.gridColumnBatchNo.FieldName = "BatchNo";
            this.gridColumnBatchNo.Name = "gridColumnBatchNo";
            this.gridColumnBatchNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnBatchNo.OptionsFilter.AllowFilter = false;
            // 
            // rluedItemBatch
            // 
            resources.ApplyResources(this.rluedItemBatch, "rluedItemBatch");
            this.rluedItemBatch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rluedItemBatch.Buttons"))))});
            this.rluedItemBatch.Name = "rluedItemBatch";
            // 
            // gridColumnQty
            // 
            resources.ApplyResources(this.gridColumnQty, "gridColumnQty");
            this.gridColumnQty.FieldName = "Qty";
            this.gridColumnQty.Name = "gridColumnQty";
            this.gridColumnQty.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnQty.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnCost
            // 
            resources.ApplyResources(this.gridColumnCost, "gridColumnCost");
            this.gridColumnCost.FieldName = "Cost";
            this.gridColumnCost.Name = "gridColumnCost";
            this.gridColumnCost.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnCost.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnSeq
            // 
            resources.ApplyResources(this.gridColumnSeq, "gridColumnSeq");
            this.gridColumnSeq.FieldName = "Seq";
            this.gridColumnSeq.Name = "gridColumnSeq";
            this.gridColumnSeq.OptionsColumn.AllowEdit = false;
            this.gridColumnSeq.OptionsColumn.ReadOnly = true;
            this.gridColumnSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnProjNo
            // 
            resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
            this.gridColumnProjNo.ColumnEdit = this.rluedItemProjNo;
            this.gridColumnProjNo.FieldName = "ProjNo";
            this.gridColumnProjNo.Name = "gridColumnProjNo";
            // 
            // rluedItemProjNo
            // 
            resources.ApplyResources(this.rluedItemProjNo, "rluedItemProjNo");
            this.rluedItemProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rluedItemProjNo.Buttons"))))});
            this.rluedItemProjNo.Name = "rluedItemProjNo";
            // 
            // gridColumnDeptNo
            // 
            resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
            this.gridColumnDeptNo.ColumnEdit = this.rluedItemDeptNo;
            this.gridColumnDeptNo.FieldName = "DeptNo";
            this.gridColumnDeptNo.Name = "gridColumnDeptNo";
            // 
            // rluedItemDeptNo
            // 
            resources.ApplyResources(this.rluedItemDeptNo, "rluedItemDeptNo");
            this.rluedItemDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rluedItemDeptNo.Buttons"))))});
            this.rluedItemDeptNo.Name = "rluedItemDeptNo";
            // 
            // pnOBalAdd
            // 
            this.pnOBalAdd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOBalAdd.Controls.Add(this.sbtnOBalSerialNo);
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalUndo);
            this.pnOBalAdd.Controls.Add(this.sbtnDown);
            this.pnOBalAdd.Controls.Add(this.sbtnUp);
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalDel);
            this.pnOBalAdd.Controls.Add(this.sbtnOpenBalAdd);
            resources.ApplyResources(this.pnOBalAdd, "pnOBalAdd");
            this.pnOBalAdd.Name = "pnOBalAdd";
            // 
            // sbtnOBalSerialNo
            // 
            resources.ApplyResources(this.sbtnOBalSerialNo, "sbtnOBalSerialNo");
            this.sbtnOBalSerialNo.Name = "sbtnOBalSerialNo";
            this.sbtnOBalSerialNo.Click += new System.EventHandler(this.sbtnSerialNo_Click);
            // 
            // sbtnOpenBalUndo
            // 
            this.sbtnOpenBalUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnOpenBalUndo.Image")));
            resources.ApplyResources(this.sbtnOpenBalUndo, "sbtnOpenBalUndo");
            this.sbtnOpenBalUndo.Name = "sbtnOpenBalUndo";
            this.sbtnOpenBalUndo.Click += new System.EventHandler(this.sbtnOpenBalUndo_Click);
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
            // sbtnOpenBalDel
            // 
            this.sbtnOpenBalDel.ImageIndex = 1;
            this.sbtnOpenBalDel.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnOpenBalDel, "sbtnOpenBalDel");
            this.sbtnOpenBalDel.Name = "sbtnOpenBalDel";
            this.sbtnOpenBalDel.TabStop = false;
            this.sbtnOpenBalDel.Click += new System.EventHandler(this.sbtnOpenBalDel_Click);
            // 
            // sbtnOpenBalAdd
            // 
            this.sbtnOpenBalAdd.ImageIndex = 0;
            this.sbtnOpenBalAdd.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnOpenBalAdd, "sbtnOpenBalAdd");
            this.sbtnOpenBalAdd.Name = "sbtnOpenBalAdd";
            this.sbtnOpenBalAdd.TabStop = false;
            this.sbtnOpenBalAdd.Click += new System.EventHandler(this.sbtnOpenBalAdd_Click);
            // 
            // tabPOSPricePlan
            // 
            this.tabPOSPricePlan.Controls.Add(this.ucposPricePlan1);
            resources.ApplyResources(this.tabPOSPricePlan, "tabPOSPricePlan");
            this.tabPOSPricePlan.Name = "tabPOSPricePlan";
            this.tabPOSPricePlan.PageVisible = false;
            // 
            // ucposPricePlan1
            // 
            resources.ApplyResources(this.ucposPricePlan1, "ucposPricePlan1");
            this.ucposPricePlan1.Name = "ucposPricePlan1";
            this.ucposPricePlan1.PricePlanTable = null;
            // 
            // pnlblUOMStatus
            // 
            this.pnlblUOMStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlblUOMStatus.Controls.Add(this.luEdtBaseUOM);
            this.pnlblUOMStatus.Controls.Add(this.label9);
            this.pnlblUOMStatus.Controls.Add(this.luEdtReportUOM);
            this.pnlblUOMStatus.Controls.Add(this.lblReportUOM);
            this.pnlblUOMStatus.Controls.Add(this.luEdtPurchaseUOM);
            this.pnlblUOMStatus.Controls.Add(this.lblPurchaseUOM);
            this.pnlblUOMStatus.Controls.Add(this.luEdtSalesUOM);
            this.pnlblUOMStatus.Controls.Add(this.lblSalesUOM);
            resources.ApplyResources(this.pnlblUOMStatus, "pnlblUOMStatus");
            this.pnlblUOMStatus.Name = "pnlblUOMStatus";
            // 
            // luEdtBaseUOM
            // 
            resources.ApplyResources(this.luEdtBaseUOM, "luEdtBaseUOM");
            this.luEdtBaseUOM.Name = "luEdtBaseUOM";
            this.luEdtBaseUOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtBaseUOM.Properties.Buttons"))))});
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // luEdtReportUOM
            // 
            resources.ApplyResources(this.luEdtReportUOM, "luEdtReportUOM");
            this.luEdtReportUOM.Name = "luEdtReportUOM";
            this.luEdtReportUOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtReportUOM.Properties.Buttons"))))});
            // 
            // lblReportUOM
            // 
            resources.ApplyResources(this.lblReportUOM, "lblReportUOM");
            this.lblReportUOM.Name = "lblReportUOM";
            // 
            // luEdtPurchaseUOM
            // 
            resources.ApplyResources(this.luEdtPurchaseUOM, "luEdtPurchaseUOM");
            this.luEdtPurchaseUOM.Name = "luEdtPurchaseUOM";
        }
        #endregion
        #endregion
    }
}
