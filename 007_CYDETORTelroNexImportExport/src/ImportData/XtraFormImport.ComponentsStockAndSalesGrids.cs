/*
 * Sets up the read-only master-detail grids for stock and sales documents. Each grid gets a master
 * view as its main view, with detail views attached through level nodes named after data
 * relations. Editing is switched off, incremental search is on, and the navigator's edit buttons
 * are hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using ARAP=CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex;
using GL=CYDETOR.TelroNex.GL;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using IO = System.IO;
using CYDETOR.TelroNex.SearchFilter;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Utils;
using DevExpress.Utils.Menu;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Manufacturing;
using DevExpress.XtraBars;
using System.Security.Policy;
using System.Security.Cryptography;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each RelationName must equal a relation name in the data bound to that grid, or its
        /// detail level stays empty.
        /// </summary>
        private void InitializeComponentPart4( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( XtraFormImport ) );
            DevExpress.XtraGrid.GridLevelNode gridLevelNode44 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode45 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode46 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode47 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode48 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode49 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode50 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode51 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode52 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode53 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode54 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode55 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode56 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode57 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode58 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode59 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode60 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode61 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode62 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode63 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode64 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode65 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode66 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode67 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode68 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode69 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode70 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode71 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode72 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode73 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode74 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode75 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode76 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode77 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode78 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode79 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode80 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode81 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode82 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode83 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode84 = new DevExpress.XtraGrid.GridLevelNode();
            // 
            // gvDetailStockUpdateCost
            // 
            this.gvDetailStockUpdateCost.GridControl = this.gCtlStockUpdateCost;
            this.gvDetailStockUpdateCost.Name = "gvDetailStockUpdateCost";
            this.gvDetailStockUpdateCost.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockUpdateCost.OptionsBehavior.Editable = false;
            // 
            // gCtlStockUpdateCost
            // 
            resources.ApplyResources(this.gCtlStockUpdateCost, "gCtlStockUpdateCost");
            this.gCtlStockUpdateCost.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockUpdateCost.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockUpdateCost.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockUpdateCost.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockUpdateCost.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode44.LevelTemplate = this.gvDetailStockUpdateCost;
            gridLevelNode44.RelationName = "Detail";
            this.gCtlStockUpdateCost.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode44} );
            this.gCtlStockUpdateCost.MainView = this.gvMasterStockUpdateCost;
            this.gCtlStockUpdateCost.Name = "gCtlStockUpdateCost";
            this.gCtlStockUpdateCost.UseEmbeddedNavigator = true;
            this.gCtlStockUpdateCost.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterStockUpdateCost,
            this.gridView31,
            this.gvDetailStockUpdateCost} );
            // 
            // gvMasterStockUpdateCost
            // 
            this.gvMasterStockUpdateCost.GridControl = this.gCtlStockUpdateCost;
            this.gvMasterStockUpdateCost.Name = "gvMasterStockUpdateCost";
            this.gvMasterStockUpdateCost.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockUpdateCost.OptionsBehavior.Editable = false;
            this.gvMasterStockUpdateCost.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockUpdateCost.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockUpdateCost.OptionsView.ShowFooter = true;
            // 
            // gridView31
            // 
            this.gridView31.GridControl = this.gCtlStockUpdateCost;
            this.gridView31.Name = "gridView31";
            this.gridView31.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView31.OptionsBehavior.Editable = false;
            // 
            // gvDetailStockTransfer
            // 
            this.gvDetailStockTransfer.GridControl = this.gCtlStockTransfer;
            this.gvDetailStockTransfer.Name = "gvDetailStockTransfer";
            this.gvDetailStockTransfer.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockTransfer.OptionsBehavior.Editable = false;
            // 
            // gCtlStockTransfer
            // 
            resources.ApplyResources(this.gCtlStockTransfer, "gCtlStockTransfer");
            this.gCtlStockTransfer.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockTransfer.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockTransfer.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockTransfer.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockTransfer.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode45.LevelTemplate = this.gvDetailStockTransfer;
            gridLevelNode45.RelationName = "Detail";
            gridLevelNode46.LevelTemplate = this.gvSubDetailTFSerialNoTrans;
            gridLevelNode46.RelationName = "TF Serial No Trans Sub Detail";
            this.gCtlStockTransfer.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode45,
            gridLevelNode46} );
            this.gCtlStockTransfer.MainView = this.gvMasterStockTransfer;
            this.gCtlStockTransfer.Name = "gCtlStockTransfer";
            this.gCtlStockTransfer.UseEmbeddedNavigator = true;
            this.gCtlStockTransfer.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailTFSerialNoTrans,
            this.gvMasterStockTransfer,
            this.gridView32,
            this.gvDetailStockTransfer} );
            // 
            // gvSubDetailTFSerialNoTrans
            // 
            this.gvSubDetailTFSerialNoTrans.GridControl = this.gCtlStockTransfer;
            this.gvSubDetailTFSerialNoTrans.Name = "gvSubDetailTFSerialNoTrans";
            // 
            // gvMasterStockTransfer
            // 
            this.gvMasterStockTransfer.GridControl = this.gCtlStockTransfer;
            this.gvMasterStockTransfer.Name = "gvMasterStockTransfer";
            this.gvMasterStockTransfer.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockTransfer.OptionsBehavior.Editable = false;
            this.gvMasterStockTransfer.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockTransfer.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockTransfer.OptionsView.ShowFooter = true;
            // 
            // gridView32
            // 
            this.gridView32.GridControl = this.gCtlStockTransfer;
            this.gridView32.Name = "gridView32";
            this.gridView32.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView32.OptionsBehavior.Editable = false;
            // 
            // gvDetailBOMOptional
            // 
            this.gvDetailBOMOptional.GridControl = this.gCtlStockBOMOptional;
            this.gvDetailBOMOptional.Name = "gvDetailBOMOptional";
            this.gvDetailBOMOptional.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBOMOptional.OptionsBehavior.Editable = false;
            // 
            // gCtlStockBOMOptional
            // 
            resources.ApplyResources(this.gCtlStockBOMOptional, "gCtlStockBOMOptional");
            this.gCtlStockBOMOptional.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockBOMOptional.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockBOMOptional.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockBOMOptional.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockBOMOptional.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode47.LevelTemplate = this.gvDetailBOMOptional;
            gridLevelNode47.RelationName = "Detail";
            gridLevelNode48.LevelTemplate = this.gvDetailLinkBOMOptional;
            gridLevelNode48.RelationName = "Detail Link";
            this.gCtlStockBOMOptional.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode47,
            gridLevelNode48} );
            this.gCtlStockBOMOptional.MainView = this.gvMasterBOMOptional;
            this.gCtlStockBOMOptional.Name = "gCtlStockBOMOptional";
            this.gCtlStockBOMOptional.UseEmbeddedNavigator = true;
            this.gCtlStockBOMOptional.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailLinkBOMOptional,
            this.gvMasterBOMOptional,
            this.gridView39,
            this.gvDetailBOMOptional} );
            // 
            // gvDetailLinkBOMOptional
            // 
            this.gvDetailLinkBOMOptional.GridControl = this.gCtlStockBOMOptional;
            this.gvDetailLinkBOMOptional.Name = "gvDetailLinkBOMOptional";
            this.gvDetailLinkBOMOptional.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailLinkBOMOptional.OptionsBehavior.Editable = false;
            // 
            // gvMasterBOMOptional
            // 
            this.gvMasterBOMOptional.GridControl = this.gCtlStockBOMOptional;
            this.gvMasterBOMOptional.Name = "gvMasterBOMOptional";
            this.gvMasterBOMOptional.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterBOMOptional.OptionsBehavior.Editable = false;
            this.gvMasterBOMOptional.OptionsView.ShowFooter = true;
            // 
            // gridView39
            // 
            this.gridView39.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2} );
            this.gridView39.GridControl = this.gCtlStockBOMOptional;
            this.gridView39.Name = "gridView39";
            // 
            // gridColumn2
            // 
            resources.ApplyResources( this.gridColumn2, "gridColumn2" );
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gvDetailStockAssemblyOrder
            // 
            this.gvDetailStockAssemblyOrder.GridControl = this.gCtlStockAssemblyOrder;
            this.gvDetailStockAssemblyOrder.Name = "gvDetailStockAssemblyOrder";
            this.gvDetailStockAssemblyOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockAssemblyOrder.OptionsBehavior.Editable = false;
            // 
            // gCtlStockAssemblyOrder
            // 
            resources.ApplyResources(this.gCtlStockAssemblyOrder, "gCtlStockAssemblyOrder");
            this.gCtlStockAssemblyOrder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockAssemblyOrder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockAssemblyOrder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockAssemblyOrder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockAssemblyOrder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode49.LevelTemplate = this.gvDetailStockAssemblyOrder;
            gridLevelNode49.RelationName = "Detail";
            gridLevelNode50.LevelTemplate = this.gvSubDetailAssemblyOrder;
            gridLevelNode50.RelationName = "Sub Detail";
            this.gCtlStockAssemblyOrder.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode49,
            gridLevelNode50} );
            this.gCtlStockAssemblyOrder.MainView = this.gvMasterStockAssemblyOrder;
            this.gCtlStockAssemblyOrder.Name = "gCtlStockAssemblyOrder";
            this.gCtlStockAssemblyOrder.UseEmbeddedNavigator = true;
            this.gCtlStockAssemblyOrder.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailAssemblyOrder,
            this.gvMasterStockAssemblyOrder,
            this.gridView40,
            this.gvDetailStockAssemblyOrder} );
            // 
            // gvSubDetailAssemblyOrder
            // 
            this.gvSubDetailAssemblyOrder.GridControl = this.gCtlStockAssemblyOrder;
            this.gvSubDetailAssemblyOrder.Name = "gvSubDetailAssemblyOrder";
            this.gvSubDetailAssemblyOrder.OptionsBehavior.Editable = false;
            // 
            // gvMasterStockAssemblyOrder
            // 
            this.gvMasterStockAssemblyOrder.GridControl = this.gCtlStockAssemblyOrder;
            this.gvMasterStockAssemblyOrder.Name = "gvMasterStockAssemblyOrder";
            this.gvMasterStockAssemblyOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockAssemblyOrder.OptionsBehavior.Editable = false;
            this.gvMasterStockAssemblyOrder.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockAssemblyOrder.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockAssemblyOrder.OptionsView.ShowFooter = true;
            // 
            // gridView40
            // 
            this.gridView40.GridControl = this.gCtlStockAssemblyOrder;
            this.gridView40.Name = "gridView40";
            this.gridView40.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView40.OptionsBehavior.Editable = false;
            // 
            // gvDetailStockAssembly
            // 
            this.gvDetailStockAssembly.GridControl = this.gCtlStockAssembly;
            this.gvDetailStockAssembly.Name = "gvDetailStockAssembly";
            this.gvDetailStockAssembly.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockAssembly.OptionsBehavior.Editable = false;
            // 
            // gCtlStockAssembly
            // 
            resources.ApplyResources(this.gCtlStockAssembly, "gCtlStockAssembly");
            this.gCtlStockAssembly.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockAssembly.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockAssembly.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockAssembly.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockAssembly.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode51.LevelTemplate = this.gvDetailStockAssembly;
            gridLevelNode51.RelationName = "Detail";
            gridLevelNode52.LevelTemplate = this.gvSubDetailAssembly;
            gridLevelNode52.RelationName = "Sub Detail";
            gridLevelNode53.LevelTemplate = this.gvSubDetailASMSerialNoTrans;
            gridLevelNode53.RelationName = "ASM Serial No Trans Sub Detail";
            this.gCtlStockAssembly.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode51,
            gridLevelNode52,
            gridLevelNode53} );
            this.gCtlStockAssembly.MainView = this.gvMasterStockAssembly;
            this.gCtlStockAssembly.Name = "gCtlStockAssembly";
            this.gCtlStockAssembly.UseEmbeddedNavigator = true;
            this.gCtlStockAssembly.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailAssembly,
            this.gvSubDetailASMSerialNoTrans,
            this.gvMasterStockAssembly,
            this.gridView41,
            this.gvDetailStockAssembly} );
            // 
            // gvSubDetailAssembly
            // 
            this.gvSubDetailAssembly.GridControl = this.gCtlStockAssembly;
            this.gvSubDetailAssembly.Name = "gvSubDetailAssembly";
            this.gvSubDetailAssembly.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailASMSerialNoTrans
            // 
            this.gvSubDetailASMSerialNoTrans.GridControl = this.gCtlStockAssembly;
            this.gvSubDetailASMSerialNoTrans.Name = "gvSubDetailASMSerialNoTrans";
            this.gvSubDetailASMSerialNoTrans.OptionsBehavior.Editable = false;
            // 
            // gvMasterStockAssembly
            // 
            this.gvMasterStockAssembly.GridControl = this.gCtlStockAssembly;
            this.gvMasterStockAssembly.Name = "gvMasterStockAssembly";
            this.gvMasterStockAssembly.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockAssembly.OptionsBehavior.Editable = false;
            this.gvMasterStockAssembly.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockAssembly.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockAssembly.OptionsView.ShowFooter = true;
            // 
            // gridView41
            // 
            this.gridView41.GridControl = this.gCtlStockAssembly;
            this.gridView41.Name = "gridView41";
            this.gridView41.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView41.OptionsBehavior.Editable = false;
            // 
            // gvDetailSalesQuotation
            // 
            this.gvDetailSalesQuotation.GridControl = this.gCtlSalesQuotation;
            this.gvDetailSalesQuotation.Name = "gvDetailSalesQuotation";
            this.gvDetailSalesQuotation.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailSalesQuotation.OptionsBehavior.Editable = false;
            // 
            // gCtlSalesQuotation
            // 
            resources.ApplyResources(this.gCtlSalesQuotation, "gCtlSalesQuotation");
            this.gCtlSalesQuotation.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSalesQuotation.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSalesQuotation.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSalesQuotation.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSalesQuotation.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode54.LevelTemplate = this.gvDetailSalesQuotation;
            gridLevelNode54.RelationName = "Detail";
            gridLevelNode55.LevelTemplate = this.gvSubDetailQTPackage;
            gridLevelNode55.RelationName = "Package Detail";
            this.gCtlSalesQuotation.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode54,
            gridLevelNode55} );
            this.gCtlSalesQuotation.MainView = this.gvMasterSalesQuotation;
            this.gCtlSalesQuotation.Name = "gCtlSalesQuotation";
            this.gCtlSalesQuotation.UseEmbeddedNavigator = true;
            this.gCtlSalesQuotation.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailQTPackage,
            this.gvMasterSalesQuotation,
            this.gvDetailSalesQuotation} );
            // 
            // gvSubDetailQTPackage
            // 
            this.gvSubDetailQTPackage.GridControl = this.gCtlSalesQuotation;
            this.gvSubDetailQTPackage.Name = "gvSubDetailQTPackage";
            this.gvSubDetailQTPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailQTPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterSalesQuotation
            // 
            this.gvMasterSalesQuotation.GridControl = this.gCtlSalesQuotation;
            this.gvMasterSalesQuotation.Name = "gvMasterSalesQuotation";
            this.gvMasterSalesQuotation.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterSalesQuotation.OptionsBehavior.Editable = false;
            this.gvMasterSalesQuotation.OptionsView.ShowFooter = true;
            // 
            // gvDetailSalesOrder
            // 
            this.gvDetailSalesOrder.GridControl = this.gCtlSalesOrder;
            this.gvDetailSalesOrder.Name = "gvDetailSalesOrder";
            this.gvDetailSalesOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailSalesOrder.OptionsBehavior.Editable = false;
            // 
            // gCtlSalesOrder
            // 
            resources.ApplyResources(this.gCtlSalesOrder, "gCtlSalesOrder");
            this.gCtlSalesOrder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSalesOrder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSalesOrder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSalesOrder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSalesOrder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode56.LevelTemplate = this.gvDetailSalesOrder;
            gridLevelNode56.RelationName = "Detail";
            gridLevelNode57.LevelTemplate = this.gvSubDetailSOPackage;
            gridLevelNode57.RelationName = "Package Detail";
            this.gCtlSalesOrder.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode56,
            gridLevelNode57} );
            this.gCtlSalesOrder.MainView = this.gvMasterSalesOrder;
            this.gCtlSalesOrder.Name = "gCtlSalesOrder";
            this.gCtlSalesOrder.UseEmbeddedNavigator = true;
            this.gCtlSalesOrder.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailSOPackage,
            this.gvMasterSalesOrder,
            this.gvDetailSalesOrder} );
            // 
            // gvSubDetailSOPackage
            // 
            this.gvSubDetailSOPackage.GridControl = this.gCtlSalesOrder;
            this.gvSubDetailSOPackage.Name = "gvSubDetailSOPackage";
            this.gvSubDetailSOPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailSOPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterSalesOrder
            // 
            this.gvMasterSalesOrder.GridControl = this.gCtlSalesOrder;
            this.gvMasterSalesOrder.Name = "gvMasterSalesOrder";
            this.gvMasterSalesOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterSalesOrder.OptionsBehavior.Editable = false;
            this.gvMasterSalesOrder.OptionsView.ShowFooter = true;
            // 
            // gvDetailDeliveryOrder
            // 
            this.gvDetailDeliveryOrder.GridControl = this.gCtlDeliveryOrder;
            this.gvDetailDeliveryOrder.Name = "gvDetailDeliveryOrder";
            this.gvDetailDeliveryOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailDeliveryOrder.OptionsBehavior.Editable = false;
            // 
            // gCtlDeliveryOrder
            // 
            resources.ApplyResources(this.gCtlDeliveryOrder, "gCtlDeliveryOrder");
            this.gCtlDeliveryOrder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlDeliveryOrder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlDeliveryOrder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlDeliveryOrder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlDeliveryOrder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode58.LevelTemplate = this.gvDetailDeliveryOrder;
            gridLevelNode58.RelationName = "Detail";
            gridLevelNode59.LevelTemplate = this.gvSubDetailDOPackage;
            gridLevelNode59.RelationName = "Package Detail";
            gridLevelNode60.LevelTemplate = this.gvSubDetailDOSerialNoTrans;
            gridLevelNode60.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode61.LevelTemplate = this.gvPackageDtlDOSerialNoTrans;
            gridLevelNode61.RelationName = "Serial No Trans Package Detail";
            this.gCtlDeliveryOrder.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode58,
            gridLevelNode59,
            gridLevelNode60,
            gridLevelNode61} );
            this.gCtlDeliveryOrder.MainView = this.gvMasterDeliveryOrder;
            this.gCtlDeliveryOrder.Name = "gCtlDeliveryOrder";
            this.gCtlDeliveryOrder.UseEmbeddedNavigator = true;
            this.gCtlDeliveryOrder.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailDOPackage,
            this.gvSubDetailDOSerialNoTrans,
            this.gvPackageDtlDOSerialNoTrans,
            this.gvMasterDeliveryOrder,
            this.gvDetailDeliveryOrder} );
            // 
            // gvSubDetailDOPackage
            // 
            this.gvSubDetailDOPackage.GridControl = this.gCtlDeliveryOrder;
            this.gvSubDetailDOPackage.Name = "gvSubDetailDOPackage";
            this.gvSubDetailDOPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailDOPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailDOSerialNoTrans
            // 
            this.gvSubDetailDOSerialNoTrans.GridControl = this.gCtlDeliveryOrder;
            this.gvSubDetailDOSerialNoTrans.Name = "gvSubDetailDOSerialNoTrans";
            this.gvSubDetailDOSerialNoTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailDOSerialNoTrans.OptionsBehavior.Editable = false;
            // 
            // gvPackageDtlDOSerialNoTrans
            // 
            this.gvPackageDtlDOSerialNoTrans.GridControl = this.gCtlDeliveryOrder;
            this.gvPackageDtlDOSerialNoTrans.Name = "gvPackageDtlDOSerialNoTrans";
            // 
            // gvMasterDeliveryOrder
            // 
            this.gvMasterDeliveryOrder.GridControl = this.gCtlDeliveryOrder;
            this.gvMasterDeliveryOrder.Name = "gvMasterDeliveryOrder";
            this.gvMasterDeliveryOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDeliveryOrder.OptionsBehavior.Editable = false;
            this.gvMasterDeliveryOrder.OptionsView.ShowFooter = true;
            // 
            // gvDetailSalesInvoice
            // 
            this.gvDetailSalesInvoice.GridControl = this.gCtlSalesInvoice;
            this.gvDetailSalesInvoice.Name = "gvDetailSalesInvoice";
            this.gvDetailSalesInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailSalesInvoice.OptionsBehavior.Editable = false;
            // 
            // gCtlSalesInvoice
            // 
            resources.ApplyResources(this.gCtlSalesInvoice, "gCtlSalesInvoice");
            this.gCtlSalesInvoice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSalesInvoice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSalesInvoice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSalesInvoice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSalesInvoice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode62.LevelTemplate = this.gvDetailSalesInvoice;
            gridLevelNode62.RelationName = "Detail";
            gridLevelNode63.LevelTemplate = this.gvSubDetailIVPackage;
            gridLevelNode63.RelationName = "Package Detail";
            gridLevelNode64.LevelTemplate = this.gvSubDetailIVSerialNoTrans;
            gridLevelNode64.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode65.LevelTemplate = this.gvPackageDtlIVSerialNoTrans;
            gridLevelNode65.RelationName = "Serial No Trans Package Detail";
            this.gCtlSalesInvoice.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode62,
            gridLevelNode63,
            gridLevelNode64,
            gridLevelNode65} );
            this.gCtlSalesInvoice.MainView = this.gvMasterSalesInvoice;
            this.gCtlSalesInvoice.Name = "gCtlSalesInvoice";
            this.gCtlSalesInvoice.UseEmbeddedNavigator = true;
            this.gCtlSalesInvoice.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailIVPackage,
            this.gvSubDetailIVSerialNoTrans,
            this.gvPackageDtlIVSerialNoTrans,
            this.gvMasterSalesInvoice,
            this.gvDetailSalesInvoice} );
            // 
            // gvSubDetailIVPackage
            // 
            this.gvSubDetailIVPackage.GridControl = this.gCtlSalesInvoice;
            this.gvSubDetailIVPackage.Name = "gvSubDetailIVPackage";
            this.gvSubDetailIVPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailIVPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailIVSerialNoTrans
            // 
            this.gvSubDetailIVSerialNoTrans.GridControl = this.gCtlSalesInvoice;
            this.gvSubDetailIVSerialNoTrans.Name = "gvSubDetailIVSerialNoTrans";
            // 
            // gvPackageDtlIVSerialNoTrans
            // 
            this.gvPackageDtlIVSerialNoTrans.GridControl = this.gCtlSalesInvoice;
            this.gvPackageDtlIVSerialNoTrans.Name = "gvPackageDtlIVSerialNoTrans";
            // 
            // gvMasterSalesInvoice
            // 
            this.gvMasterSalesInvoice.GridControl = this.gCtlSalesInvoice;
            this.gvMasterSalesInvoice.Name = "gvMasterSalesInvoice";
            this.gvMasterSalesInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterSalesInvoice.OptionsBehavior.Editable = false;
            this.gvMasterSalesInvoice.OptionsView.ShowFooter = true;
            // 
            // gvDetailCashSale
            // 
            this.gvDetailCashSale.GridControl = this.gCtlCashSale;
            this.gvDetailCashSale.Name = "gvDetailCashSale";
            this.gvDetailCashSale.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailCashSale.OptionsBehavior.Editable = false;
            // 
            // gCtlCashSale
            // 
            resources.ApplyResources(this.gCtlCashSale, "gCtlCashSale");
            this.gCtlCashSale.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlCashSale.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlCashSale.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlCashSale.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlCashSale.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode66.LevelTemplate = this.gvDetailCashSale;
            gridLevelNode66.RelationName = "Detail";
            gridLevelNode67.LevelTemplate = this.gvSubDetailCSPackage;
            gridLevelNode67.RelationName = "Package Detail";
            gridLevelNode68.LevelTemplate = this.gvSubDetailCSSerialNoTrans;
            gridLevelNode68.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode69.LevelTemplate = this.gvPackageDtlCSSerialNoTrans;
            gridLevelNode69.RelationName = "Serial No Trans Package Detail";
            this.gCtlCashSale.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode66,
            gridLevelNode67,
            gridLevelNode68,
            gridLevelNode69} );
            this.gCtlCashSale.MainView = this.gvMasterCashSale;
            this.gCtlCashSale.Name = "gCtlCashSale";
            this.gCtlCashSale.UseEmbeddedNavigator = true;
            this.gCtlCashSale.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailCSPackage,
            this.gvSubDetailCSSerialNoTrans,
            this.gvPackageDtlCSSerialNoTrans,
            this.gvMasterCashSale,
            this.gvDetailCashSale} );
            // 
            // gvSubDetailCSPackage
            // 
            this.gvSubDetailCSPackage.GridControl = this.gCtlCashSale;
            this.gvSubDetailCSPackage.Name = "gvSubDetailCSPackage";
            this.gvSubDetailCSPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailCSPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailCSSerialNoTrans
            // 
            this.gvSubDetailCSSerialNoTrans.GridControl = this.gCtlCashSale;
            this.gvSubDetailCSSerialNoTrans.Name = "gvSubDetailCSSerialNoTrans";
            // 
            // gvPackageDtlCSSerialNoTrans
            // 
            this.gvPackageDtlCSSerialNoTrans.GridControl = this.gCtlCashSale;
            this.gvPackageDtlCSSerialNoTrans.Name = "gvPackageDtlCSSerialNoTrans";
            // 
            // gvMasterCashSale
            // 
            this.gvMasterCashSale.GridControl = this.gCtlCashSale;
            this.gvMasterCashSale.Name = "gvMasterCashSale";
            this.gvMasterCashSale.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCashSale.OptionsBehavior.Editable = false;
            this.gvMasterCashSale.OptionsView.ShowFooter = true;
            // 
            // gvDetailCreditNote
            // 
            this.gvDetailCreditNote.GridControl = this.gCtlCreditNote;
            this.gvDetailCreditNote.Name = "gvDetailCreditNote";
            this.gvDetailCreditNote.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailCreditNote.OptionsBehavior.Editable = false;
            // 
            // gCtlCreditNote
            // 
            resources.ApplyResources(this.gCtlCreditNote, "gCtlCreditNote");
            this.gCtlCreditNote.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlCreditNote.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlCreditNote.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlCreditNote.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlCreditNote.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode70.LevelTemplate = this.gvDetailCreditNote;
            gridLevelNode70.RelationName = "Detail";
            gridLevelNode71.LevelTemplate = this.gvSubDetailCNPackage;
            gridLevelNode71.RelationName = "Package Detail";
            gridLevelNode72.LevelTemplate = this.gvSubDetailCNSerialNoTrans;
            gridLevelNode72.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode73.LevelTemplate = this.gvPackageDtlCNSerialNoTrans;
            gridLevelNode73.RelationName = "Serial No Trans Package Detail";
            this.gCtlCreditNote.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode70,
            gridLevelNode71,
            gridLevelNode72,
            gridLevelNode73} );
            this.gCtlCreditNote.MainView = this.gvMasterCreditNote;
            this.gCtlCreditNote.Name = "gCtlCreditNote";
            this.gCtlCreditNote.UseEmbeddedNavigator = true;
            this.gCtlCreditNote.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailCNPackage,
            this.gvSubDetailCNSerialNoTrans,
            this.gvPackageDtlCNSerialNoTrans,
            this.gvMasterCreditNote,
            this.gvDetailCreditNote} );
            // 
            // gvSubDetailCNPackage
            // 
            this.gvSubDetailCNPackage.GridControl = this.gCtlCreditNote;
            this.gvSubDetailCNPackage.Name = "gvSubDetailCNPackage";
            this.gvSubDetailCNPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailCNPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailCNSerialNoTrans
            // 
            this.gvSubDetailCNSerialNoTrans.GridControl = this.gCtlCreditNote;
            this.gvSubDetailCNSerialNoTrans.Name = "gvSubDetailCNSerialNoTrans";
            // 
            // gvPackageDtlCNSerialNoTrans
            // 
            this.gvPackageDtlCNSerialNoTrans.GridControl = this.gCtlCreditNote;
            this.gvPackageDtlCNSerialNoTrans.Name = "gvPackageDtlCNSerialNoTrans";
            // 
            // gvMasterCreditNote
            // 
            this.gvMasterCreditNote.GridControl = this.gCtlCreditNote;
            this.gvMasterCreditNote.Name = "gvMasterCreditNote";
            this.gvMasterCreditNote.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCreditNote.OptionsBehavior.Editable = false;
            this.gvMasterCreditNote.OptionsView.ShowFooter = true;
            // 
            // gvDetailDebitNote
            // 
            this.gvDetailDebitNote.GridControl = this.gCtlDebitNote;
            this.gvDetailDebitNote.Name = "gvDetailDebitNote";
            this.gvDetailDebitNote.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailDebitNote.OptionsBehavior.Editable = false;
            // 
            // gCtlDebitNote
            // 
            resources.ApplyResources(this.gCtlDebitNote, "gCtlDebitNote");
            this.gCtlDebitNote.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlDebitNote.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlDebitNote.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlDebitNote.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlDebitNote.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode74.LevelTemplate = this.gvDetailDebitNote;
            gridLevelNode74.RelationName = "Detail";
            gridLevelNode75.LevelTemplate = this.gvSubDetailDNPackage;
            gridLevelNode75.RelationName = "Package Detail";
            gridLevelNode76.LevelTemplate = this.gvSubDetailDNSerialNoTrans;
            gridLevelNode76.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode77.LevelTemplate = this.gvPackageDtlDNSerialNoTrans;
            gridLevelNode77.RelationName = "Serial No Trans Package Detail";
            this.gCtlDebitNote.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode74,
            gridLevelNode75,
            gridLevelNode76,
            gridLevelNode77} );
            this.gCtlDebitNote.MainView = this.gvMasterDebitNote;
            this.gCtlDebitNote.Name = "gCtlDebitNote";
            this.gCtlDebitNote.UseEmbeddedNavigator = true;
            this.gCtlDebitNote.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailDNPackage,
            this.gvSubDetailDNSerialNoTrans,
            this.gvPackageDtlDNSerialNoTrans,
            this.gvMasterDebitNote,
            this.gvDetailDebitNote} );
            // 
            // gvSubDetailDNPackage
            // 
            this.gvSubDetailDNPackage.GridControl = this.gCtlDebitNote;
            this.gvSubDetailDNPackage.Name = "gvSubDetailDNPackage";
            this.gvSubDetailDNPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailDNPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailDNSerialNoTrans
            // 
            this.gvSubDetailDNSerialNoTrans.GridControl = this.gCtlDebitNote;
            this.gvSubDetailDNSerialNoTrans.Name = "gvSubDetailDNSerialNoTrans";
            // 
            // gvPackageDtlDNSerialNoTrans
            // 
            this.gvPackageDtlDNSerialNoTrans.GridControl = this.gCtlDebitNote;
            this.gvPackageDtlDNSerialNoTrans.Name = "gvPackageDtlDNSerialNoTrans";
            // 
            // gvMasterDebitNote
            // 
            this.gvMasterDebitNote.GridControl = this.gCtlDebitNote;
            this.gvMasterDebitNote.Name = "gvMasterDebitNote";
            this.gvMasterDebitNote.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDebitNote.OptionsBehavior.Editable = false;
            this.gvMasterDebitNote.OptionsView.ShowFooter = true;
            // 
            // gvDetailCancelSalesOrder
            // 
            this.gvDetailCancelSalesOrder.GridControl = this.gCtlCancelSalesOrder;
            this.gvDetailCancelSalesOrder.Name = "gvDetailCancelSalesOrder";
            this.gvDetailCancelSalesOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailCancelSalesOrder.OptionsBehavior.Editable = false;
            // 
            // gCtlCancelSalesOrder
            // 
            resources.ApplyResources(this.gCtlCancelSalesOrder, "gCtlCancelSalesOrder");
            this.gCtlCancelSalesOrder.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlCancelSalesOrder.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlCancelSalesOrder.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlCancelSalesOrder.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlCancelSalesOrder.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode78.LevelTemplate = this.gvDetailCancelSalesOrder;
            gridLevelNode78.RelationName = "Detail";
            gridLevelNode79.LevelTemplate = this.gvSubDetailXSPackage;
            gridLevelNode79.RelationName = "Package Detail";
            this.gCtlCancelSalesOrder.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode78,
            gridLevelNode79} );
            this.gCtlCancelSalesOrder.MainView = this.gvMasterCancelSalesOrder;
            this.gCtlCancelSalesOrder.Name = "gCtlCancelSalesOrder";
            this.gCtlCancelSalesOrder.UseEmbeddedNavigator = true;
            this.gCtlCancelSalesOrder.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailXSPackage,
            this.gvMasterCancelSalesOrder,
            this.gvDetailCancelSalesOrder} );
            // 
            // gvSubDetailXSPackage
            // 
            this.gvSubDetailXSPackage.GridControl = this.gCtlCancelSalesOrder;
            this.gvSubDetailXSPackage.Name = "gvSubDetailXSPackage";
            this.gvSubDetailXSPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailXSPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterCancelSalesOrder
            // 
            this.gvMasterCancelSalesOrder.GridControl = this.gCtlCancelSalesOrder;
            this.gvMasterCancelSalesOrder.Name = "gvMasterCancelSalesOrder";
            this.gvMasterCancelSalesOrder.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCancelSalesOrder.OptionsBehavior.Editable = false;
            this.gvMasterCancelSalesOrder.OptionsView.ShowFooter = true;
            // 
            // gvDetailDeliveryReturn
            // 
            this.gvDetailDeliveryReturn.GridControl = this.gCtlDeliveryReturn;
            this.gvDetailDeliveryReturn.Name = "gvDetailDeliveryReturn";
            this.gvDetailDeliveryReturn.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailDeliveryReturn.OptionsBehavior.Editable = false;
            // 
            // gCtlDeliveryReturn
            // 
            resources.ApplyResources(this.gCtlDeliveryReturn, "gCtlDeliveryReturn");
            this.gCtlDeliveryReturn.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlDeliveryReturn.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlDeliveryReturn.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlDeliveryReturn.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlDeliveryReturn.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode80.LevelTemplate = this.gvDetailDeliveryReturn;
            gridLevelNode80.RelationName = "Detail";
            gridLevelNode81.LevelTemplate = this.gvSubDetailDRPackage;
            gridLevelNode81.RelationName = "Package Detail";
            gridLevelNode82.LevelTemplate = this.gvSubDetailDRSerialNoTrans;
            gridLevelNode82.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode83.LevelTemplate = this.gvPackageDtlDRSerialNoTrans;
            gridLevelNode83.RelationName = "Serial No Trans Package Detail";
            this.gCtlDeliveryReturn.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode80,
            gridLevelNode81,
            gridLevelNode82,
            gridLevelNode83} );
            this.gCtlDeliveryReturn.MainView = this.gvMasterDeliveryReturn;
            this.gCtlDeliveryReturn.Name = "gCtlDeliveryReturn";
            this.gCtlDeliveryReturn.UseEmbeddedNavigator = true;
            this.gCtlDeliveryReturn.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailDRPackage,
            this.gvSubDetailDRSerialNoTrans,
            this.gvPackageDtlDRSerialNoTrans,
            this.gvMasterDeliveryReturn,
            this.gvDetailDeliveryReturn} );
            // 
            // gvSubDetailDRPackage
            // 
            this.gvSubDetailDRPackage.GridControl = this.gCtlDeliveryReturn;
            this.gvSubDetailDRPackage.Name = "gvSubDetailDRPackage";
            this.gvSubDetailDRPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailDRPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailDRSerialNoTrans
            // 
            this.gvSubDetailDRSerialNoTrans.GridControl = this.gCtlDeliveryReturn;
            this.gvSubDetailDRSerialNoTrans.Name = "gvSubDetailDRSerialNoTrans";
            // 
            // gvPackageDtlDRSerialNoTrans
            // 
            this.gvPackageDtlDRSerialNoTrans.GridControl = this.gCtlDeliveryReturn;
            this.gvPackageDtlDRSerialNoTrans.Name = "gvPackageDtlDRSerialNoTrans";
            // 
            // gvMasterDeliveryReturn
            // 
            this.gvMasterDeliveryReturn.GridControl = this.gCtlDeliveryReturn;
            this.gvMasterDeliveryReturn.Name = "gvMasterDeliveryReturn";
            this.gvMasterDeliveryReturn.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDeliveryReturn.OptionsBehavior.Editable = false;
            this.gvMasterDeliveryReturn.OptionsView.ShowFooter = true;
            // 
            // gvDetailBonusPointRedemption
            // 
            this.gvDetailBonusPointRedemption.GridControl = this.gCtlBonusPointRedemption;
            this.gvDetailBonusPointRedemption.Name = "gvDetailBonusPointRedemption";
            this.gvDetailBonusPointRedemption.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBonusPointRedemption.OptionsBehavior.Editable = false;
            // 
            // gCtlBonusPointRedemption
            // 
            resources.ApplyResources(this.gCtlBonusPointRedemption, "gCtlBonusPointRedemption");
            this.gCtlBonusPointRedemption.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlBonusPointRedemption.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlBonusPointRedemption.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlBonusPointRedemption.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlBonusPointRedemption.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode84.LevelTemplate = this.gvDetailBonusPointRedemption;
            gridLevelNode84.RelationName = "Detail";
            this.gCtlBonusPointRedemption.LevelTree.Nodes.AddRange( new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode84} );
            this.gCtlBonusPointRedemption.MainView = this.gvMasterBonusPointRedemption;
            this.gCtlBonusPointRedemption.Name = "gCtlBonusPointRedemption";
            this.gCtlBonusPointRedemption.UseEmbeddedNavigator = true;
            this.gCtlBonusPointRedemption.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterBonusPointRedemption,
            this.gridView26,
            this.gvDetailBonusPointRedemption} );
            // 
            // gvMasterBonusPointRedemption
            // 
            this.gvMasterBonusPointRedemption.GridControl = this.gCtlBonusPointRedemption;
            this.gvMasterBonusPointRedemption.Name = "gvMasterBonusPointRedemption";
            this.gvMasterBonusPointRedemption.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterBonusPointRedemption.OptionsBehavior.Editable = false;
            this.gvMasterBonusPointRedemption.OptionsView.ShowFooter = true;
            // 
            // gridView26
            // 
            this.gridView26.GridControl = this.gCtlBonusPointRedemption;
            this.gridView26.Name = "gridView26";
            this.gridView26.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView26.OptionsBehavior.Editable = false;
            // 
            // gvDetailRQ
            // 
            this.gvDetailRQ.GridControl = this.gCtlRQ;
            this.gvDetailRQ.Name = "gvDetailRQ";
            this.gvDetailRQ.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailRQ.OptionsBehavior.Editable = false;
            // 
            // gCtlRQ
            // 
            resources.ApplyResources(this.gCtlRQ, "gCtlRQ");
            this.gCtlRQ.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlRQ.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlRQ.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlRQ.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlRQ.EmbeddedNavigator.Buttons.Remove.Visible = false;
        }
    }
}
