namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponentPart5()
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode15 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode16 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode17 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode18 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode19 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode20 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode21 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode22 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode23 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode24 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode25 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode26 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode27 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode28 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode29 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode30 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode31 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode32 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode33 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode34 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode35 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode36 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode37 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode38 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode39 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode40 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode41 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode42 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode43 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode44 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode45 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode46 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode47 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode48 = new DevExpress.XtraGrid.GridLevelNode();
            // 
            // gCtlRQ
            // 
            gridLevelNode1.LevelTemplate = this.gvDetailRQ;
            gridLevelNode1.RelationName = "Detail";
            gridLevelNode2.LevelTemplate = this.gvSubDetailRQPackage;
            gridLevelNode2.RelationName = "Package Detail";
            this.gCtlRQ.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gCtlRQ.MainView = this.gvMasterRQ;
            this.gCtlRQ.Name = "gCtlRQ";
            this.gCtlRQ.UseEmbeddedNavigator = true;
            this.gCtlRQ.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailRQPackage,
            this.gvMasterRQ,
            this.gvDetailRQ});
            // 
            // gvSubDetailRQPackage
            // 
            this.gvSubDetailRQPackage.GridControl = this.gCtlRQ;
            this.gvSubDetailRQPackage.Name = "gvSubDetailRQPackage";
            this.gvSubDetailRQPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailRQPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterRQ
            // 
            this.gvMasterRQ.GridControl = this.gCtlRQ;
            this.gvMasterRQ.Name = "gvMasterRQ";
            this.gvMasterRQ.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterRQ.OptionsBehavior.Editable = false;
            this.gvMasterRQ.OptionsView.ShowFooter = true;
            // 
            // gvDetailPO
            // 
            this.gvDetailPO.GridControl = this.gCtlPO;
            this.gvDetailPO.Name = "gvDetailPO";
            this.gvDetailPO.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPO.OptionsBehavior.Editable = false;
            // 
            // gCtlPO
            // 
            resources.ApplyResources(this.gCtlPO, "gCtlPO");
            this.gCtlPO.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPO.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPO.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPO.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPO.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode3.LevelTemplate = this.gvDetailPO;
            gridLevelNode3.RelationName = "Detail";
            gridLevelNode4.LevelTemplate = this.gvSubDetailPOPackage;
            gridLevelNode4.RelationName = "Package Detail";
            this.gCtlPO.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode3,
            gridLevelNode4});
            this.gCtlPO.MainView = this.gvMasterPO;
            this.gCtlPO.Name = "gCtlPO";
            this.gCtlPO.UseEmbeddedNavigator = true;
            this.gCtlPO.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailPOPackage,
            this.gvMasterPO,
            this.gvDetailPO});
            // 
            // gvSubDetailPOPackage
            // 
            this.gvSubDetailPOPackage.GridControl = this.gCtlPO;
            this.gvSubDetailPOPackage.Name = "gvSubDetailPOPackage";
            this.gvSubDetailPOPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailPOPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterPO
            // 
            this.gvMasterPO.GridControl = this.gCtlPO;
            this.gvMasterPO.Name = "gvMasterPO";
            this.gvMasterPO.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPO.OptionsBehavior.Editable = false;
            this.gvMasterPO.OptionsView.ShowFooter = true;
            // 
            // gvDetailGR
            // 
            this.gvDetailGR.GridControl = this.gCtlGR;
            this.gvDetailGR.Name = "gvDetailGR";
            this.gvDetailGR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailGR.OptionsBehavior.Editable = false;
            // 
            // gCtlGR
            // 
            resources.ApplyResources(this.gCtlGR, "gCtlGR");
            this.gCtlGR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlGR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlGR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlGR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlGR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode5.LevelTemplate = this.gvDetailGR;
            gridLevelNode5.RelationName = "Detail";
            gridLevelNode6.LevelTemplate = this.gvSubDetailGRPackage;
            gridLevelNode6.RelationName = "Package Detail";
            gridLevelNode7.LevelTemplate = this.gvSubDetailGRSerialNoTrans;
            gridLevelNode7.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode8.LevelTemplate = this.gvPackageDtlGRSerialNoTrans;
            gridLevelNode8.RelationName = "Serial No Trans Package Detail";
            this.gCtlGR.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode5,
            gridLevelNode6,
            gridLevelNode7,
            gridLevelNode8});
            this.gCtlGR.MainView = this.gvMasterGR;
            this.gCtlGR.Name = "gCtlGR";
            this.gCtlGR.UseEmbeddedNavigator = true;
            this.gCtlGR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailGRPackage,
            this.gvSubDetailGRSerialNoTrans,
            this.gvPackageDtlGRSerialNoTrans,
            this.gvMasterGR,
            this.gvDetailGR});
            // 
            // gvSubDetailGRPackage
            // 
            this.gvSubDetailGRPackage.GridControl = this.gCtlGR;
            this.gvSubDetailGRPackage.Name = "gvSubDetailGRPackage";
            this.gvSubDetailGRPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailGRPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailGRSerialNoTrans
            // 
            this.gvSubDetailGRSerialNoTrans.GridControl = this.gCtlGR;
            this.gvSubDetailGRSerialNoTrans.Name = "gvSubDetailGRSerialNoTrans";
            this.gvSubDetailGRSerialNoTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailGRSerialNoTrans.OptionsBehavior.Editable = false;
            // 
            // gvPackageDtlGRSerialNoTrans
            // 
            this.gvPackageDtlGRSerialNoTrans.GridControl = this.gCtlGR;
            this.gvPackageDtlGRSerialNoTrans.Name = "gvPackageDtlGRSerialNoTrans";
            // 
            // gvMasterGR
            // 
            this.gvMasterGR.GridControl = this.gCtlGR;
            this.gvMasterGR.Name = "gvMasterGR";
            this.gvMasterGR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterGR.OptionsBehavior.Editable = false;
            this.gvMasterGR.OptionsView.ShowFooter = true;
            // 
            // gvDetailPI
            // 
            this.gvDetailPI.GridControl = this.gCtlPI;
            this.gvDetailPI.Name = "gvDetailPI";
            this.gvDetailPI.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPI.OptionsBehavior.Editable = false;
            // 
            // gCtlPI
            // 
            resources.ApplyResources(this.gCtlPI, "gCtlPI");
            this.gCtlPI.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPI.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPI.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPI.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPI.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode9.LevelTemplate = this.gvDetailPI;
            gridLevelNode9.RelationName = "Detail";
            gridLevelNode10.LevelTemplate = this.gvSubDetailPIPackage;
            gridLevelNode10.RelationName = "Package Detail";
            gridLevelNode11.LevelTemplate = this.gvSubDetailPISerialNoTrans;
            gridLevelNode11.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode12.LevelTemplate = this.gvPackageDtlPISerialNoTrans;
            gridLevelNode12.RelationName = "Serial No Trans Package Detail";
            this.gCtlPI.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode9,
            gridLevelNode10,
            gridLevelNode11,
            gridLevelNode12});
            this.gCtlPI.MainView = this.gvMasterPI;
            this.gCtlPI.Name = "gCtlPI";
            this.gCtlPI.UseEmbeddedNavigator = true;
            this.gCtlPI.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailPIPackage,
            this.gvSubDetailPISerialNoTrans,
            this.gvPackageDtlPISerialNoTrans,
            this.gvMasterPI,
            this.gvDetailPI});
            // 
            // gvSubDetailPIPackage
            // 
            this.gvSubDetailPIPackage.GridControl = this.gCtlPI;
            this.gvSubDetailPIPackage.Name = "gvSubDetailPIPackage";
            this.gvSubDetailPIPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailPIPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailPISerialNoTrans
            // 
            this.gvSubDetailPISerialNoTrans.GridControl = this.gCtlPI;
            this.gvSubDetailPISerialNoTrans.Name = "gvSubDetailPISerialNoTrans";
            // 
            // gvPackageDtlPISerialNoTrans
            // 
            this.gvPackageDtlPISerialNoTrans.GridControl = this.gCtlPI;
            this.gvPackageDtlPISerialNoTrans.Name = "gvPackageDtlPISerialNoTrans";
            // 
            // gvMasterPI
            // 
            this.gvMasterPI.GridControl = this.gCtlPI;
            this.gvMasterPI.Name = "gvMasterPI";
            this.gvMasterPI.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPI.OptionsBehavior.Editable = false;
            this.gvMasterPI.OptionsView.ShowFooter = true;
            // 
            // gvDetailCP
            // 
            this.gvDetailCP.GridControl = this.gCtlCP;
            this.gvDetailCP.Name = "gvDetailCP";
            this.gvDetailCP.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailCP.OptionsBehavior.Editable = false;
            // 
            // gCtlCP
            // 
            resources.ApplyResources(this.gCtlCP, "gCtlCP");
            this.gCtlCP.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlCP.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlCP.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlCP.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlCP.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode13.LevelTemplate = this.gvDetailCP;
            gridLevelNode13.RelationName = "Detail";
            gridLevelNode14.LevelTemplate = this.gvSubDetailCPPackage;
            gridLevelNode14.RelationName = "Package Detail";
            gridLevelNode15.LevelTemplate = this.gvSubDetailCPSerialNoTrans;
            gridLevelNode15.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode16.LevelTemplate = this.gvPackageDtlCPSerialNoTrans;
            gridLevelNode16.RelationName = "Serial No Trans Package Detail";
            this.gCtlCP.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode13,
            gridLevelNode14,
            gridLevelNode15,
            gridLevelNode16});
            this.gCtlCP.MainView = this.gvMasterCP;
            this.gCtlCP.Name = "gCtlCP";
            this.gCtlCP.UseEmbeddedNavigator = true;
            this.gCtlCP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailCPPackage,
            this.gvSubDetailCPSerialNoTrans,
            this.gvPackageDtlCPSerialNoTrans,
            this.gvMasterCP,
            this.gvDetailCP});
            // 
            // gvSubDetailCPPackage
            // 
            this.gvSubDetailCPPackage.GridControl = this.gCtlCP;
            this.gvSubDetailCPPackage.Name = "gvSubDetailCPPackage";
            this.gvSubDetailCPPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailCPPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailCPSerialNoTrans
            // 
            this.gvSubDetailCPSerialNoTrans.GridControl = this.gCtlCP;
            this.gvSubDetailCPSerialNoTrans.Name = "gvSubDetailCPSerialNoTrans";
            // 
            // gvPackageDtlCPSerialNoTrans
            // 
            this.gvPackageDtlCPSerialNoTrans.GridControl = this.gCtlCP;
            this.gvPackageDtlCPSerialNoTrans.Name = "gvPackageDtlCPSerialNoTrans";
            // 
            // gvMasterCP
            // 
            this.gvMasterCP.GridControl = this.gCtlCP;
            this.gvMasterCP.Name = "gvMasterCP";
            this.gvMasterCP.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCP.OptionsBehavior.Editable = false;
            this.gvMasterCP.OptionsView.ShowFooter = true;
            // 
            // gvDetailPR
            // 
            this.gvDetailPR.GridControl = this.gCtlPR;
            this.gvDetailPR.Name = "gvDetailPR";
            this.gvDetailPR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPR.OptionsBehavior.Editable = false;
            // 
            // gCtlPR
            // 
            resources.ApplyResources(this.gCtlPR, "gCtlPR");
            this.gCtlPR.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPR.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPR.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPR.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPR.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode17.LevelTemplate = this.gvDetailPR;
            gridLevelNode17.RelationName = "Detail";
            gridLevelNode18.LevelTemplate = this.gvSubDetailPRPackage;
            gridLevelNode18.RelationName = "Package Detail";
            gridLevelNode19.LevelTemplate = this.gvSubDetailPRSerialNoTrans;
            gridLevelNode19.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode20.LevelTemplate = this.gvPackageDtlPRSerialNoTrans;
            gridLevelNode20.RelationName = "Serial No Trans Package Detail";
            this.gCtlPR.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode17,
            gridLevelNode18,
            gridLevelNode19,
            gridLevelNode20});
            this.gCtlPR.MainView = this.gvMasterPR;
            this.gCtlPR.Name = "gCtlPR";
            this.gCtlPR.UseEmbeddedNavigator = true;
            this.gCtlPR.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailPRPackage,
            this.gvSubDetailPRSerialNoTrans,
            this.gvPackageDtlPRSerialNoTrans,
            this.gvMasterPR,
            this.gvDetailPR});
            // 
            // gvSubDetailPRPackage
            // 
            this.gvSubDetailPRPackage.GridControl = this.gCtlPR;
            this.gvSubDetailPRPackage.Name = "gvSubDetailPRPackage";
            this.gvSubDetailPRPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailPRPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailPRSerialNoTrans
            // 
            this.gvSubDetailPRSerialNoTrans.GridControl = this.gCtlPR;
            this.gvSubDetailPRSerialNoTrans.Name = "gvSubDetailPRSerialNoTrans";
            // 
            // gvPackageDtlPRSerialNoTrans
            // 
            this.gvPackageDtlPRSerialNoTrans.GridControl = this.gCtlPR;
            this.gvPackageDtlPRSerialNoTrans.Name = "gvPackageDtlPRSerialNoTrans";
            // 
            // gvMasterPR
            // 
            this.gvMasterPR.GridControl = this.gCtlPR;
            this.gvMasterPR.Name = "gvMasterPR";
            this.gvMasterPR.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPR.OptionsBehavior.Editable = false;
            this.gvMasterPR.OptionsView.ShowFooter = true;
            // 
            // gvDetailXP
            // 
            this.gvDetailXP.GridControl = this.gCtlXP;
            this.gvDetailXP.Name = "gvDetailXP";
            this.gvDetailXP.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailXP.OptionsBehavior.Editable = false;
            // 
            // gCtlXP
            // 
            resources.ApplyResources(this.gCtlXP, "gCtlXP");
            this.gCtlXP.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlXP.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlXP.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlXP.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlXP.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode21.LevelTemplate = this.gvDetailXP;
            gridLevelNode21.RelationName = "Detail";
            gridLevelNode22.LevelTemplate = this.gvSubDetailXPPackage;
            gridLevelNode22.RelationName = "Package Detail";
            this.gCtlXP.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode21,
            gridLevelNode22});
            this.gCtlXP.MainView = this.gvMasterXP;
            this.gCtlXP.Name = "gCtlXP";
            this.gCtlXP.UseEmbeddedNavigator = true;
            this.gCtlXP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailXPPackage,
            this.gvMasterXP,
            this.gvDetailXP});
            // 
            // gvSubDetailXPPackage
            // 
            this.gvSubDetailXPPackage.GridControl = this.gCtlXP;
            this.gvSubDetailXPPackage.Name = "gvSubDetailXPPackage";
            this.gvSubDetailXPPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailXPPackage.OptionsBehavior.Editable = false;
            // 
            // gvMasterXP
            // 
            this.gvMasterXP.GridControl = this.gCtlXP;
            this.gvMasterXP.Name = "gvMasterXP";
            this.gvMasterXP.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterXP.OptionsBehavior.Editable = false;
            this.gvMasterXP.OptionsView.ShowFooter = true;
            // 
            // gvDetailGT
            // 
            this.gvDetailGT.GridControl = this.gCtlGT;
            this.gvDetailGT.Name = "gvDetailGT";
            this.gvDetailGT.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailGT.OptionsBehavior.Editable = false;
            // 
            // gCtlGT
            // 
            resources.ApplyResources(this.gCtlGT, "gCtlGT");
            this.gCtlGT.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlGT.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlGT.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlGT.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlGT.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode23.LevelTemplate = this.gvDetailGT;
            gridLevelNode23.RelationName = "Detail";
            gridLevelNode24.LevelTemplate = this.gvSubDetailGTPackage;
            gridLevelNode24.RelationName = "Package Detail";
            gridLevelNode25.LevelTemplate = this.gvSubDetailGTSerialNoTrans;
            gridLevelNode25.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode26.LevelTemplate = this.gvPackageDtlGTSerialNoTrans;
            gridLevelNode26.RelationName = "Serial No Trans Package Detail";
            this.gCtlGT.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode23,
            gridLevelNode24,
            gridLevelNode25,
            gridLevelNode26});
            this.gCtlGT.MainView = this.gvMasterGT;
            this.gCtlGT.Name = "gCtlGT";
            this.gCtlGT.UseEmbeddedNavigator = true;
            this.gCtlGT.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailGTPackage,
            this.gvSubDetailGTSerialNoTrans,
            this.gvPackageDtlGTSerialNoTrans,
            this.gvMasterGT,
            this.gvDetailGT});
            // 
            // gvSubDetailGTPackage
            // 
            this.gvSubDetailGTPackage.GridControl = this.gCtlGT;
            this.gvSubDetailGTPackage.Name = "gvSubDetailGTPackage";
            this.gvSubDetailGTPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailGTPackage.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailGTSerialNoTrans
            // 
            this.gvSubDetailGTSerialNoTrans.GridControl = this.gCtlGT;
            this.gvSubDetailGTSerialNoTrans.Name = "gvSubDetailGTSerialNoTrans";
            // 
            // gvPackageDtlGTSerialNoTrans
            // 
            this.gvPackageDtlGTSerialNoTrans.GridControl = this.gCtlGT;
            this.gvPackageDtlGTSerialNoTrans.Name = "gvPackageDtlGTSerialNoTrans";
            // 
            // gvMasterGT
            // 
            this.gvMasterGT.GridControl = this.gCtlGT;
            this.gvMasterGT.Name = "gvMasterGT";
            this.gvMasterGT.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterGT.OptionsBehavior.Editable = false;
            this.gvMasterGT.OptionsView.ShowFooter = true;
            // 
            // gvDetailPackage
            // 
            this.gvDetailPackage.GridControl = this.gCtlMasPackage;
            this.gvDetailPackage.Name = "gvDetailPackage";
            this.gvDetailPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPackage.OptionsBehavior.Editable = false;
            // 
            // gCtlMasPackage
            // 
            resources.ApplyResources(this.gCtlMasPackage, "gCtlMasPackage");
            this.gCtlMasPackage.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasPackage.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasPackage.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasPackage.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasPackage.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode27.LevelTemplate = this.gvDetailPackage;
            gridLevelNode27.RelationName = "Detail";
            this.gCtlMasPackage.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode27});
            this.gCtlMasPackage.MainView = this.gvMasterPackage;
            this.gCtlMasPackage.Name = "gCtlMasPackage";
            this.gCtlMasPackage.UseEmbeddedNavigator = true;
            this.gCtlMasPackage.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterPackage,
            this.gridView37,
            this.gvDetailPackage});
            // 
            // gvMasterPackage
            // 
            this.gvMasterPackage.GridControl = this.gCtlMasPackage;
            this.gvMasterPackage.Name = "gvMasterPackage";
            this.gvMasterPackage.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPackage.OptionsBehavior.Editable = false;
            // 
            // gridView37
            // 
            this.gridView37.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn30});
            this.gridView37.GridControl = this.gCtlMasPackage;
            this.gridView37.Name = "gridView37";
            // 
            // gridColumn30
            // 
            resources.ApplyResources(this.gridColumn30, "gridColumn30");
            this.gridColumn30.Name = "gridColumn30";
            // 
            // gvDetailUOM
            // 
            this.gvDetailUOM.GridControl = this.gCtlMasItem;
            this.gvDetailUOM.Name = "gvDetailUOM";
            this.gvDetailUOM.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailUOM.OptionsBehavior.Editable = false;
            // 
            // gCtlMasItem
            // 
            resources.ApplyResources(this.gCtlMasItem, "gCtlMasItem");
            this.gCtlMasItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode28.LevelTemplate = this.gvDetailUOM;
            gridLevelNode28.RelationName = "UOM Detail";
            gridLevelNode29.LevelTemplate = this.gvDetailBatch;
            gridLevelNode29.RelationName = "Batch Detail";
            gridLevelNode30.LevelTemplate = this.gvDetailReplacement;
            gridLevelNode30.RelationName = "Replacement Detail";
            gridLevelNode31.LevelTemplate = this.gvDetailBOM;
            gridLevelNode31.RelationName = "BOM Detail";
            gridLevelNode32.LevelTemplate = this.gvDetailPrice;
            gridLevelNode32.RelationName = "Price Detail";
            gridLevelNode33.LevelTemplate = this.gvDetailOpening;
            gridLevelNode33.RelationName = "Opening Detail";
            gridLevelNode34.LevelTemplate = this.gvSubDetailSerialNoTrans;
            gridLevelNode34.RelationName = "Serial No Trans Sub Detail";
            gridLevelNode35.LevelTemplate = this.gvDetailItemSubCode;
            gridLevelNode35.RelationName = "ItemSubCode Detail";
            this.gCtlMasItem.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode28,
            gridLevelNode29,
            gridLevelNode30,
            gridLevelNode31,
            gridLevelNode32,
            gridLevelNode33,
            gridLevelNode34,
            gridLevelNode35});
            this.gCtlMasItem.MainView = this.gvMasterItem;
            this.gCtlMasItem.Name = "gCtlMasItem";
            this.gCtlMasItem.UseEmbeddedNavigator = true;
            this.gCtlMasItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailBatch,
            this.gvDetailReplacement,
            this.gvDetailBOM,
            this.gvDetailPrice,
            this.gvDetailOpening,
            this.gvSubDetailSerialNoTrans,
            this.gvDetailItemSubCode,
            this.gvMasterItem,
            this.gvDetailCurrencyPrice,
            this.gvDetailLocationPrice,
            this.gvDetailUOM});
            // 
            // gvDetailBatch
            // 
            this.gvDetailBatch.GridControl = this.gCtlMasItem;
            this.gvDetailBatch.Name = "gvDetailBatch";
            this.gvDetailBatch.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBatch.OptionsBehavior.Editable = false;
            // 
            // gvDetailReplacement
            // 
            this.gvDetailReplacement.GridControl = this.gCtlMasItem;
            this.gvDetailReplacement.Name = "gvDetailReplacement";
            this.gvDetailReplacement.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailReplacement.OptionsBehavior.Editable = false;
            // 
            // gvDetailBOM
            // 
            this.gvDetailBOM.GridControl = this.gCtlMasItem;
            this.gvDetailBOM.Name = "gvDetailBOM";
            this.gvDetailBOM.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBOM.OptionsBehavior.Editable = false;
            // 
            // gvDetailPrice
            // 
            this.gvDetailPrice.GridControl = this.gCtlMasItem;
            this.gvDetailPrice.Name = "gvDetailPrice";
            this.gvDetailPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPrice.OptionsBehavior.Editable = false;
            // 
            // gvDetailOpening
            // 
            this.gvDetailOpening.GridControl = this.gCtlMasItem;
            this.gvDetailOpening.Name = "gvDetailOpening";
            this.gvDetailOpening.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailOpening.OptionsBehavior.Editable = false;
            // 
            // gvSubDetailSerialNoTrans
            // 
            this.gvSubDetailSerialNoTrans.GridControl = this.gCtlMasItem;
            this.gvSubDetailSerialNoTrans.Name = "gvSubDetailSerialNoTrans";
            this.gvSubDetailSerialNoTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSubDetailSerialNoTrans.OptionsBehavior.Editable = false;
            // 
            // gvDetailItemSubCode
            // 
            this.gvDetailItemSubCode.GridControl = this.gCtlMasItem;
            this.gvDetailItemSubCode.Name = "gvDetailItemSubCode";
            this.gvDetailItemSubCode.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailItemSubCode.OptionsBehavior.Editable = false;
            // 
            // gvMasterItem
            // 
            this.gvMasterItem.GridControl = this.gCtlMasItem;
            this.gvMasterItem.Name = "gvMasterItem";
            this.gvMasterItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItem.OptionsBehavior.Editable = false;
            this.gvMasterItem.OptionsView.ShowFooter = true;
            // 
            // gvDetailCurrencyPrice
            // 
            this.gvDetailCurrencyPrice.GridControl = this.gCtlMasItem;
            this.gvDetailCurrencyPrice.Name = "gvDetailCurrencyPrice";
            this.gvDetailCurrencyPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailCurrencyPrice.OptionsBehavior.Editable = false;
            // 
            // gvDetailLocationPrice
            // 
            this.gvDetailLocationPrice.GridControl = this.gCtlMasItem;
            this.gvDetailLocationPrice.Name = "gvDetailLocationPrice";
            this.gvDetailLocationPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailLocationPrice.OptionsBehavior.Editable = false;
            // 
            // gvDetailPosSalesTrans
            // 
            this.gvDetailPosSalesTrans.GridControl = this.gCtlPosSalesTrans;
            this.gvDetailPosSalesTrans.Name = "gvDetailPosSalesTrans";
            this.gvDetailPosSalesTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPosSalesTrans.OptionsBehavior.Editable = false;
            // 
            // gCtlPosSalesTrans
            // 
            resources.ApplyResources(this.gCtlPosSalesTrans, "gCtlPosSalesTrans");
            this.gCtlPosSalesTrans.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosSalesTrans.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosSalesTrans.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosSalesTrans.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosSalesTrans.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode36.LevelTemplate = this.gvDetailPosSalesTrans;
            gridLevelNode36.RelationName = "Detail";
            gridLevelNode37.LevelTemplate = this.gvPayment;
            gridLevelNode37.RelationName = "Level1";
            gridLevelNode38.LevelTemplate = this.gvDetailDelivery;
            gridLevelNode38.RelationName = "Level2";
            gridLevelNode39.LevelTemplate = this.gvDetailPromotion;
            gridLevelNode39.RelationName = "Level3";
            this.gCtlPosSalesTrans.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode36,
            gridLevelNode37,
            gridLevelNode38,
            gridLevelNode39});
            this.gCtlPosSalesTrans.MainView = this.gvMasterPosSalesTrans;
            this.gCtlPosSalesTrans.Name = "gCtlPosSalesTrans";
            this.gCtlPosSalesTrans.UseEmbeddedNavigator = true;
            this.gCtlPosSalesTrans.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPayment,
            this.gvDetailDelivery,
            this.gvDetailPromotion,
            this.gvMasterPosSalesTrans,
            this.gridView25,
            this.gridView33,
            this.gvDetailPosSalesTrans});
            // 
            // gvPayment
            // 
            this.gvPayment.GridControl = this.gCtlPosSalesTrans;
            this.gvPayment.Name = "gvPayment";
            this.gvPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPayment.OptionsBehavior.Editable = false;
            // 
            // gvDetailDelivery
            // 
            this.gvDetailDelivery.GridControl = this.gCtlPosSalesTrans;
            this.gvDetailDelivery.Name = "gvDetailDelivery";
            this.gvDetailDelivery.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailDelivery.OptionsBehavior.Editable = false;
            // 
            // gvDetailPromotion
            // 
            this.gvDetailPromotion.GridControl = this.gCtlPosSalesTrans;
            this.gvDetailPromotion.Name = "gvDetailPromotion";
            this.gvDetailPromotion.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailPromotion.OptionsBehavior.Editable = false;
            // 
            // gvMasterPosSalesTrans
            // 
            this.gvMasterPosSalesTrans.GridControl = this.gCtlPosSalesTrans;
            this.gvMasterPosSalesTrans.Name = "gvMasterPosSalesTrans";
            this.gvMasterPosSalesTrans.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPosSalesTrans.OptionsBehavior.Editable = false;
            this.gvMasterPosSalesTrans.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterPosSalesTrans.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterPosSalesTrans.OptionsView.ShowFooter = true;
            // 
            // gridView25
            // 
            this.gridView25.GridControl = this.gCtlPosSalesTrans;
            this.gridView25.Name = "gridView25";
            // 
            // gridView33
            // 
            this.gridView33.GridControl = this.gCtlPosSalesTrans;
            this.gridView33.Name = "gridView33";
            this.gridView33.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView33.OptionsBehavior.Editable = false;
            // 
            // gvDetailItemRate
            // 
            this.gvDetailItemRate.GridControl = this.gCtlPosCommission;
            this.gvDetailItemRate.Name = "gvDetailItemRate";
            this.gvDetailItemRate.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailItemRate.OptionsBehavior.Editable = false;
            // 
            // gCtlPosCommission
            // 
            resources.ApplyResources(this.gCtlPosCommission, "gCtlPosCommission");
            this.gCtlPosCommission.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosCommission.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosCommission.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosCommission.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosCommission.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode40.LevelTemplate = this.gvDetailItemRate;
            gridLevelNode40.RelationName = "Item Rate Detail";
            gridLevelNode41.LevelTemplate = this.gvDetailItemTypeRate;
            gridLevelNode41.RelationName = "Item Type Rate Detail";
            gridLevelNode42.LevelTemplate = this.gvDetailItemGroupRate;
            gridLevelNode42.RelationName = "Item Group Rate Detail";
            this.gCtlPosCommission.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode40,
            gridLevelNode41,
            gridLevelNode42});
            this.gCtlPosCommission.MainView = this.gvPosCommission;
            this.gCtlPosCommission.Name = "gCtlPosCommission";
            this.gCtlPosCommission.UseEmbeddedNavigator = true;
            this.gCtlPosCommission.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailItemTypeRate,
            this.gvDetailItemGroupRate,
            this.gvPosCommission,
            this.gridView48,
            this.gvDetailItemRate});
            // 
            // gvDetailItemTypeRate
            // 
            this.gvDetailItemTypeRate.GridControl = this.gCtlPosCommission;
            this.gvDetailItemTypeRate.Name = "gvDetailItemTypeRate";
            this.gvDetailItemTypeRate.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailItemTypeRate.OptionsBehavior.Editable = false;
            // 
            // gvDetailItemGroupRate
            // 
            this.gvDetailItemGroupRate.GridControl = this.gCtlPosCommission;
            this.gvDetailItemGroupRate.Name = "gvDetailItemGroupRate";
            this.gvDetailItemGroupRate.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailItemGroupRate.OptionsBehavior.Editable = false;
            // 
            // gvPosCommission
            // 
            this.gvPosCommission.GridControl = this.gCtlPosCommission;
            this.gvPosCommission.Name = "gvPosCommission";
            this.gvPosCommission.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosCommission.OptionsBehavior.Editable = false;
            // 
            // gridView48
            // 
            this.gridView48.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn38});
            this.gridView48.GridControl = this.gCtlPosCommission;
            this.gridView48.Name = "gridView48";
            // 
            // gridColumn38
            // 
            resources.ApplyResources(this.gridColumn38, "gridColumn38");
            this.gridColumn38.Name = "gridColumn38";
            // 
            // gvDetailUsersGroup
            // 
            this.gvDetailUsersGroup.GridControl = this.gCtlMasUsers;
            this.gvDetailUsersGroup.Name = "gvDetailUsersGroup";
            this.gvDetailUsersGroup.OptionsBehavior.Editable = false;
            // 
            // gCtlMasUsers
            // 
            resources.ApplyResources(this.gCtlMasUsers, "gCtlMasUsers");
            this.gCtlMasUsers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasUsers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasUsers.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasUsers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasUsers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode43.LevelTemplate = this.gvDetailUsersGroup;
            gridLevelNode43.RelationName = "Users Group Detail";
            gridLevelNode44.LevelTemplate = this.gvDetailUserSalesAgent;
            gridLevelNode44.RelationName = "Users Sales Agent";
            gridLevelNode45.LevelTemplate = this.gvDetailUserPurchaseAgent;
            gridLevelNode45.RelationName = "Users Purchase Agent";
            this.gCtlMasUsers.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode43,
            gridLevelNode44,
            gridLevelNode45});
            this.gCtlMasUsers.MainView = this.gvMasterUsers;
            this.gCtlMasUsers.Name = "gCtlMasUsers";
            this.gCtlMasUsers.UseEmbeddedNavigator = true;
            this.gCtlMasUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailUserSalesAgent,
            this.gvDetailUserPurchaseAgent,
            this.gvMasterUsers,
            this.gridView21,
            this.gvDetailUsersGroup});
            // 
            // gvDetailUserSalesAgent
            // 
            this.gvDetailUserSalesAgent.GridControl = this.gCtlMasUsers;
            this.gvDetailUserSalesAgent.Name = "gvDetailUserSalesAgent";
            this.gvDetailUserSalesAgent.OptionsBehavior.Editable = false;
            // 
            // gvDetailUserPurchaseAgent
            // 
            this.gvDetailUserPurchaseAgent.GridControl = this.gCtlMasUsers;
            this.gvDetailUserPurchaseAgent.Name = "gvDetailUserPurchaseAgent";
            this.gvDetailUserPurchaseAgent.OptionsBehavior.Editable = false;
            // 
            // gvMasterUsers
            // 
            this.gvMasterUsers.GridControl = this.gCtlMasUsers;
            this.gvMasterUsers.Name = "gvMasterUsers";
            this.gvMasterUsers.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterUsers.OptionsBehavior.Editable = false;
            // 
            // gridView21
            // 
            this.gridView21.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn25});
            this.gridView21.GridControl = this.gCtlMasUsers;
            this.gridView21.Name = "gridView21";
            // 
            // gridColumn25
            // 
            resources.ApplyResources(this.gridColumn25, "gridColumn25");
            this.gridColumn25.Name = "gridColumn25";
            // 
            // gvDetailSerialNo
            // 
            this.gvDetailSerialNo.GridControl = this.gCtlMasItemSerialNo;
            this.gvDetailSerialNo.Name = "gvDetailSerialNo";
            // 
            // gCtlMasItemSerialNo
            // 
            resources.ApplyResources(this.gCtlMasItemSerialNo, "gCtlMasItemSerialNo");
            this.gCtlMasItemSerialNo.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemSerialNo.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemSerialNo.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemSerialNo.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemSerialNo.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode46.LevelTemplate = this.gvDetailSerialNo;
            gridLevelNode46.RelationName = "ItemSerial Detail";
            this.gCtlMasItemSerialNo.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode46});
            this.gCtlMasItemSerialNo.MainView = this.gvMasterItemSerialNo;
            this.gCtlMasItemSerialNo.Name = "gCtlMasItemSerialNo";
            this.gCtlMasItemSerialNo.UseEmbeddedNavigator = true;
            this.gCtlMasItemSerialNo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemSerialNo,
            this.gridView45,
            this.gvDetailSerialNo});
            // 
            // gvMasterItemSerialNo
            // 
            this.gvMasterItemSerialNo.GridControl = this.gCtlMasItemSerialNo;
            this.gvMasterItemSerialNo.Name = "gvMasterItemSerialNo";
            this.gvMasterItemSerialNo.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemSerialNo.OptionsBehavior.Editable = false;
            // 
            // gridView45
            // 
            this.gridView45.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn32});
            this.gridView45.GridControl = this.gCtlMasItemSerialNo;
            this.gridView45.Name = "gridView45";
            // 
            // gridColumn32
            // 
            resources.ApplyResources(this.gridColumn32, "gridColumn32");
            this.gridColumn32.Name = "gridColumn32";
            // 
            // gvDetailCsgn
            // 
            this.gvDetailCsgn.GridControl = this.gCtlCsgn;
            this.gvDetailCsgn.Name = "gvDetailCsgn";
            // 
            // gCtlCsgn
            // 
            resources.ApplyResources(this.gCtlCsgn, "gCtlCsgn");
            this.gCtlCsgn.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlCsgn.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlCsgn.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlCsgn.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlCsgn.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode47.LevelTemplate = this.gvDetailCsgn;
            gridLevelNode47.RelationName = "Detail";
            gridLevelNode48.LevelTemplate = this.gvSubDetailCsgnSerialNoTrans;
            gridLevelNode48.RelationName = "Serial No Trans Sub Detail";
            this.gCtlCsgn.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode47,
            gridLevelNode48});
            this.gCtlCsgn.MainView = this.gvMasterCsgn;
            this.gCtlCsgn.Name = "gCtlCsgn";
            this.gCtlCsgn.UseEmbeddedNavigator = true;
            this.gCtlCsgn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailCsgnSerialNoTrans,
            this.gvMasterCsgn,
            this.gridView9,
            this.gridView60,
            this.gridView61,
            this.gvDetailCsgn});
            // 
            // gvSubDetailCsgnSerialNoTrans
            // 
            this.gvSubDetailCsgnSerialNoTrans.GridControl = this.gCtlCsgn;
            this.gvSubDetailCsgnSerialNoTrans.Name = "gvSubDetailCsgnSerialNoTrans";
            // 
            // gvMasterCsgn
            // 
            this.gvMasterCsgn.GridControl = this.gCtlCsgn;
            this.gvMasterCsgn.Name = "gvMasterCsgn";
            this.gvMasterCsgn.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCsgn.OptionsBehavior.Editable = false;
            this.gvMasterCsgn.OptionsView.ShowFooter = true;
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.gCtlCsgn;
            this.gridView9.Name = "gridView9";
            this.gridView9.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView9.OptionsBehavior.Editable = false;
            // 
            // gridView60
            // 
            this.gridView60.GridControl = this.gCtlCsgn;
            this.gridView60.Name = "gridView60";
            // 
            // gridView61
            // 
            this.gridView61.GridControl = this.gCtlCsgn;
            this.gridView61.Name = "gridView61";
            // 
            // gvDetailSupplierCsgn
            // 
            this.gvDetailSupplierCsgn.GridControl = this.gCtlSupplierCsgn;
            this.gvDetailSupplierCsgn.Name = "gvDetailSupplierCsgn";
            // 
            // gCtlSupplierCsgn
            // 
            resources.ApplyResources(this.gCtlSupplierCsgn, "gCtlSupplierCsgn");
            this.gCtlSupplierCsgn.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlSupplierCsgn.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlSupplierCsgn.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlSupplierCsgn.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlSupplierCsgn.EmbeddedNavigator.Buttons.Remove.Visible = false;
        }
    }
}
