#pragma warning disable 1591

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    partial class XtraFormImport
    {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode29 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode33 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode34 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode37 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode38 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode39 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode41 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode42 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode45 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode49 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode50 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode51 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode55 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode66 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode67 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode70 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode71 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode72 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode77 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode78 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode90 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode91 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode94 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode95 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode85 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode86 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode96 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode97 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode98 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode99 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode100 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode101 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode102 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode103 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode104 = new DevExpress.XtraGrid.GridLevelNode();

            // 
            // gvKnockOffARPayment
            // 
            this.gvKnockOffARPayment.Name = "gvKnockOffARPayment";
            this.gvKnockOffARPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffARPayment.OptionsBehavior.Editable = false;
            // 
            // gvMasterARPayment
            // 
            this.gvMasterARPayment.GridControl = this.gCtlARPayment;
            this.gvMasterARPayment.Name = "gvMasterARPayment";
            this.gvMasterARPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARPayment.OptionsBehavior.Editable = false;
            this.gvMasterARPayment.OptionsView.ShowFooter = true;
            // 
            // gvWithholdingTaxARPayment
            // 
            this.gvWithholdingTaxARPayment.GridControl = this.gCtlARPayment;
            this.gvWithholdingTaxARPayment.Name = "gvWithholdingTaxARPayment";
            this.gvWithholdingTaxARPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvWithholdingTaxARPayment.OptionsBehavior.Editable = false;
            // 
            // gvDetailARDN
            // 
            this.gvDetailARDN.GridControl = this.gCtlARDN;
            this.gvDetailARDN.Name = "gvDetailARDN";
            this.gvDetailARDN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARDN.OptionsBehavior.Editable = false;
            // 
            // gCtlARDN
            // 
            resources.ApplyResources(this.gCtlARDN, "gCtlARDN");
            this.gCtlARDN.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARDN.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARDN.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARDN.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARDN.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlARDN.LevelTree
            // 
            gridLevelNode29.LevelTemplate = this.gvDetailARDN;
            gridLevelNode29.RelationName = "Detail";
            this.gCtlARDN.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode29});
            this.gCtlARDN.MainView = this.gvMasterARDN;
            this.gCtlARDN.Name = "gCtlARDN";
            this.gCtlARDN.UseEmbeddedNavigator = true;
            this.gCtlARDN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterARDN,
            this.gvDetailARDN});
            // 
            // gvMasterARDN
            // 
            this.gvMasterARDN.GridControl = this.gCtlARDN;
            this.gvMasterARDN.Name = "gvMasterARDN";
            this.gvMasterARDN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARDN.OptionsBehavior.Editable = false;
            this.gvMasterARDN.OptionsView.ShowFooter = true;
            // 
            // gvDetailARCN
            // 
            this.gvDetailARCN.GridControl = this.gCtlARCN;
            this.gvDetailARCN.Name = "gvDetailARCN";
            this.gvDetailARCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARCN.OptionsBehavior.Editable = false;
            // 
            // gCtlARCN
            // 
            resources.ApplyResources(this.gCtlARCN, "gCtlARCN");
            this.gCtlARCN.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARCN.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARCN.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARCN.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARCN.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlARCN.LevelTree
            // 
            gridLevelNode33.LevelTemplate = this.gvDetailARCN;
            gridLevelNode33.RelationName = "Detail";
            gridLevelNode34.LevelTemplate = this.gvKnockOffARCN;
            gridLevelNode34.RelationName = "Knock Off Detail";
            this.gCtlARCN.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode33,
            gridLevelNode34});
            this.gCtlARCN.MainView = this.gvMasterARCN;
            this.gCtlARCN.Name = "gCtlARCN";
            this.gCtlARCN.UseEmbeddedNavigator = true;
            this.gCtlARCN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffARCN,
            this.gvMasterARCN,
            this.gvDetailARCN});
            // 
            // gvKnockOffARCN
            // 
            this.gvKnockOffARCN.GridControl = this.gCtlARCN;
            this.gvKnockOffARCN.Name = "gvKnockOffARCN";
            this.gvKnockOffARCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffARCN.OptionsBehavior.Editable = false;
            // 
            // gvMasterARCN
            // 
            this.gvMasterARCN.GridControl = this.gCtlARCN;
            this.gvMasterARCN.Name = "gvMasterARCN";
            this.gvMasterARCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARCN.OptionsBehavior.Editable = false;
            this.gvMasterARCN.OptionsView.ShowFooter = true;

            // 
            // gvDetailARRefund
            // 
            this.gvDetailARRefund.GridControl = this.gCtlARRefund;
            this.gvDetailARRefund.Name = "gvDetailARRefund";
            this.gvDetailARRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARRefund.OptionsBehavior.Editable = false;
            // 
            // gCtlARRefund
            // 
            resources.ApplyResources(this.gCtlARRefund, "gCtlARRefund");
            this.gCtlARRefund.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARRefund.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARRefund.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARRefund.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARRefund.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlARRefund.LevelTree
            // 
            gridLevelNode37.LevelTemplate = this.gvDetailARRefund;
            gridLevelNode38.LevelTemplate = this.gvWithholdingTaxARRefund;
            gridLevelNode38.RelationName = "Withholding Tax Detail";
            gridLevelNode37.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode38});
            gridLevelNode37.RelationName = "Detail";
            gridLevelNode39.LevelTemplate = this.gvKnockOffARRefund;
            gridLevelNode39.RelationName = "Knock Off Detail";
            this.gCtlARRefund.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode37,
            gridLevelNode39});
            this.gCtlARRefund.MainView = this.gvMasterARRefund;
            this.gCtlARRefund.Name = "gCtlARRefund";
            this.gCtlARRefund.UseEmbeddedNavigator = true;
            this.gCtlARRefund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffARRefund,
            this.gvMasterARRefund,
            this.gvWithholdingTaxARRefund,
            this.gvDetailARRefund});
            // 
            // gvKnockOffARRefund
            // 
            this.gvKnockOffARRefund.GridControl = this.gCtlARRefund;
            this.gvKnockOffARRefund.Name = "gvKnockOffARRefund";
            this.gvKnockOffARRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffARRefund.OptionsBehavior.Editable = false;
            // 
            // gvMasterARRefund
            // 
            this.gvMasterARRefund.GridControl = this.gCtlARRefund;
            this.gvMasterARRefund.Name = "gvMasterARRefund";
            this.gvMasterARRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARRefund.OptionsBehavior.Editable = false;
            this.gvMasterARRefund.OptionsView.ShowFooter = true;
            // 
            // gvWithholdingTaxARRefund
            // 
            this.gvWithholdingTaxARRefund.GridControl = this.gCtlARRefund;
            this.gvWithholdingTaxARRefund.Name = "gvWithholdingTaxARRefund";
            this.gvWithholdingTaxARRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvWithholdingTaxARRefund.OptionsBehavior.Editable = false;
            // 
            // gvDetailARDeposit
            // 
            this.gvDetailARDeposit.GridControl = this.gCtlARDeposit;
            this.gvDetailARDeposit.Name = "gvDetailARDeposit";
            this.gvDetailARDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARDeposit.OptionsBehavior.Editable = false;
            // 
            // gCtlARDeposit
            // 
            resources.ApplyResources(this.gCtlARDeposit, "gCtlARDeposit");
            this.gCtlARDeposit.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARDeposit.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARDeposit.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARDeposit.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARDeposit.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlARDeposit.LevelTree
            // 
            gridLevelNode41.LevelTemplate = this.gvDetailARDeposit;
            gridLevelNode41.RelationName = "Detail";
            gridLevelNode42.LevelTemplate = this.gvRefundARDeposit;
            gridLevelNode42.RelationName = "Refund Detail";
            this.gCtlARDeposit.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode41,
            gridLevelNode42});
            this.gCtlARDeposit.MainView = this.gvMasterARDeposit;
            this.gCtlARDeposit.Name = "gCtlARDeposit";
            this.gCtlARDeposit.UseEmbeddedNavigator = true;
            this.gCtlARDeposit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRefundARDeposit,
            this.gvMasterARDeposit,
            this.gvDetailARDeposit});
            // 
            // gvRefundARDeposit
            // 
            this.gvRefundARDeposit.GridControl = this.gCtlARDeposit;
            this.gvRefundARDeposit.Name = "gvRefundARDeposit";
            this.gvRefundARDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvRefundARDeposit.OptionsBehavior.Editable = false;
            // 
            // gvMasterARDeposit
            // 
            this.gvMasterARDeposit.GridControl = this.gCtlARDeposit;
            this.gvMasterARDeposit.Name = "gvMasterARDeposit";
            this.gvMasterARDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARDeposit.OptionsBehavior.Editable = false;
            this.gvMasterARDeposit.OptionsView.ShowFooter = true;
            // 
            // gvDetailAPInvoice
            // 
            this.gvDetailAPInvoice.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn6});
            this.gvDetailAPInvoice.GridControl = this.gCtlAPInvoice;
            this.gvDetailAPInvoice.Name = "gvDetailAPInvoice";
            this.gvDetailAPInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPInvoice.OptionsBehavior.Editable = false;
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "AccNo";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "foreignKey0";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // gCtlAPInvoice
            // 
            resources.ApplyResources(this.gCtlAPInvoice, "gCtlAPInvoice");
            this.gCtlAPInvoice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPInvoice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPInvoice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPInvoice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPInvoice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPInvoice.LevelTree
            // 
            gridLevelNode45.LevelTemplate = this.gvDetailAPInvoice;
            gridLevelNode45.RelationName = "Detail";
            this.gCtlAPInvoice.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode45});
            this.gCtlAPInvoice.MainView = this.gvMasterAPInvoice;
            this.gCtlAPInvoice.Name = "gCtlAPInvoice";
            this.gCtlAPInvoice.UseEmbeddedNavigator = true;
            this.gCtlAPInvoice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAPInvoice,
            this.gvDetailAPInvoice});
            // 
            // gvMasterAPInvoice
            // 
            this.gvMasterAPInvoice.GridControl = this.gCtlAPInvoice;
            this.gvMasterAPInvoice.Name = "gvMasterAPInvoice";
            this.gvMasterAPInvoice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPInvoice.OptionsBehavior.Editable = false;
            this.gvMasterAPInvoice.OptionsView.ShowFooter = true;
            // 
            // gvDetailAPPayment
            // 
            this.gvDetailAPPayment.GridControl = this.gCtlAPPayment;
            this.gvDetailAPPayment.Name = "gvDetailAPPayment";
            this.gvDetailAPPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPPayment.OptionsBehavior.Editable = false;
            // 
            // gCtlAPPayment
            // 
            resources.ApplyResources(this.gCtlAPPayment, "gCtlAPPayment");
            this.gCtlAPPayment.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPPayment.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPPayment.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPPayment.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPPayment.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPPayment.LevelTree
            // 
            gridLevelNode49.LevelTemplate = this.gvDetailAPPayment;
            gridLevelNode50.LevelTemplate = this.gvWithholdingTaxAPPayment;
            gridLevelNode50.RelationName = "Withholding Tax Detail";
            gridLevelNode49.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode50});
            gridLevelNode49.RelationName = "Detail";
            gridLevelNode51.LevelTemplate = this.gvKnockOffAPPayment;
            gridLevelNode51.RelationName = "Knock Off Detail";
            this.gCtlAPPayment.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode49,
            gridLevelNode51});
            this.gCtlAPPayment.MainView = this.gvMasterAPPayment;
            this.gCtlAPPayment.Name = "gCtlAPPayment";
            this.gCtlAPPayment.UseEmbeddedNavigator = true;
            this.gCtlAPPayment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffAPPayment,
            this.gvMasterAPPayment,
            this.gvWithholdingTaxAPPayment,
            this.gvDetailAPPayment});
            // 
            // gvKnockOffAPPayment
            // 
            this.gvKnockOffAPPayment.GridControl = this.gCtlAPPayment;
            this.gvKnockOffAPPayment.Name = "gvKnockOffAPPayment";
            this.gvKnockOffAPPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffAPPayment.OptionsBehavior.Editable = false;
            // 
            // gvMasterAPPayment
            // 
            this.gvMasterAPPayment.GridControl = this.gCtlAPPayment;
            this.gvMasterAPPayment.Name = "gvMasterAPPayment";
            this.gvMasterAPPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPPayment.OptionsBehavior.Editable = false;
            this.gvMasterAPPayment.OptionsView.ShowFooter = true;
            // 
            // gvWithholdingTaxAPPayment
            // 
            this.gvWithholdingTaxAPPayment.GridControl = this.gCtlAPPayment;
            this.gvWithholdingTaxAPPayment.Name = "gvWithholdingTaxAPPayment";
            this.gvWithholdingTaxAPPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvWithholdingTaxAPPayment.OptionsBehavior.Editable = false;
            // 
            // gvDetailAPDN
            // 
            this.gvDetailAPDN.GridControl = this.gCtlAPDN;
            this.gvDetailAPDN.Name = "gvDetailAPDN";
            this.gvDetailAPDN.OptionsBehavior.AllowIncrementalSearch = true;
            // 
            // gCtlAPDN
            // 
            resources.ApplyResources(this.gCtlAPDN, "gCtlAPDN");
            this.gCtlAPDN.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPDN.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPDN.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPDN.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPDN.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPDN.LevelTree
            // 
            gridLevelNode55.LevelTemplate = this.gvDetailAPDN;
            gridLevelNode55.RelationName = "Detail";
            this.gCtlAPDN.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode55});
            this.gCtlAPDN.MainView = this.gvMasterAPDN;
            this.gCtlAPDN.Name = "gCtlAPDN";
            this.gCtlAPDN.UseEmbeddedNavigator = true;
            this.gCtlAPDN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAPDN,
            this.gvDetailAPDN});
            // 
            // gvMasterAPDN
            // 
            this.gvMasterAPDN.GridControl = this.gCtlAPDN;
            this.gvMasterAPDN.Name = "gvMasterAPDN";
            this.gvMasterAPDN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPDN.OptionsView.ShowFooter = true;

            // 
            // gvDetailAPCN
            // 
            this.gvDetailAPCN.GridControl = this.gCtlAPCN;
            this.gvDetailAPCN.Name = "gvDetailAPCN";
            this.gvDetailAPCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPCN.OptionsBehavior.Editable = false;
            // 
            // gCtlAPCN
            // 
            resources.ApplyResources(this.gCtlAPCN, "gCtlAPCN");
            this.gCtlAPCN.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPCN.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPCN.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPCN.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPCN.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPCN.LevelTree
            // 
            gridLevelNode66.LevelTemplate = this.gvDetailAPCN;
            gridLevelNode66.RelationName = "Detail";
            gridLevelNode67.LevelTemplate = this.gvKnockOffAPCN;
            gridLevelNode67.RelationName = "Knock Off Detail";
            this.gCtlAPCN.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode66,
            gridLevelNode67});
            this.gCtlAPCN.MainView = this.gvMasterAPCN;
            this.gCtlAPCN.Name = "gCtlAPCN";
            this.gCtlAPCN.UseEmbeddedNavigator = true;
            this.gCtlAPCN.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffAPCN,
            this.gvMasterAPCN,
            this.gvDetailAPCN});
            // 
            // gvKnockOffAPCN
            // 
            this.gvKnockOffAPCN.GridControl = this.gCtlAPCN;
            this.gvKnockOffAPCN.Name = "gvKnockOffAPCN";
            this.gvKnockOffAPCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffAPCN.OptionsBehavior.Editable = false;
            // 
            // gvMasterAPCN
            // 
            this.gvMasterAPCN.GridControl = this.gCtlAPCN;
            this.gvMasterAPCN.Name = "gvMasterAPCN";
            this.gvMasterAPCN.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPCN.OptionsBehavior.Editable = false;
            this.gvMasterAPCN.OptionsView.ShowFooter = true;

            // 
            // gvDetailAPRefund
            // 
            this.gvDetailAPRefund.GridControl = this.gCtlAPRefund;
            this.gvDetailAPRefund.Name = "gvDetailAPRefund";
            this.gvDetailAPRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPRefund.OptionsBehavior.Editable = false;
            // 
            // gCtlAPRefund
            // 
            resources.ApplyResources(this.gCtlAPRefund, "gCtlAPRefund");
            this.gCtlAPRefund.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPRefund.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPRefund.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPRefund.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPRefund.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPRefund.LevelTree
            // 
            gridLevelNode70.LevelTemplate = this.gvDetailAPRefund;
            gridLevelNode71.LevelTemplate = this.gvWithholdingTaxAPRefund;
            gridLevelNode71.RelationName = "Withholding Tax Detail";
            gridLevelNode70.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode71});
            gridLevelNode70.RelationName = "Detail";
            gridLevelNode72.LevelTemplate = this.gvKnockOffAPRefund;
            gridLevelNode72.RelationName = "Knock Off Detail";
            this.gCtlAPRefund.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode70,
            gridLevelNode72});
            this.gCtlAPRefund.MainView = this.gvMasterAPRefund;
            this.gCtlAPRefund.Name = "gCtlAPRefund";
            this.gCtlAPRefund.UseEmbeddedNavigator = true;
            this.gCtlAPRefund.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKnockOffAPRefund,
            this.gvMasterAPRefund,
            this.gvWithholdingTaxAPRefund,
            this.gvDetailAPRefund});
            // 
            // gvKnockOffAPRefund
            // 
            this.gvKnockOffAPRefund.GridControl = this.gCtlAPRefund;
            this.gvKnockOffAPRefund.Name = "gvKnockOffAPRefund";
            this.gvKnockOffAPRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvKnockOffAPRefund.OptionsBehavior.Editable = false;
            // 
            // gvMasterAPRefund
            // 
            this.gvMasterAPRefund.GridControl = this.gCtlAPRefund;
            this.gvMasterAPRefund.Name = "gvMasterAPRefund";
            this.gvMasterAPRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPRefund.OptionsBehavior.Editable = false;
            this.gvMasterAPRefund.OptionsView.ShowFooter = true;
            // 
            // gvWithholdingTaxAPRefund
            // 
            this.gvWithholdingTaxAPRefund.GridControl = this.gCtlAPRefund;
            this.gvWithholdingTaxAPRefund.Name = "gvWithholdingTaxAPRefund";
            this.gvWithholdingTaxAPRefund.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvWithholdingTaxAPRefund.OptionsBehavior.Editable = false;
            // 
            // gvDetailAPDeposit
            // 
            this.gvDetailAPDeposit.GridControl = this.gCtlAPDeposit;
            this.gvDetailAPDeposit.Name = "gvDetailAPDeposit";
            this.gvDetailAPDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPDeposit.OptionsBehavior.Editable = false;
            // 
            // gCtlAPDeposit
            // 
            resources.ApplyResources(this.gCtlAPDeposit, "gCtlAPDeposit");
            this.gCtlAPDeposit.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlAPDeposit.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlAPDeposit.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlAPDeposit.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlAPDeposit.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlAPDeposit.LevelTree
            // 
            gridLevelNode77.LevelTemplate = this.gvDetailAPDeposit;
            gridLevelNode77.RelationName = "Detail";
            gridLevelNode78.LevelTemplate = this.gvRefundAPDeposit;
            gridLevelNode78.RelationName = "Refund Detail";
            this.gCtlAPDeposit.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode77,
            gridLevelNode78});
            this.gCtlAPDeposit.MainView = this.gvMasterAPDeposit;
            this.gCtlAPDeposit.Name = "gCtlAPDeposit";
            this.gCtlAPDeposit.UseEmbeddedNavigator = true;
            this.gCtlAPDeposit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRefundAPDeposit,
            this.gvMasterAPDeposit,
            this.gvDetailAPDeposit});
            // 
            // gvRefundAPDeposit
            // 
            this.gvRefundAPDeposit.GridControl = this.gCtlAPDeposit;
            this.gvRefundAPDeposit.Name = "gvRefundAPDeposit";
            this.gvRefundAPDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvRefundAPDeposit.OptionsBehavior.Editable = false;
            // 
            // gvMasterAPDeposit
            // 
            this.gvMasterAPDeposit.GridControl = this.gCtlAPDeposit;
            this.gvMasterAPDeposit.Name = "gvMasterAPDeposit";
            this.gvMasterAPDeposit.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAPDeposit.OptionsBehavior.Editable = false;
            this.gvMasterAPDeposit.OptionsView.ShowFooter = true;
            // 
            // gvDetailARKnockOff
            // 
            this.gvDetailARKnockOff.GridControl = this.gCtlARAPContra;
            this.gvDetailARKnockOff.Name = "gvDetailARKnockOff";
            this.gvDetailARKnockOff.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailARKnockOff.OptionsBehavior.Editable = false;
            // 
            // gCtlARAPContra
            // 
            resources.ApplyResources(this.gCtlARAPContra, "gCtlARAPContra");
            this.gCtlARAPContra.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlARAPContra.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlARAPContra.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlARAPContra.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlARAPContra.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlARAPContra.LevelTree
            // 
            gridLevelNode90.LevelTemplate = this.gvDetailARKnockOff;
            gridLevelNode90.RelationName = "AR Knock Off Detail";
            gridLevelNode91.LevelTemplate = this.gvDetailAPKnockOff;
            gridLevelNode91.RelationName = "AP Knock Off Detail";
            this.gCtlARAPContra.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode90,
            gridLevelNode91});
            this.gCtlARAPContra.MainView = this.gvMasterARAPContra;
            this.gCtlARAPContra.Name = "gCtlARAPContra";
            this.gCtlARAPContra.UseEmbeddedNavigator = true;
            this.gCtlARAPContra.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailAPKnockOff,
            this.gvMasterARAPContra,
            this.gvDetailARKnockOff});
            // 
            // gvDetailAPKnockOff
            // 
            this.gvDetailAPKnockOff.GridControl = this.gCtlARAPContra;
            this.gvDetailAPKnockOff.Name = "gvDetailAPKnockOff";
            this.gvDetailAPKnockOff.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailAPKnockOff.OptionsBehavior.Editable = false;
            // 
            // gvMasterARAPContra
            // 
            this.gvMasterARAPContra.GridControl = this.gCtlARAPContra;
            this.gvMasterARAPContra.Name = "gvMasterARAPContra";
            this.gvMasterARAPContra.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterARAPContra.OptionsBehavior.Editable = false;
            this.gvMasterARAPContra.OptionsView.ShowFooter = true;
            // 
            // gvDetailContact
            // 
            this.gvDetailContact.GridControl = this.gCtlMasDebtor;
            this.gvDetailContact.Name = "gvDetailContact";
            this.gvDetailContact.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailContact.OptionsBehavior.Editable = false;
            // 
            // gCtlMasDebtor
            // 
            resources.ApplyResources(this.gCtlMasDebtor, "gCtlMasDebtor");
            this.gCtlMasDebtor.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDebtor.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDebtor.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDebtor.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDebtor.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlMasDebtor.LevelTree
            // 
            gridLevelNode94.LevelTemplate = this.gvDetailContact;
            gridLevelNode94.RelationName = "Contact Detail";
            gridLevelNode95.LevelTemplate = this.gvDetailBranch;
            gridLevelNode95.RelationName = "Branch Detail";
            this.gCtlMasDebtor.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode94,
            gridLevelNode95});
            this.gCtlMasDebtor.MainView = this.gvMasterDebtor;
            this.gCtlMasDebtor.Name = "gCtlMasDebtor";
            this.gCtlMasDebtor.UseEmbeddedNavigator = true;
            this.gCtlMasDebtor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailBranch,
            this.gvMasterDebtor,
            this.gvDetailContact});
            // 
            // gvDetailBranch
            // 
            this.gvDetailBranch.GridControl = this.gCtlMasDebtor;
            this.gvDetailBranch.Name = "gvDetailBranch";
            this.gvDetailBranch.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBranch.OptionsBehavior.Editable = false;
            // 
            // gvMasterDebtor
            // 
            this.gvMasterDebtor.GridControl = this.gCtlMasDebtor;
            this.gvMasterDebtor.Name = "gvMasterDebtor";
            this.gvMasterDebtor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDebtor.OptionsBehavior.Editable = false;
            this.gvMasterDebtor.OptionsView.ShowFooter = true;
            // 
            // gvDetailContactCreditor
            // 
            this.gvDetailContactCreditor.GridControl = this.gCtlMasCreditor;
            this.gvDetailContactCreditor.Name = "gvDetailContactCreditor";
            this.gvDetailContactCreditor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailContactCreditor.OptionsBehavior.Editable = false;
            // 
            // gCtlMasCreditor
            // 
            resources.ApplyResources(this.gCtlMasCreditor, "gCtlMasCreditor");
            this.gCtlMasCreditor.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasCreditor.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasCreditor.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasCreditor.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasCreditor.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlMasCreditor.LevelTree
            // 
            gridLevelNode85.LevelTemplate = this.gvDetailContactCreditor;
            gridLevelNode85.RelationName = "Contact Detail";
            gridLevelNode86.LevelTemplate = this.gvDetailBranchCreditor;
            gridLevelNode86.RelationName = "Branch Detail";
            this.gCtlMasCreditor.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode85,
            gridLevelNode86});
            this.gCtlMasCreditor.MainView = this.gvMasterCreditor;
            this.gCtlMasCreditor.Name = "gCtlMasCreditor";
            this.gCtlMasCreditor.UseEmbeddedNavigator = true;
            this.gCtlMasCreditor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetailBranchCreditor,
            this.gvMasterCreditor,
            this.gvDetailContactCreditor});
            // 
            // gvDetailBranchCreditor
            // 
            this.gvDetailBranchCreditor.GridControl = this.gCtlMasCreditor;
            this.gvDetailBranchCreditor.Name = "gvDetailBranchCreditor";
            this.gvDetailBranchCreditor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailBranchCreditor.OptionsBehavior.Editable = false;
            // 
            // gvMasterCreditor
            // 
            this.gvMasterCreditor.GridControl = this.gCtlMasCreditor;
            this.gvMasterCreditor.Name = "gvMasterCreditor";
            this.gvMasterCreditor.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCreditor.OptionsBehavior.Editable = false;
            this.gvMasterCreditor.OptionsView.ShowFooter = true;
            // 
            // gvDetailStockAdjustment
            // 
            this.gvDetailStockAdjustment.GridControl = this.gCtlStockAdjustment;
            this.gvDetailStockAdjustment.Name = "gvDetailStockAdjustment";
            this.gvDetailStockAdjustment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockAdjustment.OptionsBehavior.Editable = false;
            // 
            // gCtlStockAdjustment
            // 
            resources.ApplyResources(this.gCtlStockAdjustment, "gCtlStockAdjustment");
            this.gCtlStockAdjustment.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockAdjustment.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockAdjustment.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockAdjustment.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockAdjustment.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlStockAdjustment.LevelTree
            // 
            gridLevelNode96.LevelTemplate = this.gvDetailStockAdjustment;
            gridLevelNode96.RelationName = "Detail";
            gridLevelNode97.LevelTemplate = this.gvSubDetailSASerialNoTrans;
            gridLevelNode97.RelationName = "SA Serial No Trans Sub Detail";
            this.gCtlStockAdjustment.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode96,
            gridLevelNode97});
            this.gCtlStockAdjustment.MainView = this.gvMasterStockAdjustment;
            this.gCtlStockAdjustment.Name = "gCtlStockAdjustment";
            this.gCtlStockAdjustment.UseEmbeddedNavigator = true;
            this.gCtlStockAdjustment.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailSASerialNoTrans,
            this.gvMasterStockAdjustment,
            this.gridView1,
            this.gvDetailStockAdjustment});
            // 
            // gvSubDetailSASerialNoTrans
            // 
            this.gvSubDetailSASerialNoTrans.GridControl = this.gCtlStockAdjustment;
            this.gvSubDetailSASerialNoTrans.Name = "gvSubDetailSASerialNoTrans";
            // 
            // gvMasterStockAdjustment
            // 
            this.gvMasterStockAdjustment.GridControl = this.gCtlStockAdjustment;
            this.gvMasterStockAdjustment.Name = "gvMasterStockAdjustment";
            this.gvMasterStockAdjustment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockAdjustment.OptionsBehavior.Editable = false;
            this.gvMasterStockAdjustment.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockAdjustment.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockAdjustment.OptionsView.ShowFooter = true;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gCtlStockAdjustment;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // gvDetailStockIssue
            // 
            this.gvDetailStockIssue.GridControl = this.gCtlStockIssue;
            this.gvDetailStockIssue.Name = "gvDetailStockIssue";
            this.gvDetailStockIssue.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockIssue.OptionsBehavior.Editable = false;
            // 
            // gCtlStockIssue
            // 
            resources.ApplyResources(this.gCtlStockIssue, "gCtlStockIssue");
            this.gCtlStockIssue.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockIssue.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockIssue.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockIssue.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockIssue.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlStockIssue.LevelTree
            // 
            gridLevelNode98.LevelTemplate = this.gvDetailStockIssue;
            gridLevelNode98.RelationName = "Detail";
            gridLevelNode99.LevelTemplate = this.gvSubDetailSISerialNoTrans;
            gridLevelNode99.RelationName = "SI Serial No Trans Sub Detail";
            this.gCtlStockIssue.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode98,
            gridLevelNode99});
            this.gCtlStockIssue.MainView = this.gvMasterStockIssue;
            this.gCtlStockIssue.Name = "gCtlStockIssue";
            this.gCtlStockIssue.UseEmbeddedNavigator = true;
            this.gCtlStockIssue.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailSISerialNoTrans,
            this.gvMasterStockIssue,
            this.gridView6,
            this.gvDetailStockIssue});
            // 
            // gvSubDetailSISerialNoTrans
            // 
            this.gvSubDetailSISerialNoTrans.GridControl = this.gCtlStockIssue;
            this.gvSubDetailSISerialNoTrans.Name = "gvSubDetailSISerialNoTrans";
            // 
            // gvMasterStockIssue
            // 
            this.gvMasterStockIssue.GridControl = this.gCtlStockIssue;
            this.gvMasterStockIssue.Name = "gvMasterStockIssue";
            this.gvMasterStockIssue.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockIssue.OptionsBehavior.Editable = false;
            this.gvMasterStockIssue.OptionsView.ShowFooter = true;
            // 
            // gridView6
            // 
            this.gridView6.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView6.GridControl = this.gCtlStockIssue;
            this.gridView6.Name = "gridView6";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gvDetailStockReceive
            // 
            this.gvDetailStockReceive.GridControl = this.gCtlStockReceive;
            this.gvDetailStockReceive.Name = "gvDetailStockReceive";
            this.gvDetailStockReceive.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockReceive.OptionsBehavior.Editable = false;
            // 
            // gCtlStockReceive
            // 
            resources.ApplyResources(this.gCtlStockReceive, "gCtlStockReceive");
            this.gCtlStockReceive.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockReceive.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockReceive.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockReceive.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockReceive.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlStockReceive.LevelTree
            // 
            gridLevelNode100.LevelTemplate = this.gvDetailStockReceive;
            gridLevelNode100.RelationName = "Detail";
            gridLevelNode101.LevelTemplate = this.gvSubDetailSRSerialNoTrans;
            gridLevelNode101.RelationName = "SR Serial No Trans Sub Detail";
            this.gCtlStockReceive.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode100,
            gridLevelNode101});
            this.gCtlStockReceive.MainView = this.gvMasterStockReceive;
            this.gCtlStockReceive.Name = "gCtlStockReceive";
            this.gCtlStockReceive.UseEmbeddedNavigator = true;
            this.gCtlStockReceive.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailSRSerialNoTrans,
            this.gvMasterStockReceive,
            this.gridView28,
            this.gvDetailStockReceive});
            // 
            // gvSubDetailSRSerialNoTrans
            // 
            this.gvSubDetailSRSerialNoTrans.GridControl = this.gCtlStockReceive;
            this.gvSubDetailSRSerialNoTrans.Name = "gvSubDetailSRSerialNoTrans";
            // 
            // gvMasterStockReceive
            // 
            this.gvMasterStockReceive.GridControl = this.gCtlStockReceive;
            this.gvMasterStockReceive.Name = "gvMasterStockReceive";
            this.gvMasterStockReceive.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockReceive.OptionsBehavior.Editable = false;
            this.gvMasterStockReceive.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockReceive.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockReceive.OptionsView.ShowFooter = true;
            // 
            // gridView28
            // 
            this.gridView28.GridControl = this.gCtlStockReceive;
            this.gridView28.Name = "gridView28";
            this.gridView28.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView28.OptionsBehavior.Editable = false;
            // 
            // gvDetailStockWriteOff
            // 
            this.gvDetailStockWriteOff.GridControl = this.gCtlStockWriteOff;
            this.gvDetailStockWriteOff.Name = "gvDetailStockWriteOff";
            this.gvDetailStockWriteOff.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockWriteOff.OptionsBehavior.Editable = false;
            // 
            // gCtlStockWriteOff
            // 
            resources.ApplyResources(this.gCtlStockWriteOff, "gCtlStockWriteOff");
            this.gCtlStockWriteOff.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockWriteOff.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockWriteOff.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockWriteOff.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockWriteOff.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlStockWriteOff.LevelTree
            // 
            gridLevelNode102.LevelTemplate = this.gvDetailStockWriteOff;
            gridLevelNode102.RelationName = "Detail";
            gridLevelNode103.LevelTemplate = this.gvSubDetailWOFFSerialNoTrans;
            gridLevelNode103.RelationName = "WOFF Serial No Trans Sub Detail";
            this.gCtlStockWriteOff.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode102,
            gridLevelNode103});
            this.gCtlStockWriteOff.MainView = this.gvMasterStockWriteOff;
            this.gCtlStockWriteOff.Name = "gCtlStockWriteOff";
            this.gCtlStockWriteOff.UseEmbeddedNavigator = true;
            this.gCtlStockWriteOff.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSubDetailWOFFSerialNoTrans,
            this.gvMasterStockWriteOff,
            this.gridView29,
            this.gvDetailStockWriteOff});
            // 
            // gvSubDetailWOFFSerialNoTrans
            // 
            this.gvSubDetailWOFFSerialNoTrans.GridControl = this.gCtlStockWriteOff;
            this.gvSubDetailWOFFSerialNoTrans.Name = "gvSubDetailWOFFSerialNoTrans";
            // 
            // gvMasterStockWriteOff
            // 
            this.gvMasterStockWriteOff.GridControl = this.gCtlStockWriteOff;
            this.gvMasterStockWriteOff.Name = "gvMasterStockWriteOff";
            this.gvMasterStockWriteOff.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockWriteOff.OptionsBehavior.Editable = false;
            this.gvMasterStockWriteOff.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockWriteOff.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockWriteOff.OptionsView.ShowFooter = true;
            // 
            // gridView29
            // 
            this.gridView29.GridControl = this.gCtlStockWriteOff;
            this.gridView29.Name = "gridView29";
            this.gridView29.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView29.OptionsBehavior.Editable = false;
            // 
            // gvDetailStockUOMConversion
            // 
            this.gvDetailStockUOMConversion.GridControl = this.gCtlStockUOMConversion;
            this.gvDetailStockUOMConversion.Name = "gvDetailStockUOMConversion";
            this.gvDetailStockUOMConversion.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetailStockUOMConversion.OptionsBehavior.Editable = false;
            // 
            // gCtlStockUOMConversion
            // 
            resources.ApplyResources(this.gCtlStockUOMConversion, "gCtlStockUOMConversion");
            this.gCtlStockUOMConversion.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockUOMConversion.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockUOMConversion.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockUOMConversion.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockUOMConversion.EmbeddedNavigator.Buttons.Remove.Visible = false;
            // 
            // gCtlStockUOMConversion.LevelTree
            // 
            gridLevelNode104.LevelTemplate = this.gvDetailStockUOMConversion;
            gridLevelNode104.RelationName = "Detail";
            this.gCtlStockUOMConversion.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode104});
            this.gCtlStockUOMConversion.MainView = this.gvMasterStockUOMConversion;
            this.gCtlStockUOMConversion.Name = "gCtlStockUOMConversion";
            this.gCtlStockUOMConversion.UseEmbeddedNavigator = true;
            this.gCtlStockUOMConversion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterStockUOMConversion,
            this.gridView30,
            this.gvDetailStockUOMConversion});
            // 
            // gvMasterStockUOMConversion
            // 
            this.gvMasterStockUOMConversion.GridControl = this.gCtlStockUOMConversion;
            this.gvMasterStockUOMConversion.Name = "gvMasterStockUOMConversion";
            this.gvMasterStockUOMConversion.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockUOMConversion.OptionsBehavior.Editable = false;
            this.gvMasterStockUOMConversion.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gvMasterStockUOMConversion.OptionsDetail.AllowZoomDetail = false;
            this.gvMasterStockUOMConversion.OptionsView.ShowFooter = true;
            // 
            // gridView30
            // 
            this.gridView30.GridControl = this.gCtlStockUOMConversion;
            this.gridView30.Name = "gridView30";
            this.gridView30.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView30.OptionsBehavior.Editable = false;
        }

    }
}

#pragma warning restore 1591
