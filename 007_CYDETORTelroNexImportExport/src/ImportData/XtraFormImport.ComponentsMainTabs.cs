/*
 * Builds part of the import form's layout and declares the controls it uses. It sets up several
 * read-only master-detail grids: supplier consignment, POS promotion, voucher, auto prompt, fast
 * selection menu and sales agent. It also fills the browse panel, the XML header page with its
 * summary grid, and the nested module tab controls whose document pages each host one grid. Text,
 * size and position come from the form's resource file through ComponentResourceManager, keyed by
 * each control's name string. Every field touched here must already hold an instance before
 * InitializeComponentPart6 runs, because dereferencing a null field such as a grid's LevelTree
 * throws NullReferenceException.
 */
namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    partial class XtraFormImport
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode3 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode4 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode5 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode6 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode7 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode8 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode9 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode10 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode11 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode12 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode13 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode14 = new DevExpress.XtraGrid.GridLevelNode();
            gridLevelNode1.LevelTemplate = this.gvDetailSupplierCsgn;
            gridLevelNode1.RelationName = "Detail";
            gridLevelNode2.LevelTemplate = this.gvSubDetailSupplierCsgnSerialNoTrans;
            gridLevelNode2.RelationName = "Serial No Trans Sub Detail";
            this.gCtlSupplierCsgn.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gCtlSupplierCsgn.MainView = this.gvMasterSupplierCsgn;
            this.gCtlSupplierCsgn.Name = "gCtlSupplierCsgn";
            this.gCtlSupplierCsgn.UseEmbeddedNavigator = true;
            this.gCtlSupplierCsgn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailSupplierCsgnSerialNoTrans,
            this.gvMasterSupplierCsgn,
            this.gridView64,
            this.gridView65,
            this.gridView66,
            this.gvDetailSupplierCsgn});
            this.gvSubDetailSupplierCsgnSerialNoTrans.GridControl = this.gCtlSupplierCsgn;
            this.gvSubDetailSupplierCsgnSerialNoTrans.Name = "gvSubDetailSupplierCsgnSerialNoTrans";
            this.gvMasterSupplierCsgn.GridControl = this.gCtlSupplierCsgn;
            this.gvMasterSupplierCsgn.Name = "gvMasterSupplierCsgn";
            this.gvMasterSupplierCsgn.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterSupplierCsgn.OptionsBehavior.Editable = false;
            this.gvMasterSupplierCsgn.OptionsView.ShowFooter = true;
            this.gridView64.GridControl = this.gCtlSupplierCsgn;
            this.gridView64.Name = "gridView64";
            this.gridView64.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView64.OptionsBehavior.Editable = false;
            this.gridView65.GridControl = this.gCtlSupplierCsgn;
            this.gridView65.Name = "gridView65";
            this.gridView66.GridControl = this.gCtlSupplierCsgn;
            this.gridView66.Name = "gridView66";
            this.gvPromotionDtl.GridControl = this.gctrPosPromotion;
            this.gvPromotionDtl.Name = "gvPromotionDtl";
            this.gvPromotionDtl.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionDtl.OptionsBehavior.Editable = false;
            resources.ApplyResources(this.gctrPosPromotion, "gctrPosPromotion");
            this.gctrPosPromotion.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPosPromotion.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPosPromotion.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPosPromotion.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPosPromotion.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode3.LevelTemplate = this.gvPromotionDtl;
            gridLevelNode3.RelationName = "Level1";
            gridLevelNode4.LevelTemplate = this.gvPromotionItemGroupDtl;
            gridLevelNode4.RelationName = "Level2";
            gridLevelNode5.LevelTemplate = this.gvPromotionItemTypeDtl;
            gridLevelNode5.RelationName = "Level3";
            gridLevelNode6.LevelTemplate = this.gvPromotionMixMatch;
            gridLevelNode6.RelationName = "Level4";
            gridLevelNode7.LevelTemplate = this.gvPromotionMixMatchDtl;
            gridLevelNode7.RelationName = "Level5";
            gridLevelNode8.LevelTemplate = this.gvPromotionPWP;
            gridLevelNode8.RelationName = "Level8";
            gridLevelNode9.LevelTemplate = this.gvPromotionPWPDtl;
            gridLevelNode9.RelationName = "Level9";
            this.gctrPosPromotion.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3,
            gridLevelNode4,
            gridLevelNode5,
            gridLevelNode6,
            gridLevelNode7,
            gridLevelNode8,
            gridLevelNode9});
            this.gctrPosPromotion.MainView = this.gvPromotion;
            this.gctrPosPromotion.Name = "gctrPosPromotion";
            this.gctrPosPromotion.UseEmbeddedNavigator = true;
            this.gctrPosPromotion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPromotionItemGroupDtl,
            this.gvPromotionItemTypeDtl,
            this.gvPromotionMixMatch,
            this.gvPromotionMixMatchDtl,
            this.gvPromotionPWP,
            this.gvPromotionPWPDtl,
            this.gvPromotion,
            this.gridView62,
            this.gvPromotionDtl});
            this.gvPromotionItemGroupDtl.GridControl = this.gctrPosPromotion;
            this.gvPromotionItemGroupDtl.Name = "gvPromotionItemGroupDtl";
            this.gvPromotionItemGroupDtl.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionItemGroupDtl.OptionsBehavior.Editable = false;
            this.gvPromotionItemTypeDtl.GridControl = this.gctrPosPromotion;
            this.gvPromotionItemTypeDtl.Name = "gvPromotionItemTypeDtl";
            this.gvPromotionItemTypeDtl.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionItemTypeDtl.OptionsBehavior.Editable = false;
            this.gvPromotionMixMatch.GridControl = this.gctrPosPromotion;
            this.gvPromotionMixMatch.Name = "gvPromotionMixMatch";
            this.gvPromotionMixMatch.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionMixMatch.OptionsBehavior.Editable = false;
            this.gvPromotionMixMatchDtl.GridControl = this.gctrPosPromotion;
            this.gvPromotionMixMatchDtl.Name = "gvPromotionMixMatchDtl";
            this.gvPromotionMixMatchDtl.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionMixMatchDtl.OptionsBehavior.Editable = false;
            this.gvPromotionPWP.GridControl = this.gctrPosPromotion;
            this.gvPromotionPWP.Name = "gvPromotionPWP";
            this.gvPromotionPWP.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionPWP.OptionsBehavior.Editable = false;
            this.gvPromotionPWPDtl.GridControl = this.gctrPosPromotion;
            this.gvPromotionPWPDtl.Name = "gvPromotionPWPDtl";
            this.gvPromotionPWPDtl.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotionPWPDtl.OptionsBehavior.Editable = false;
            this.gvPromotion.GridControl = this.gctrPosPromotion;
            this.gvPromotion.Name = "gvPromotion";
            this.gvPromotion.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPromotion.OptionsBehavior.Editable = false;
            this.gridView62.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn28});
            this.gridView62.GridControl = this.gctrPosPromotion;
            this.gridView62.Name = "gridView62";
            resources.ApplyResources(this.gridColumn28, "gridColumn28");
            this.gridColumn28.Name = "gridColumn28";
            this.gvVoucherDetail.GridControl = this.gCtlPosVoucher;
            this.gvVoucherDetail.Name = "gvVoucherDetail";
            this.gvVoucherDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvVoucherDetail.OptionsBehavior.Editable = false;
            resources.ApplyResources(this.gCtlPosVoucher, "gCtlPosVoucher");
            this.gCtlPosVoucher.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosVoucher.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosVoucher.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosVoucher.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosVoucher.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode10.LevelTemplate = this.gvVoucherDetail;
            gridLevelNode10.RelationName = "Level1";
            gridLevelNode11.LevelTemplate = this.gvVoucherLocation;
            gridLevelNode11.RelationName = "Level2";
            this.gCtlPosVoucher.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode10,
            gridLevelNode11});
            this.gCtlPosVoucher.MainView = this.gvPosVoucher;
            this.gCtlPosVoucher.Name = "gCtlPosVoucher";
            this.gCtlPosVoucher.UseEmbeddedNavigator = true;
            this.gCtlPosVoucher.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVoucherLocation,
            this.gvPosVoucher,
            this.gridView70,
            this.gvVoucherDetail});
            this.gvVoucherLocation.GridControl = this.gCtlPosVoucher;
            this.gvVoucherLocation.Name = "gvVoucherLocation";
            this.gvVoucherLocation.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvVoucherLocation.OptionsBehavior.Editable = false;
            this.gvPosVoucher.GridControl = this.gCtlPosVoucher;
            this.gvPosVoucher.Name = "gvPosVoucher";
            this.gvPosVoucher.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosVoucher.OptionsBehavior.Editable = false;
            this.gridView70.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn54});
            this.gridView70.GridControl = this.gCtlPosVoucher;
            this.gridView70.Name = "gridView70";
            resources.ApplyResources(this.gridColumn54, "gridColumn54");
            this.gridColumn54.Name = "gridColumn54";
            this.gvAutoPromptDetail.GridControl = this.gCtlPosAutoPrompt;
            this.gvAutoPromptDetail.Name = "gvAutoPromptDetail";
            this.gvAutoPromptDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvAutoPromptDetail.OptionsBehavior.Editable = false;
            resources.ApplyResources(this.gCtlPosAutoPrompt, "gCtlPosAutoPrompt");
            this.gCtlPosAutoPrompt.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosAutoPrompt.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosAutoPrompt.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosAutoPrompt.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosAutoPrompt.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode12.LevelTemplate = this.gvAutoPromptDetail;
            gridLevelNode12.RelationName = "Level1";
            this.gCtlPosAutoPrompt.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode12});
            this.gCtlPosAutoPrompt.MainView = this.gvPosAutoPrompt;
            this.gCtlPosAutoPrompt.Name = "gCtlPosAutoPrompt";
            this.gCtlPosAutoPrompt.UseEmbeddedNavigator = true;
            this.gCtlPosAutoPrompt.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosAutoPrompt,
            this.gridView72,
            this.gvAutoPromptDetail});
            this.gvPosAutoPrompt.GridControl = this.gCtlPosAutoPrompt;
            this.gvPosAutoPrompt.Name = "gvPosAutoPrompt";
            this.gvPosAutoPrompt.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosAutoPrompt.OptionsBehavior.Editable = false;
            this.gridView72.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn56});
            this.gridView72.GridControl = this.gCtlPosAutoPrompt;
            this.gridView72.Name = "gridView72";
            resources.ApplyResources(this.gridColumn56, "gridColumn56");
            this.gridColumn56.Name = "gridColumn56";
            this.gvPosSubMenu.GridControl = this.gCtlPosFastSelectionMenu;
            this.gvPosSubMenu.Name = "gvPosSubMenu";
            this.gvPosSubMenu.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosSubMenu.OptionsBehavior.Editable = false;
            resources.ApplyResources(this.gCtlPosFastSelectionMenu, "gCtlPosFastSelectionMenu");
            this.gCtlPosFastSelectionMenu.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosFastSelectionMenu.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosFastSelectionMenu.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosFastSelectionMenu.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosFastSelectionMenu.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode13.LevelTemplate = this.gvPosSubMenu;
            gridLevelNode13.RelationName = "Level1";
            gridLevelNode14.LevelTemplate = this.gvPosSubMenuItem;
            gridLevelNode14.RelationName = "Level2";
            this.gCtlPosFastSelectionMenu.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode13,
            gridLevelNode14});
            this.gCtlPosFastSelectionMenu.MainView = this.gvPosMenu;
            this.gCtlPosFastSelectionMenu.Name = "gCtlPosFastSelectionMenu";
            this.gCtlPosFastSelectionMenu.UseEmbeddedNavigator = true;
            this.gCtlPosFastSelectionMenu.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosSubMenuItem,
            this.gvPosMenu,
            this.gridView74,
            this.gvPosSubMenu});
            this.gvPosSubMenuItem.GridControl = this.gCtlPosFastSelectionMenu;
            this.gvPosSubMenuItem.Name = "gvPosSubMenuItem";
            this.gvPosSubMenuItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosSubMenuItem.OptionsBehavior.Editable = false;
            this.gvPosMenu.GridControl = this.gCtlPosFastSelectionMenu;
            this.gvPosMenu.Name = "gvPosMenu";
            this.gvPosMenu.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosMenu.OptionsBehavior.Editable = false;
            this.gridView74.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn58});
            this.gridView74.GridControl = this.gCtlPosFastSelectionMenu;
            this.gridView74.Name = "gridView74";
            resources.ApplyResources(this.gridColumn58, "gridColumn58");
            this.gridColumn58.Name = "gridColumn58";
            resources.ApplyResources(this.gCtlMasSalesAgent, "gCtlMasSalesAgent");
            this.gCtlMasSalesAgent.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasSalesAgent.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasSalesAgent.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasSalesAgent.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasSalesAgent.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasSalesAgent.MainView = this.gvMasterSalesAgent;
            this.gCtlMasSalesAgent.Name = "gCtlMasSalesAgent";
            this.gCtlMasSalesAgent.UseEmbeddedNavigator = true;
            this.gCtlMasSalesAgent.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterSalesAgent,
            this.gridView4});
            this.gvMasterSalesAgent.GridControl = this.gCtlMasSalesAgent;
            this.gvMasterSalesAgent.Name = "gvMasterSalesAgent";
            this.gvMasterSalesAgent.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterSalesAgent.OptionsBehavior.Editable = false;
            this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4});
            this.gridView4.GridControl = this.gCtlMasSalesAgent;
            this.gridView4.Name = "gridView4";
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.Name = "gridColumn4";
            this.panBrowse.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBrowse.Controls.Add(this.simpleButton1);
            this.panBrowse.Controls.Add(this.labelControl13);
            this.panBrowse.Controls.Add(this.labelControl11);
            this.panBrowse.Controls.Add(this.labelControl10);
            this.panBrowse.Controls.Add(this.txtedtFilename);
            this.panBrowse.Controls.Add(this.sBtnLoad);
            resources.ApplyResources(this.panBrowse, "panBrowse");
            this.panBrowse.Name = "panBrowse";
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            resources.ApplyResources(this.txtedtFilename, "txtedtFilename");
            this.txtedtFilename.Name = "txtedtFilename";
            resources.ApplyResources(this.sBtnLoad, "sBtnLoad");
            this.sBtnLoad.Name = "sBtnLoad";
            this.sBtnLoad.Click += new System.EventHandler(this.sBtnLoad_Click);
            this.panData.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panData.Controls.Add(this.xtraTabCtlMain);
            resources.ApplyResources(this.panData, "panData");
            this.panData.Name = "panData";
            resources.ApplyResources(this.xtraTabCtlMain, "xtraTabCtlMain");
            this.xtraTabCtlMain.Name = "xtraTabCtlMain";
            this.xtraTabCtlMain.SelectedTabPage = this.xtraTabPgXMLInfo;
            this.xtraTabCtlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgXMLInfo,
            this.xtraTabPgGL,
            this.xtraTabPgAR,
            this.xtraTabPgAP,
            this.xtraTabPgStock,
            this.xtraTabPgSales,
            this.xtraTabPgPurchase,
            this.xtraTabPgDocumentMaster,
            this.xtraTabPgPos});
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtCompletedVersion);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl14);
            this.xtraTabPgXMLInfo.Controls.Add(this.gCtlSummary);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl8);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtActualDataStartDate);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl9);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtFiscalYearStartDate);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtCreatedApplication);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl3);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl1);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl2);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtProduct);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtCreatedBy);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtVersion);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtCreatedDateTime);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl6);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl7);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl4);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtRemark);
            this.xtraTabPgXMLInfo.Controls.Add(this.labelControl5);
            this.xtraTabPgXMLInfo.Controls.Add(this.txtedtCompany);
            this.xtraTabPgXMLInfo.Name = "xtraTabPgXMLInfo";
            resources.ApplyResources(this.xtraTabPgXMLInfo, "xtraTabPgXMLInfo");
            resources.ApplyResources(this.txtedtCompletedVersion, "txtedtCompletedVersion");
            this.txtedtCompletedVersion.Name = "txtedtCompletedVersion";
            this.txtedtCompletedVersion.Properties.ReadOnly = true;
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Name = "labelControl14";
            resources.ApplyResources(this.gCtlSummary, "gCtlSummary");
            this.gCtlSummary.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSummary.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSummary.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSummary.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSummary.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlSummary.MainView = this.bandedGridView1;
            this.gCtlSummary.Name = "gCtlSummary";
            this.gCtlSummary.UseEmbeddedNavigator = true;
            this.gCtlSummary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView1});
            this.bandedGridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("bandedGridView1.Appearance.FocusedRow.BackColor")));
            this.bandedGridView1.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("bandedGridView1.Appearance.FocusedRow.BackColor2")));
            this.bandedGridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("bandedGridView1.Appearance.FocusedRow.ForeColor")));
            this.bandedGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bandedGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.bandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand3,
            this.gridBand2});
            this.bandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colDocType,
            this.colCancelDocCount,
            this.colUnCancelledDocCount,
            this.colCancelDocTotal,
            this.colUnCancelledDocTotal});
            this.bandedGridView1.GridControl = this.gCtlSummary;
            this.bandedGridView1.Name = "bandedGridView1";
            this.bandedGridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.bandedGridView1.OptionsBehavior.Editable = false;
            this.bandedGridView1.OptionsView.EnableAppearanceOddRow = true;
            this.bandedGridView1.OptionsView.ShowGroupPanel = false;
            this.gridBand1.Columns.Add(this.colDocType);
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.OptionsBand.ShowInCustomizationForm = false;
            this.gridBand1.VisibleIndex = 0;
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            resources.ApplyResources(this.gridBand3, "gridBand3");
            this.gridBand3.Columns.Add(this.colUnCancelledDocCount);
            this.gridBand3.Columns.Add(this.colUnCancelledDocTotal);
            this.gridBand3.VisibleIndex = 1;
            resources.ApplyResources(this.colUnCancelledDocCount, "colUnCancelledDocCount");
            this.colUnCancelledDocCount.FieldName = "UncancelledDocCount";
            this.colUnCancelledDocCount.Name = "colUnCancelledDocCount";
            resources.ApplyResources(this.colUnCancelledDocTotal, "colUnCancelledDocTotal");
            this.colUnCancelledDocTotal.FieldName = "UncancelledDocTotal";
            this.colUnCancelledDocTotal.Name = "colUnCancelledDocTotal";
            resources.ApplyResources(this.gridBand2, "gridBand2");
            this.gridBand2.Columns.Add(this.colCancelDocCount);
            this.gridBand2.Columns.Add(this.colCancelDocTotal);
            this.gridBand2.VisibleIndex = 2;
            resources.ApplyResources(this.colCancelDocCount, "colCancelDocCount");
            this.colCancelDocCount.FieldName = "CancelledDocCount";
            this.colCancelDocCount.Name = "colCancelDocCount";
            resources.ApplyResources(this.colCancelDocTotal, "colCancelDocTotal");
            this.colCancelDocTotal.FieldName = "CancelledDocTotal";
            this.colCancelDocTotal.Name = "colCancelDocTotal";
            this.colCancelDocTotal.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            resources.ApplyResources(this.txtedtActualDataStartDate, "txtedtActualDataStartDate");
            this.txtedtActualDataStartDate.Name = "txtedtActualDataStartDate";
            this.txtedtActualDataStartDate.Properties.ReadOnly = true;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            resources.ApplyResources(this.txtedtFiscalYearStartDate, "txtedtFiscalYearStartDate");
            this.txtedtFiscalYearStartDate.Name = "txtedtFiscalYearStartDate";
            this.txtedtFiscalYearStartDate.Properties.ReadOnly = true;
            resources.ApplyResources(this.txtedtCreatedApplication, "txtedtCreatedApplication");
            this.txtedtCreatedApplication.Name = "txtedtCreatedApplication";
            this.txtedtCreatedApplication.Properties.ReadOnly = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            resources.ApplyResources(this.txtedtProduct, "txtedtProduct");
            this.txtedtProduct.Name = "txtedtProduct";
            this.txtedtProduct.Properties.ReadOnly = true;
            resources.ApplyResources(this.txtedtCreatedBy, "txtedtCreatedBy");
            this.txtedtCreatedBy.Name = "txtedtCreatedBy";
            this.txtedtCreatedBy.Properties.ReadOnly = true;
            resources.ApplyResources(this.txtedtVersion, "txtedtVersion");
            this.txtedtVersion.Name = "txtedtVersion";
            this.txtedtVersion.Properties.ReadOnly = true;
            resources.ApplyResources(this.txtedtCreatedDateTime, "txtedtCreatedDateTime");
            this.txtedtCreatedDateTime.Name = "txtedtCreatedDateTime";
            this.txtedtCreatedDateTime.Properties.ReadOnly = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            resources.ApplyResources(this.txtedtRemark, "txtedtRemark");
            this.txtedtRemark.Name = "txtedtRemark";
            this.txtedtRemark.Properties.ReadOnly = true;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            resources.ApplyResources(this.txtedtCompany, "txtedtCompany");
            this.txtedtCompany.Name = "txtedtCompany";
            this.txtedtCompany.Properties.ReadOnly = true;
            this.xtraTabPgGL.Controls.Add(this.xtraTabCtlGL);
            this.xtraTabPgGL.Name = "xtraTabPgGL";
            resources.ApplyResources(this.xtraTabPgGL, "xtraTabPgGL");
            resources.ApplyResources(this.xtraTabCtlGL, "xtraTabCtlGL");
            this.xtraTabCtlGL.Name = "xtraTabCtlGL";
            this.xtraTabCtlGL.SelectedTabPage = this.xtraTabPgDocGLCashBook;
            this.xtraTabCtlGL.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocGLCashBook,
            this.xtraTabPgDocGLJE});
            this.xtraTabPgDocGLCashBook.Controls.Add(this.gCtlGLCashBook);
            this.xtraTabPgDocGLCashBook.Name = "xtraTabPgDocGLCashBook";
            this.xtraTabPgDocGLCashBook.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocGLCashBook, "xtraTabPgDocGLCashBook");
            this.xtraTabPgDocGLJE.Controls.Add(this.gCtlGLJE);
            this.xtraTabPgDocGLJE.Name = "xtraTabPgDocGLJE";
            this.xtraTabPgDocGLJE.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocGLJE, "xtraTabPgDocGLJE");
            this.xtraTabPgAR.Controls.Add(this.xtraTabCtlAR);
            this.xtraTabPgAR.Name = "xtraTabPgAR";
            resources.ApplyResources(this.xtraTabPgAR, "xtraTabPgAR");
            resources.ApplyResources(this.xtraTabCtlAR, "xtraTabCtlAR");
            this.xtraTabCtlAR.Name = "xtraTabCtlAR";
            this.xtraTabCtlAR.SelectedTabPage = this.xtraTabPgDocARInvoice;
            this.xtraTabCtlAR.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocARInvoice,
            this.xtraTabPgDocARPayment,
            this.xtraTabPgDocARDN,
            this.xtraTabPgDocARCN,
            this.xtraTabPgDocARRefund,
            this.xtraTabPgDocARDeposit,
            this.xtraTabPgDocARAPContra});
            this.xtraTabPgDocARInvoice.Controls.Add(this.gCtlARInvoice);
            this.xtraTabPgDocARInvoice.Name = "xtraTabPgDocARInvoice";
            this.xtraTabPgDocARInvoice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARInvoice, "xtraTabPgDocARInvoice");
            this.xtraTabPgDocARPayment.Controls.Add(this.gCtlARPayment);
            this.xtraTabPgDocARPayment.Name = "xtraTabPgDocARPayment";
            this.xtraTabPgDocARPayment.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARPayment, "xtraTabPgDocARPayment");
            this.xtraTabPgDocARDN.Controls.Add(this.gCtlARDN);
            this.xtraTabPgDocARDN.Name = "xtraTabPgDocARDN";
            this.xtraTabPgDocARDN.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARDN, "xtraTabPgDocARDN");
            this.xtraTabPgDocARCN.Controls.Add(this.gCtlARCN);
            this.xtraTabPgDocARCN.Name = "xtraTabPgDocARCN";
            this.xtraTabPgDocARCN.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARCN, "xtraTabPgDocARCN");
            this.xtraTabPgDocARRefund.Controls.Add(this.gCtlARRefund);
            this.xtraTabPgDocARRefund.Name = "xtraTabPgDocARRefund";
            this.xtraTabPgDocARRefund.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARRefund, "xtraTabPgDocARRefund");
            this.xtraTabPgDocARDeposit.Controls.Add(this.gCtlARDeposit);
            this.xtraTabPgDocARDeposit.Name = "xtraTabPgDocARDeposit";
            this.xtraTabPgDocARDeposit.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARDeposit, "xtraTabPgDocARDeposit");
            this.xtraTabPgDocARAPContra.Controls.Add(this.gCtlARAPContra);
            this.xtraTabPgDocARAPContra.Name = "xtraTabPgDocARAPContra";
            this.xtraTabPgDocARAPContra.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocARAPContra, "xtraTabPgDocARAPContra");
            this.xtraTabPgAP.Controls.Add(this.xtraTabCtlAP);
            this.xtraTabPgAP.Name = "xtraTabPgAP";
            resources.ApplyResources(this.xtraTabPgAP, "xtraTabPgAP");
            resources.ApplyResources(this.xtraTabCtlAP, "xtraTabCtlAP");
            this.xtraTabCtlAP.Name = "xtraTabCtlAP";
            this.xtraTabCtlAP.SelectedTabPage = this.xtraTabPgDocAPInvoice;
            this.xtraTabCtlAP.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocAPInvoice,
            this.xtraTabPgDocAPPayment,
            this.xtraTabPgDocAPDN,
            this.xtraTabPgDocAPCN,
            this.xtraTabPgDocAPRefund,
            this.xtraTabPgDocAPDeposit});
            this.xtraTabPgDocAPInvoice.Controls.Add(this.gCtlAPInvoice);
            this.xtraTabPgDocAPInvoice.Name = "xtraTabPgDocAPInvoice";
            this.xtraTabPgDocAPInvoice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPInvoice, "xtraTabPgDocAPInvoice");
            this.xtraTabPgDocAPPayment.Controls.Add(this.gCtlAPPayment);
            this.xtraTabPgDocAPPayment.Name = "xtraTabPgDocAPPayment";
            this.xtraTabPgDocAPPayment.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPPayment, "xtraTabPgDocAPPayment");
            this.xtraTabPgDocAPDN.Controls.Add(this.gCtlAPDN);
            this.xtraTabPgDocAPDN.Name = "xtraTabPgDocAPDN";
            this.xtraTabPgDocAPDN.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPDN, "xtraTabPgDocAPDN");
            this.xtraTabPgDocAPCN.Controls.Add(this.gCtlAPCN);
            this.xtraTabPgDocAPCN.Name = "xtraTabPgDocAPCN";
            this.xtraTabPgDocAPCN.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPCN, "xtraTabPgDocAPCN");
            this.xtraTabPgDocAPRefund.Controls.Add(this.gCtlAPRefund);
            this.xtraTabPgDocAPRefund.Name = "xtraTabPgDocAPRefund";
            this.xtraTabPgDocAPRefund.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPRefund, "xtraTabPgDocAPRefund");
            this.xtraTabPgDocAPDeposit.Controls.Add(this.gCtlAPDeposit);
            this.xtraTabPgDocAPDeposit.Name = "xtraTabPgDocAPDeposit";
            this.xtraTabPgDocAPDeposit.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocAPDeposit, "xtraTabPgDocAPDeposit");
            this.xtraTabPgStock.Controls.Add(this.xtraTabCtlStock);
            this.xtraTabPgStock.Name = "xtraTabPgStock";
            resources.ApplyResources(this.xtraTabPgStock, "xtraTabPgStock");
            resources.ApplyResources(this.xtraTabCtlStock, "xtraTabCtlStock");
            this.xtraTabCtlStock.Name = "xtraTabCtlStock";
            this.xtraTabCtlStock.SelectedTabPage = this.xtraTabPgDocStockAdjustment;
            this.xtraTabCtlStock.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocStockAdjustment,
            this.xtraTabPgDocStockIssue,
            this.xtraTabPgDocStockReceive,
            this.xtraTabPgDocStockWriteOff,
            this.xtraTabPgDocStockUOMConversion,
            this.xtraTabPgDocStockUpdateCost,
            this.xtraTabPgDocStockTransfer,
            this.xtraTabPgDocStockBOMOptional,
            this.xtraTabPgDocStockAssemblyOrder,
            this.xtraTabPgDocStockAssembly});
            this.xtraTabPgDocStockAdjustment.Controls.Add(this.gCtlStockAdjustment);
            this.xtraTabPgDocStockAdjustment.Name = "xtraTabPgDocStockAdjustment";
            this.xtraTabPgDocStockAdjustment.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockAdjustment, "xtraTabPgDocStockAdjustment");
            this.xtraTabPgDocStockIssue.Controls.Add(this.gCtlStockIssue);
            this.xtraTabPgDocStockIssue.Name = "xtraTabPgDocStockIssue";
            this.xtraTabPgDocStockIssue.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockIssue, "xtraTabPgDocStockIssue");
            this.xtraTabPgDocStockReceive.Controls.Add(this.gCtlStockReceive);
            this.xtraTabPgDocStockReceive.Name = "xtraTabPgDocStockReceive";
            this.xtraTabPgDocStockReceive.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockReceive, "xtraTabPgDocStockReceive");
            this.xtraTabPgDocStockWriteOff.Controls.Add(this.gCtlStockWriteOff);
            this.xtraTabPgDocStockWriteOff.Name = "xtraTabPgDocStockWriteOff";
            this.xtraTabPgDocStockWriteOff.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockWriteOff, "xtraTabPgDocStockWriteOff");
            this.xtraTabPgDocStockUOMConversion.Controls.Add(this.gCtlStockUOMConversion);
            this.xtraTabPgDocStockUOMConversion.Name = "xtraTabPgDocStockUOMConversion";
            this.xtraTabPgDocStockUOMConversion.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockUOMConversion, "xtraTabPgDocStockUOMConversion");
            this.xtraTabPgDocStockUpdateCost.Controls.Add(this.gCtlStockUpdateCost);
            this.xtraTabPgDocStockUpdateCost.Name = "xtraTabPgDocStockUpdateCost";
            this.xtraTabPgDocStockUpdateCost.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockUpdateCost, "xtraTabPgDocStockUpdateCost");
            this.xtraTabPgDocStockTransfer.Controls.Add(this.gCtlStockTransfer);
            this.xtraTabPgDocStockTransfer.Name = "xtraTabPgDocStockTransfer";
            this.xtraTabPgDocStockTransfer.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockTransfer, "xtraTabPgDocStockTransfer");
            this.xtraTabPgDocStockBOMOptional.Controls.Add(this.gCtlStockBOMOptional);
            this.xtraTabPgDocStockBOMOptional.Name = "xtraTabPgDocStockBOMOptional";
            this.xtraTabPgDocStockBOMOptional.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockBOMOptional, "xtraTabPgDocStockBOMOptional");
            this.xtraTabPgDocStockAssemblyOrder.Controls.Add(this.gCtlStockAssemblyOrder);
            this.xtraTabPgDocStockAssemblyOrder.Name = "xtraTabPgDocStockAssemblyOrder";
            this.xtraTabPgDocStockAssemblyOrder.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockAssemblyOrder, "xtraTabPgDocStockAssemblyOrder");
            this.xtraTabPgDocStockAssembly.Controls.Add(this.gCtlStockAssembly);
            this.xtraTabPgDocStockAssembly.Name = "xtraTabPgDocStockAssembly";
            this.xtraTabPgDocStockAssembly.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocStockAssembly, "xtraTabPgDocStockAssembly");
            this.xtraTabPgSales.Controls.Add(this.xtraTabCtlSales);
            this.xtraTabPgSales.Name = "xtraTabPgSales";
            resources.ApplyResources(this.xtraTabPgSales, "xtraTabPgSales");
            resources.ApplyResources(this.xtraTabCtlSales, "xtraTabCtlSales");
            this.xtraTabCtlSales.Name = "xtraTabCtlSales";
            this.xtraTabCtlSales.SelectedTabPage = this.xtraTabPgDocSalesQuotation;
            this.xtraTabCtlSales.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocSalesQuotation,
            this.xtraTabPgDocSalesOrder,
            this.xtraTabPgDocDeliveryOrder,
            this.xtraTabPgDocSalesInvoice,
            this.xtraTabPgDocCashSale,
            this.xtraTabPgDocCreditNote,
            this.xtraTabPgDocDebitNote,
            this.xtraTabPgDocCancelSalesOrder,
            this.xtraTabPgDocDeliveryReturn,
            this.xtraTabPgDocBonusPointRedemption,
            this.xtraTabPgDocCsgn});
            this.xtraTabPgDocSalesQuotation.Controls.Add(this.gCtlSalesQuotation);
            this.xtraTabPgDocSalesQuotation.Name = "xtraTabPgDocSalesQuotation";
            this.xtraTabPgDocSalesQuotation.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocSalesQuotation, "xtraTabPgDocSalesQuotation");
            this.xtraTabPgDocSalesOrder.Controls.Add(this.gCtlSalesOrder);
            this.xtraTabPgDocSalesOrder.Name = "xtraTabPgDocSalesOrder";
            this.xtraTabPgDocSalesOrder.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocSalesOrder, "xtraTabPgDocSalesOrder");
            this.xtraTabPgDocDeliveryOrder.Controls.Add(this.gCtlDeliveryOrder);
            this.xtraTabPgDocDeliveryOrder.Name = "xtraTabPgDocDeliveryOrder";
            this.xtraTabPgDocDeliveryOrder.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocDeliveryOrder, "xtraTabPgDocDeliveryOrder");
            this.xtraTabPgDocSalesInvoice.Controls.Add(this.gCtlSalesInvoice);
            this.xtraTabPgDocSalesInvoice.Name = "xtraTabPgDocSalesInvoice";
            this.xtraTabPgDocSalesInvoice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocSalesInvoice, "xtraTabPgDocSalesInvoice");
            this.xtraTabPgDocCashSale.Controls.Add(this.gCtlCashSale);
            this.xtraTabPgDocCashSale.Name = "xtraTabPgDocCashSale";
            this.xtraTabPgDocCashSale.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocCashSale, "xtraTabPgDocCashSale");
            this.xtraTabPgDocCreditNote.Controls.Add(this.gCtlCreditNote);
            this.xtraTabPgDocCreditNote.Name = "xtraTabPgDocCreditNote";
            this.xtraTabPgDocCreditNote.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocCreditNote, "xtraTabPgDocCreditNote");
            this.xtraTabPgDocDebitNote.Controls.Add(this.gCtlDebitNote);
            this.xtraTabPgDocDebitNote.Name = "xtraTabPgDocDebitNote";
            this.xtraTabPgDocDebitNote.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocDebitNote, "xtraTabPgDocDebitNote");
            this.xtraTabPgDocCancelSalesOrder.Controls.Add(this.gCtlCancelSalesOrder);
            this.xtraTabPgDocCancelSalesOrder.Name = "xtraTabPgDocCancelSalesOrder";
            this.xtraTabPgDocCancelSalesOrder.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocCancelSalesOrder, "xtraTabPgDocCancelSalesOrder");
            this.xtraTabPgDocDeliveryReturn.Controls.Add(this.gCtlDeliveryReturn);
            this.xtraTabPgDocDeliveryReturn.Name = "xtraTabPgDocDeliveryReturn";
            this.xtraTabPgDocDeliveryReturn.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocDeliveryReturn, "xtraTabPgDocDeliveryReturn");
            this.xtraTabPgDocBonusPointRedemption.Controls.Add(this.gCtlBonusPointRedemption);
            this.xtraTabPgDocBonusPointRedemption.Name = "xtraTabPgDocBonusPointRedemption";
            this.xtraTabPgDocBonusPointRedemption.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocBonusPointRedemption, "xtraTabPgDocBonusPointRedemption");
            this.xtraTabPgDocCsgn.Controls.Add(this.gCtlCsgn);
            this.xtraTabPgDocCsgn.Name = "xtraTabPgDocCsgn";
            resources.ApplyResources(this.xtraTabPgDocCsgn, "xtraTabPgDocCsgn");
            this.xtraTabPgPurchase.Controls.Add(this.xtraTabCtlPurchase);
            this.xtraTabPgPurchase.Name = "xtraTabPgPurchase";
            resources.ApplyResources(this.xtraTabPgPurchase, "xtraTabPgPurchase");
            resources.ApplyResources(this.xtraTabCtlPurchase, "xtraTabCtlPurchase");
            this.xtraTabCtlPurchase.Name = "xtraTabCtlPurchase";
            this.xtraTabCtlPurchase.SelectedTabPage = this.xtraTabPgDocRequestQuotation;
            this.xtraTabCtlPurchase.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgDocRequestQuotation,
            this.xtraTabPgDocPurchaseOrder,
            this.xtraTabPgDocGoodsReceivedNote,
            this.xtraTabPgDocPurchaseInvoice,
            this.xtraTabPgDocCashPurchase,
            this.xtraTabPgDocPurchaseReturn,
            this.xtraTabPgDocCancelPO,
            this.xtraTabPgDocGoodsReturn,
            this.xtraTabPageDocSupplierCsgn});
            this.xtraTabPgDocRequestQuotation.Controls.Add(this.gCtlRQ);
            this.xtraTabPgDocRequestQuotation.Name = "xtraTabPgDocRequestQuotation";
            this.xtraTabPgDocRequestQuotation.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocRequestQuotation, "xtraTabPgDocRequestQuotation");
            this.xtraTabPgDocPurchaseOrder.Controls.Add(this.gCtlPO);
            this.xtraTabPgDocPurchaseOrder.Name = "xtraTabPgDocPurchaseOrder";
            this.xtraTabPgDocPurchaseOrder.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocPurchaseOrder, "xtraTabPgDocPurchaseOrder");
            this.xtraTabPgDocGoodsReceivedNote.Controls.Add(this.gCtlGR);
            this.xtraTabPgDocGoodsReceivedNote.Name = "xtraTabPgDocGoodsReceivedNote";
            this.xtraTabPgDocGoodsReceivedNote.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocGoodsReceivedNote, "xtraTabPgDocGoodsReceivedNote");
            this.xtraTabPgDocPurchaseInvoice.Controls.Add(this.gCtlPI);
            this.xtraTabPgDocPurchaseInvoice.Name = "xtraTabPgDocPurchaseInvoice";
            this.xtraTabPgDocPurchaseInvoice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocPurchaseInvoice, "xtraTabPgDocPurchaseInvoice");
            this.xtraTabPgDocCashPurchase.Controls.Add(this.gCtlCP);
            this.xtraTabPgDocCashPurchase.Name = "xtraTabPgDocCashPurchase";
            this.xtraTabPgDocCashPurchase.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocCashPurchase, "xtraTabPgDocCashPurchase");
            this.xtraTabPgDocPurchaseReturn.Controls.Add(this.gCtlPR);
            this.xtraTabPgDocPurchaseReturn.Name = "xtraTabPgDocPurchaseReturn";
            this.xtraTabPgDocPurchaseReturn.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocPurchaseReturn, "xtraTabPgDocPurchaseReturn");
            this.xtraTabPgDocCancelPO.Controls.Add(this.gCtlXP);
        }
        #endregion


        /// <summary>
        /// Borderless panel holding the file name box, sBtnLoad, simpleButton1 and three labels;
        /// its layout comes from the "panBrowse" resource entries.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panBrowse;
        /// <summary>
        /// Borderless container whose only child is xtraTabCtlMain.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panData;
        /// <summary>
        /// Holds nine module pages, in order: XML info, GL, AR, AP, Stock, Sales, Purchase,
        /// DocumentMaster and Pos. It opens on the XML info page.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlMain;
        /// <summary>
        /// Holds nine purchase document pages and selects the request quotation page, which itself
        /// starts with PageVisible false.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlPurchase;
        /// <summary>
        /// Shows the header values and the per-document-type summary grid; every text edit placed
        /// on it is set ReadOnly so values can be viewed but not edited.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPgXMLInfo;
        private DevExpress.XtraEditors.TextEdit txtedtCompletedVersion;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        /// <summary>
        /// Uses bandedGridView1 as its only view, and its navigator hides the Append, Edit,
        /// EndEdit, CancelEdit and Remove buttons.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlSummary;
        /// <summary>
        /// Read-only view with three bands, no group panel and odd-row appearance on. The
        /// focused-row colours are unboxed from resource objects into Color, so a missing entry or
        /// one of another type throws while the form is built.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView1;
        /// <summary>
        /// First band, which holds only the DocType column; its caption is hidden and it is left
        /// out of the customization form.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDocType;
        /// <summary>
        /// Displayed second through VisibleIndex 1 despite its name, it groups the uncancelled
        /// count and total columns.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        /// <summary>
        /// Binds by FieldName "UncancelledDocCount", which is spelled differently from the column
        /// name. The bound rows must expose that exact field name.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnCancelledDocCount;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colUnCancelledDocTotal;
        /// <summary>
        /// Displayed third through VisibleIndex 2, it groups the cancelled count and total columns.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCancelDocCount;
        /// <summary>
        /// Binds "CancelledDocTotal" and is the only summary column with AllowMerge set to True.
        /// The merge takes effect only when the view's cell merging is enabled.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCancelDocTotal;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtedtActualDataStartDate;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtedtFiscalYearStartDate;
        private DevExpress.XtraEditors.TextEdit txtedtCreatedApplication;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtedtProduct;
        private DevExpress.XtraEditors.TextEdit txtedtCreatedBy;
        private DevExpress.XtraEditors.TextEdit txtedtVersion;
        private DevExpress.XtraEditors.TextEdit txtedtCreatedDateTime;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtedtRemark;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtedtCompany;
        /// <summary>
        /// Hosts xtraTabCtlGL, whose cash book and journal entry pages both start hidden.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPgGL;
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlGL;
        /// <summary>
        /// Starts with PageVisible false, like most document pages here, so it appears only when
        /// other code sets PageVisible.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocGLCashBook;
        private DevExpress.XtraGrid.GridControl gCtlGLCashBook;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGLCashBook;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocGLJE;
        private DevExpress.XtraGrid.GridControl gCtlGLJE;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGLJE;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgAR;
        /// <summary>
        /// Seven AR document pages, all hidden initially; the invoice page is the selected one.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlAR;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARInvoice;
        private DevExpress.XtraGrid.GridControl gCtlARInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARInvoice;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARPayment;
        private DevExpress.XtraGrid.GridControl gCtlARPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARPayment;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARDN;
        private DevExpress.XtraGrid.GridControl gCtlARDN;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARDN;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARCN;
        private DevExpress.XtraGrid.GridControl gCtlARCN;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARCN;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARRefund;
        private DevExpress.XtraGrid.GridControl gCtlARRefund;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARRefund;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARDeposit;
        private DevExpress.XtraGrid.GridControl gCtlARDeposit;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARDeposit;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocARAPContra;
        private DevExpress.XtraGrid.GridControl gCtlARAPContra;
        private DevExpress.XtraGrid.Views.Grid.GridView gvARAPContra;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgAP;
        /// <summary>
        /// Six AP document pages, all hidden initially; the invoice page is the selected one.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlAP;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPInvoice;
        private DevExpress.XtraGrid.GridControl gCtlAPInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPInvoice;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPPayment;
        private DevExpress.XtraGrid.GridControl gCtlAPPayment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPPayment;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPDN;
        private DevExpress.XtraGrid.GridControl gCtlAPDN;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPDN;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPCN;
        private DevExpress.XtraGrid.GridControl gCtlAPCN;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPCN;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPRefund;
        private DevExpress.XtraGrid.GridControl gCtlAPRefund;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPRefund;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocAPDeposit;
        private DevExpress.XtraGrid.GridControl gCtlAPDeposit;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAPDeposit;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgStock;
        /// <summary>
        /// Ten stock document pages, all hidden initially; the adjustment page is the selected one.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlStock;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockAdjustment;
        private DevExpress.XtraGrid.GridControl gCtlStockAdjustment;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockAdjustment;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockIssue;
        private DevExpress.XtraGrid.GridControl gCtlStockIssue;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockIssue;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockReceive;
        private DevExpress.XtraGrid.GridControl gCtlStockReceive;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockReceive;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockWriteOff;
        private DevExpress.XtraGrid.GridControl gCtlStockWriteOff;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockWriteOff;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockUOMConversion;
        private DevExpress.XtraGrid.GridControl gCtlStockUOMConversion;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockUOMConversion;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockUpdateCost;
        private DevExpress.XtraGrid.GridControl gCtlStockUpdateCost;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockUpdateCost;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockTransfer;
        private DevExpress.XtraGrid.GridControl gCtlStockTransfer;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockTransfer;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockBOMOptional;
        private DevExpress.XtraGrid.GridControl gCtlStockBOMOptional;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockBOMOptional;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockAssemblyOrder;
        private DevExpress.XtraGrid.GridControl gCtlStockAssemblyOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockAssemblyOrder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocStockAssembly;
        private DevExpress.XtraGrid.GridControl gCtlStockAssembly;
        private DevExpress.XtraGrid.Views.Grid.GridView gvStockAssembly;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgSales;
        /// <summary>
        /// Eleven sales document pages. All except the consignment page start hidden; the quotation
        /// page is the selected one.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtlSales;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocSalesQuotation;
        private DevExpress.XtraGrid.GridControl gCtlSalesQuotation;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesQuotation;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocSalesOrder;
        private DevExpress.XtraGrid.GridControl gCtlSalesOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesOrder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocDeliveryOrder;
        private DevExpress.XtraGrid.GridControl gCtlDeliveryOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDeliveryOrder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocSalesInvoice;
        private DevExpress.XtraGrid.GridControl gCtlSalesInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSalesInvoice;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCashSale;
        private DevExpress.XtraGrid.GridControl gCtlCashSale;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCashSale;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCreditNote;
        private DevExpress.XtraGrid.GridControl gCtlCreditNote;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCreditNote;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocDebitNote;
        private DevExpress.XtraGrid.GridControl gCtlDebitNote;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDebitNote;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCancelSalesOrder;
        private DevExpress.XtraGrid.GridControl gCtlCancelSalesOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCancelSalesOrder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocDeliveryReturn;
        private DevExpress.XtraGrid.GridControl gCtlDeliveryReturn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDeliveryReturn;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocBonusPointRedemption;
        private DevExpress.XtraGrid.GridControl gCtlBonusPointRedemption;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBonusPointRedemption;
        /// <summary>
        /// PageVisible is never set for this page, so it keeps the default visible state, unlike
        /// its sibling sales pages.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCsgn;
        private DevExpress.XtraGrid.GridControl gCtlCsgn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetailCsgn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterCsgn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCsgn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailCsgnSerialNo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgPurchase;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocRequestQuotation;
        private DevExpress.XtraGrid.GridControl gCtlRQ;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRQ;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocPurchaseOrder;
        private DevExpress.XtraGrid.GridControl gCtlPO;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPO;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocGoodsReceivedNote;
        private DevExpress.XtraGrid.GridControl gCtlGR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGR;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocPurchaseInvoice;
        private DevExpress.XtraGrid.GridControl gCtlPI;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPI;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCashPurchase;
        private DevExpress.XtraGrid.GridControl gCtlCP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCP;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocPurchaseReturn;
        private DevExpress.XtraGrid.GridControl gCtlPR;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPR;
        private DevExpress.XtraTab.XtraTabPage xtraTabPgDocCancelPO;
        /// <summary>
        /// Added to the cancel PO page in the final statement of InitializeComponentPart6.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlXP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvXP;
        /// <summary>
        /// Level template for relation "Level1" of the fast selection menu grid, read-only with
        /// incremental search.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvPosSubMenu;
        /// <summary>
        /// Has no level tree, so it shows flat rows in gvMasterSalesAgent; its navigator hides its
        /// edit buttons like the other grids here.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlMasSalesAgent;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        /// <summary>
        /// Registered in the sales agent grid's ViewCollection but used neither as main view nor as
        /// a level template; it carries only gridColumn4.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        /// <summary>
        /// Main view gvPosMenu. Level nodes "Level1" (gvPosSubMenu) and "Level2" (gvPosSubMenuItem)
        /// are both added at the root, so each applies to a master-row relation of that name. A
        /// detail relation with no matching node gets the grid's default detail view instead.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlPosFastSelectionMenu;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPosSubMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPosMenu;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView74;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn58;
        /// <summary>
        /// One root level node maps relation "Level1" to gvAutoPromptDetail under main view
        /// gvPosAutoPrompt.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlPosAutoPrompt;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPosAutoPrompt;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView72;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn56;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAutoPromptDetail;
        /// <summary>
        /// Root level nodes map "Level1" to gvVoucherDetail and "Level2" to gvVoucherLocation under
        /// main view gvPosVoucher.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlPosVoucher;
        private DevExpress.XtraGrid.Views.Grid.GridView gvVoucherLocation;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPosVoucher;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView70;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn54;
        private DevExpress.XtraGrid.Views.Grid.GridView gvVoucherDetail;
        /// <summary>
        /// Last page of the purchase tab control; its name uses the "xtraTabPage" prefix instead of
        /// "xtraTabPg".
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDocSupplierCsgn;
        /// <summary>
        /// Both level nodes, "Detail" and "Serial No Trans Sub Detail", are added at the root. Each
        /// is therefore matched against relations of the master rows and not nested one under the
        /// other.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gCtlSupplierCsgn;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSubDetailSupplierCsgnSerialNoTrans;
        /// <summary>
        /// Main view of the supplier consignment grid; it is read-only and the only view in this
        /// method with the footer shown.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvMasterSupplierCsgn;
        /// <summary>
        /// Read-only with incremental search; it is in the ViewCollection but used neither as main
        /// view nor as a level template.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView64;
        /// <summary>
        /// Only its grid control and name are set here.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView65;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView66;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetailSupplierCsgn;
        /// <summary>
        /// Its Click event is wired to simpleButton1_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        /// <summary>
        /// Sits on panBrowse; only its name and resource-driven layout are set here.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtedtFilename;
        /// <summary>
        /// Its Click event is wired to sBtnLoad_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sBtnLoad;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        /// <summary>
        /// Main view gvPromotion. Seven root level nodes map the relations "Level1" to "Level5",
        /// "Level8" and "Level9" to the promotion detail views, and the navigator's edit buttons
        /// are hidden.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gctrPosPromotion;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionDtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionItemGroupDtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionItemTypeDtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionMixMatch;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionMixMatchDtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionPWP;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotionPWPDtl;
        /// <summary>
        /// Master view of the promotion grid; read-only with incremental search.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvPromotion;
        /// <summary>
        /// Holds only gridColumn28, whose settings come from resources; it is neither the main view
        /// nor a level template.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView62;

    }
}
