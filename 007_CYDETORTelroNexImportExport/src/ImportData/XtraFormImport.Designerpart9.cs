/*
 * Finishes building the import form's layout. It configures the POS price plan, member price and
 * staff attendance grids, the Tools menu bar, and the import panel that holds the progress bar,
 * status labels and import button. It then adds the top-level panels and dock controls to the
 * form. Handlers for load, closing, key release, the import button and the menu item are wired
 * here, and the closing EndInit and ResumeLayout calls complete initialization of the grids,
 * editors and tab controls.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Invoicing.Purchase;
    using CYDETOR.TelroNex.Invoicing.Sales;
    using CYDETOR.TelroNex.Manufacturing.StockAssembly;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.TelroNex.Stock.StockAdjustment;
    using CYDETOR.TelroNex.Stock.StockIssue;
    using CYDETOR.TelroNex.Stock.StockReceive;
    using CYDETOR.TelroNex.Stock.StockTransfer;
    using CYDETOR.TelroNex.Stock.StockUpdateCost;
    using CYDETOR.TelroNex.Stock.StockUOMConversion;
    using CYDETOR.TelroNex.Stock.StockWriteOff;

    using CYDETOR.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using ICSharpCode.SharpZipLib;
    using ICSharpCode.SharpZipLib.Zip;

    public partial class XtraFormImport
    {
        /// <summary>
        /// Property assignments come first and the EndInit and ResumeLayout calls come last, so
        /// each control applies its settings together; a grid added to the form needs its own
        /// EndInit line in that closing block. Because KeyPreview is true, the form's KeyUp handler
        /// also receives keys pressed while a child control has focus.
        /// </summary>
        private void InitializeComponentPart9()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            
            // 
            // gCtlPosPricePlan
            // 
            this.gCtlPosPricePlan.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosPricePlan.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosPricePlan.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosPricePlan.MainView = this.gvPosPricePlan;
            this.gCtlPosPricePlan.Name = "gCtlPosPricePlan";
            this.gCtlPosPricePlan.UseEmbeddedNavigator = true;
            this.gCtlPosPricePlan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosPricePlan,
            this.gridView71});
            // 
            // gvPosPricePlan
            // 
            this.gvPosPricePlan.GridControl = this.gCtlPosPricePlan;
            this.gvPosPricePlan.Name = "gvPosPricePlan";
            this.gvPosPricePlan.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosPricePlan.OptionsBehavior.Editable = false;
            // 
            // gridView71
            // 
            this.gridView71.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn55});
            this.gridView71.GridControl = this.gCtlPosPricePlan;
            this.gridView71.Name = "gridView71";
            // 
            // gridColumn55
            // 
            resources.ApplyResources(this.gridColumn55, "gridColumn55");
            this.gridColumn55.Name = "gridColumn55";
            // 
            // xtraTabPgPosAutoPrompt
            // 
            this.xtraTabPgPosAutoPrompt.Controls.Add(this.gCtlPosAutoPrompt);
            this.xtraTabPgPosAutoPrompt.Name = "xtraTabPgPosAutoPrompt";
            this.xtraTabPgPosAutoPrompt.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosAutoPrompt, "xtraTabPgPosAutoPrompt");
            // 
            // xtraTabPgPosMemberPrice
            // 
            this.xtraTabPgPosMemberPrice.Controls.Add(this.gCtlPosMemberPrice);
            this.xtraTabPgPosMemberPrice.Name = "xtraTabPgPosMemberPrice";
            this.xtraTabPgPosMemberPrice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosMemberPrice, "xtraTabPgPosMemberPrice");
            // 
            // gCtlPosMemberPrice
            // 
            resources.ApplyResources(this.gCtlPosMemberPrice, "gCtlPosMemberPrice");
            this.gCtlPosMemberPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosMemberPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosMemberPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosMemberPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosMemberPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosMemberPrice.MainView = this.gvPosMemberPrice;
            this.gCtlPosMemberPrice.Name = "gCtlPosMemberPrice";
            this.gCtlPosMemberPrice.UseEmbeddedNavigator = true;
            this.gCtlPosMemberPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosMemberPrice,
            this.gridView73});
            // 
            // gvPosMemberPrice
            // 
            this.gvPosMemberPrice.GridControl = this.gCtlPosMemberPrice;
            this.gvPosMemberPrice.Name = "gvPosMemberPrice";
            this.gvPosMemberPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosMemberPrice.OptionsBehavior.Editable = false;
            // 
            // gridView73
            // 
            this.gridView73.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn57});
            this.gridView73.GridControl = this.gCtlPosMemberPrice;
            this.gridView73.Name = "gridView73";
            // 
            // gridColumn57
            // 
            resources.ApplyResources(this.gridColumn57, "gridColumn57");
            this.gridColumn57.Name = "gridColumn57";
            // 
            // xtraTabPgPosFastSelectionMenu
            // 
            this.xtraTabPgPosFastSelectionMenu.Controls.Add(this.gCtlPosFastSelectionMenu);
            this.xtraTabPgPosFastSelectionMenu.Name = "xtraTabPgPosFastSelectionMenu";
            this.xtraTabPgPosFastSelectionMenu.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosFastSelectionMenu, "xtraTabPgPosFastSelectionMenu");
            // 
            // xtraTabPgPosStaffAttendance
            // 
            this.xtraTabPgPosStaffAttendance.Controls.Add(this.gCtlPosStaffAttendance);
            this.xtraTabPgPosStaffAttendance.Name = "xtraTabPgPosStaffAttendance";
            this.xtraTabPgPosStaffAttendance.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosStaffAttendance, "xtraTabPgPosStaffAttendance");
            // 
            // gCtlPosStaffAttendance
            // 
            resources.ApplyResources(this.gCtlPosStaffAttendance, "gCtlPosStaffAttendance");
            this.gCtlPosStaffAttendance.MainView = this.gvPosStaffAttendance;
            this.gCtlPosStaffAttendance.MenuManager = this.barManager1;
            this.gCtlPosStaffAttendance.Name = "gCtlPosStaffAttendance";
            this.gCtlPosStaffAttendance.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosStaffAttendance});
            // 
            // gvPosStaffAttendance
            // 
            this.gvPosStaffAttendance.GridControl = this.gCtlPosStaffAttendance;
            this.gvPosStaffAttendance.Name = "gvPosStaffAttendance";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barChkShowStackTrack,
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 5;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barChkShowStackTrack
            // 
            resources.ApplyResources(this.barChkShowStackTrack, "barChkShowStackTrack");
            this.barChkShowStackTrack.Id = 2;
            this.barChkShowStackTrack.Name = "barChkShowStackTrack";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Id = 4;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // panImport
            // 
            this.panImport.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panImport.Controls.Add(this.lblTablePercentage);
            this.panImport.Controls.Add(this.lblTableStatus);
            this.panImport.Controls.Add(this.labelControl12);
            this.panImport.Controls.Add(this.progressBarCtlTable);
            this.panImport.Controls.Add(this.sBtnImportData);
            resources.ApplyResources(this.panImport, "panImport");
            this.panImport.Name = "panImport";
            // 
            // lblTablePercentage
            // 
            resources.ApplyResources(this.lblTablePercentage, "lblTablePercentage");
            this.lblTablePercentage.Name = "lblTablePercentage";
            // 
            // lblTableStatus
            // 
            resources.ApplyResources(this.lblTableStatus, "lblTableStatus");
            this.lblTableStatus.Name = "lblTableStatus";
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // progressBarCtlTable
            // 
            resources.ApplyResources(this.progressBarCtlTable, "progressBarCtlTable");
            this.progressBarCtlTable.Name = "progressBarCtlTable";
            // 
            // sBtnImportData
            // 
            this.sBtnImportData.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnImportData.Appearance.ForeColor")));
            this.sBtnImportData.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sBtnImportData, "sBtnImportData");
            this.sBtnImportData.Name = "sBtnImportData";
            this.sBtnImportData.Click += new System.EventHandler(this.sBtnImportData_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.Name = "panelHeader1";
            // 
            // gvWithholdingTaxGLCashBook
            // 
            this.gvWithholdingTaxGLCashBook.GridControl = this.gCtlGLCashBook;
            this.gvWithholdingTaxGLCashBook.Name = "gvWithholdingTaxGLCashBook";
            this.gvWithholdingTaxGLCashBook.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvWithholdingTaxGLCashBook.OptionsBehavior.Editable = false;
            // 
            // XtraFormImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panData);
            this.Controls.Add(this.panBrowse);
            this.Controls.Add(this.panImport);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "XtraFormImport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XtraFormImportGPR_FormClosing);
            this.Load += new EventHandler(this.XtraFormImportGPR_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.XtraFormImportGRP_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailGLCashBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGLCashBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPaymentDetailGLCashBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterGLCashBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailGLJE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGLJE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterGLJE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffARPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWithholdingTaxARPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffARCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffARRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWithholdingTaxARRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRefundARDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffAPPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWithholdingTaxAPPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPDN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffAPCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPCN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKnockOffAPRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWithholdingTaxAPRefund)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAPDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRefundAPDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAPDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailARKnockOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlARAPContra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailAPKnockOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterARAPContra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailContactCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBranchCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCreditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSASerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockAdjustment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSISerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockIssue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockReceive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockReceive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockReceive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockWriteOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockWriteOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailWOFFSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockWriteOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockUOMConversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockUOMConversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockUOMConversion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockUpdateCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockUpdateCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockUpdateCost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailTFSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockTransfer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailLinkBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterBOMOptional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView39)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockAssemblyOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockAssemblyOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailAssemblyOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockAssemblyOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView40)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailASMSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterStockAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailSalesQuotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSalesQuotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailQTPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterSalesQuotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSOPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailDeliveryOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlDeliveryOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDOPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDOSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDOSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDeliveryOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailSalesInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSalesInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailIVPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailIVSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlIVSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterSalesInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCashSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlCashSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCSPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCSSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCSSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCashSale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCreditNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlCreditNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCNPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCNSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCNSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCreditNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailDebitNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlDebitNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDNPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDNSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDNSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebitNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCancelSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlCancelSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailXSPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCancelSalesOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailDeliveryReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlDeliveryReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDRPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailDRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlDRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDeliveryReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBonusPointRedemption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlBonusPointRedemption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterBonusPointRedemption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailRQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlRQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailRQPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterRQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailPOPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailGR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailGRPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailGRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlGRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterGR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailPIPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailPISerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlPISerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCPPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCPSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlCPSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailPRPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailPRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlPRSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterPR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailXP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlXP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailXPPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterXP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailGT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailGTPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailGTSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDtlGTSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterGT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView37)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailReplacement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailBOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailOpening)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailItemSubCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCurrencyPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailLocationPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPosSalesTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPosSalesTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailDelivery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailPromotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterPosSalesTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailItemRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPosCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailItemTypeRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailItemGroupRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailUsersGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailUserSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailUserPurchaseAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasItemSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterItemSerialNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailCsgnSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView61)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetailSupplierCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSupplierCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSubDetailSupplierCsgnSerialNoTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterSupplierCsgn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView65)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView66)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPosPromotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionItemGroupDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionItemTypeDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionMixMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionMixMatchDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionPWP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotionPWPDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPromotion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView62)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVoucherDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPosVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVoucherLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView70)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAutoPromptDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPosAutoPrompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosAutoPrompt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView72)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosSubMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPosFastSelectionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosSubMenuItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPosMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView74)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBrowse)).EndInit();
            this.panBrowse.ResumeLayout(false);
            this.panBrowse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panData)).EndInit();
            this.panData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlMain)).EndInit();
            this.xtraTabCtlMain.ResumeLayout(false);
            this.xtraTabPgXMLInfo.ResumeLayout(false);
            this.xtraTabPgXMLInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCompletedVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtActualDataStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtFiscalYearStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCreatedApplication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCreatedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCreatedDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtCompany.Properties)).EndInit();
            this.xtraTabPgGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlGL)).EndInit();
            this.xtraTabCtlGL.ResumeLayout(false);
            this.xtraTabPgDocGLCashBook.ResumeLayout(false);
            this.xtraTabPgDocGLJE.ResumeLayout(false);
            this.xtraTabPgAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAR)).EndInit();
            this.xtraTabCtlAR.ResumeLayout(false);
            this.xtraTabPgDocARInvoice.ResumeLayout(false);
            this.xtraTabPgDocARPayment.ResumeLayout(false);
            this.xtraTabPgDocARDN.ResumeLayout(false);
            this.xtraTabPgDocARCN.ResumeLayout(false);
            this.xtraTabPgDocARRefund.ResumeLayout(false);
            this.xtraTabPgDocARDeposit.ResumeLayout(false);
            this.xtraTabPgDocARAPContra.ResumeLayout(false);
            this.xtraTabPgAP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlAP)).EndInit();
            this.xtraTabCtlAP.ResumeLayout(false);
            this.xtraTabPgDocAPInvoice.ResumeLayout(false);
            this.xtraTabPgDocAPPayment.ResumeLayout(false);
            this.xtraTabPgDocAPDN.ResumeLayout(false);
            this.xtraTabPgDocAPCN.ResumeLayout(false);
            this.xtraTabPgDocAPRefund.ResumeLayout(false);
            this.xtraTabPgDocAPDeposit.ResumeLayout(false);
            this.xtraTabPgStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlStock)).EndInit();
            this.xtraTabCtlStock.ResumeLayout(false);
            this.xtraTabPgDocStockAdjustment.ResumeLayout(false);
            this.xtraTabPgDocStockIssue.ResumeLayout(false);
            this.xtraTabPgDocStockReceive.ResumeLayout(false);
            this.xtraTabPgDocStockWriteOff.ResumeLayout(false);
            this.xtraTabPgDocStockUOMConversion.ResumeLayout(false);
            this.xtraTabPgDocStockUpdateCost.ResumeLayout(false);
            this.xtraTabPgDocStockTransfer.ResumeLayout(false);
            this.xtraTabPgDocStockBOMOptional.ResumeLayout(false);
            this.xtraTabPgDocStockAssemblyOrder.ResumeLayout(false);
            this.xtraTabPgDocStockAssembly.ResumeLayout(false);
            this.xtraTabPgSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlSales)).EndInit();
            this.xtraTabCtlSales.ResumeLayout(false);
            this.xtraTabPgDocSalesQuotation.ResumeLayout(false);
            this.xtraTabPgDocSalesOrder.ResumeLayout(false);
            this.xtraTabPgDocDeliveryOrder.ResumeLayout(false);
            this.xtraTabPgDocSalesInvoice.ResumeLayout(false);
            this.xtraTabPgDocCashSale.ResumeLayout(false);
            this.xtraTabPgDocCreditNote.ResumeLayout(false);
            this.xtraTabPgDocDebitNote.ResumeLayout(false);
            this.xtraTabPgDocCancelSalesOrder.ResumeLayout(false);
            this.xtraTabPgDocDeliveryReturn.ResumeLayout(false);
            this.xtraTabPgDocBonusPointRedemption.ResumeLayout(false);
            this.xtraTabPgDocCsgn.ResumeLayout(false);
            this.xtraTabPgPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlPurchase)).EndInit();
            this.xtraTabCtlPurchase.ResumeLayout(false);
            this.xtraTabPgDocRequestQuotation.ResumeLayout(false);
            this.xtraTabPgDocPurchaseOrder.ResumeLayout(false);
            this.xtraTabPgDocGoodsReceivedNote.ResumeLayout(false);
            this.xtraTabPgDocPurchaseInvoice.ResumeLayout(false);
            this.xtraTabPgDocCashPurchase.ResumeLayout(false);
            this.xtraTabPgDocPurchaseReturn.ResumeLayout(false);
            this.xtraTabPgDocCancelPO.ResumeLayout(false);
            this.xtraTabPgDocGoodsReturn.ResumeLayout(false);
            this.xtraTabPageDocSupplierCsgn.ResumeLayout(false);
            this.xtraTabPgDocumentMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlMasterDoc)).EndInit();
            this.xtraTabCtlMasterDoc.ResumeLayout(false);
            this.xtraTabPgMasSalesAgent.ResumeLayout(false);
            this.xtraTabPgMasAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.xtraTabPgMasAssetLink.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasAssetLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAssetLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView23)).EndInit();
            this.xtraTabPgMasAccType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasAccType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterAccType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPgMasArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            this.xtraTabPgMasCNType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasCNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.xtraTabPgMasCreditor.ResumeLayout(false);
            this.xtraTabPgMasCreditorType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasCreditorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCreditorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView12)).EndInit();
            this.xtraTabPgMasCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView8)).EndInit();
            this.xtraTabPgMasDebtor.ResumeLayout(false);
            this.xtraTabPgMasDebtorType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasDebtorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDebtorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView13)).EndInit();
            this.xtraTabPgMasDept.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasDept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView15)).EndInit();
            this.xtraTabPgMasDisplayTerm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasDisplayTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDisplayTerm)).EndInit();
            this.xtraTabPgMasDNType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasDNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMasterDNType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView16)).EndInit();
            this.xtraTabPgMasDocNoFormat.ResumeLayout(false);
        }



        #region 成员变量声明


        /// <summary>
        /// Grid column fields kept on the form so the designer code can configure them by name.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn89;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn90;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn91;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn92;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn93;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn94;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn95;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn96;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn97;


        private DevExpress.XtraGrid.Columns.GridColumn gridColumn98;

        /// <summary>
        /// Only this item is linked into the Tools menu, through barSubItem1. Clicking it runs
        /// barButtonItem2_ItemClick.
        /// </summary>
        /// <summary>
        /// MaxItemId of 6 stays above the highest item Id assigned here, which is 5 on
        /// barButtonItem2. This keeps Ids for items added later from clashing with 0, 2, 4 and 5.
        /// </summary>




        #endregion 成员变量声明


    }
}
