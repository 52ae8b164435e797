namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    partial class XtraFormImport
    {
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            this.xtraTabPgDocCancelPO.Name = "xtraTabPgDocCancelPO";
            this.xtraTabPgDocCancelPO.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocCancelPO, "xtraTabPgDocCancelPO");

            this.xtraTabPgDocGoodsReturn.Controls.Add(this.gCtlGT);
            this.xtraTabPgDocGoodsReturn.Name = "xtraTabPgDocGoodsReturn";
            this.xtraTabPgDocGoodsReturn.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgDocGoodsReturn, "xtraTabPgDocGoodsReturn");

            this.xtraTabPageDocSupplierCsgn.Controls.Add(this.gCtlSupplierCsgn);
            this.xtraTabPageDocSupplierCsgn.Name = "xtraTabPageDocSupplierCsgn";
            resources.ApplyResources(this.xtraTabPageDocSupplierCsgn, "xtraTabPageDocSupplierCsgn");

            this.xtraTabPgDocumentMaster.Controls.Add(this.xtraTabCtlMasterDoc);
            this.xtraTabPgDocumentMaster.Name = "xtraTabPgDocumentMaster";
            resources.ApplyResources(this.xtraTabPgDocumentMaster, "xtraTabPgDocumentMaster");

            resources.ApplyResources(this.xtraTabCtlMasterDoc, "xtraTabCtlMasterDoc");
            this.xtraTabCtlMasterDoc.Name = "xtraTabCtlMasterDoc";
            this.xtraTabCtlMasterDoc.SelectedTabPage = this.xtraTabPgMasSalesAgent;
            this.xtraTabCtlMasterDoc.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgMasAccount,
            this.xtraTabPgMasAssetLink,
            this.xtraTabPgMasAccType,
            this.xtraTabPgMasArea,
            this.xtraTabPgMasCNType,
            this.xtraTabPgMasCreditor,
            this.xtraTabPgMasCreditorType,
            this.xtraTabPgMasCurrency,
            this.xtraTabPgMasDebtor,
            this.xtraTabPgMasDebtorType,
            this.xtraTabPgMasDept,
            this.xtraTabPgMasDisplayTerm,
            this.xtraTabPgMasDNType,
            this.xtraTabPgMasDocNoFormat,
            this.xtraTabPgMasFontStyle,
            this.xtraTabPgMasFooter,
            this.xtraTabPgMasItem,
            this.xtraTabPgMasItemBrand,
            this.xtraTabPgMasItemCurrencyPrice,
            this.xtraTabPgMasItemGroup,
            this.xtraTabPgMasItemLocationPrice,
            this.xtraTabPgMasItemModel,
            this.xtraTabPgMasItemSerialNumber,
            this.xtraTabPgMasItemType,
            this.xtraTabPgMasJournalType,
            this.xtraTabPgMasLocation,
            this.xtraTabPgMasPackage,
            this.xtraTabPgMasPaymentMethod,
            this.xtraTabPgMasPostingAccGroup,
            this.xtraTabPgMasPriceCategory,
            this.xtraTabPgMasProject,
            this.xtraTabPgMasPurchaseAgent,
            this.xtraTabPgMasSalesAgent,
            this.xtraTabPgMasStockSet,
            this.xtraTabPgMasShippingMethod,
            this.xtraTabPgMasTaxType,
            this.xtraTabPgMasUsers,
            this.xtraTabPgMasUserAccessRight,
            this.xtraTabPgMasUserGroup,
            this.xtraTabPgMasMember,
            this.xtraTabPgMasMemberType,
            this.xtraTabPgMasRace,
            this.xtraTabPgMasWithholdingTax});

            this.xtraTabPgMasSalesAgent.Controls.Add(this.gCtlMasSalesAgent);
            this.xtraTabPgMasSalesAgent.Name = "xtraTabPgMasSalesAgent";
            this.xtraTabPgMasSalesAgent.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasSalesAgent, "xtraTabPgMasSalesAgent");

            this.xtraTabPgMasAccount.Controls.Add(this.gCtlMasAccount);
            this.xtraTabPgMasAccount.Name = "xtraTabPgMasAccount";
            this.xtraTabPgMasAccount.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasAccount, "xtraTabPgMasAccount");

            resources.ApplyResources(this.gCtlMasAccount, "gCtlMasAccount");
            this.gCtlMasAccount.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasAccount.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasAccount.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasAccount.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasAccount.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasAccount.MainView = this.gvMasterAccount;
            this.gCtlMasAccount.Name = "gCtlMasAccount";
            this.gCtlMasAccount.UseEmbeddedNavigator = true;
            this.gCtlMasAccount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAccount,
            this.gridView2});

            this.gvMasterAccount.GridControl = this.gCtlMasAccount;
            this.gvMasterAccount.Name = "gvMasterAccount";
            this.gvMasterAccount.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAccount.OptionsBehavior.Editable = false;

            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7});
            this.gridView2.GridControl = this.gCtlMasAccount;
            this.gridView2.Name = "gridView2";

            resources.ApplyResources(this.gridColumn7, "gridColumn7");
            this.gridColumn7.Name = "gridColumn7";

            this.xtraTabPgMasAssetLink.Controls.Add(this.gCtlMasAssetLink);
            this.xtraTabPgMasAssetLink.Name = "xtraTabPgMasAssetLink";
            this.xtraTabPgMasAssetLink.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasAssetLink, "xtraTabPgMasAssetLink");

            resources.ApplyResources(this.gCtlMasAssetLink, "gCtlMasAssetLink");
            this.gCtlMasAssetLink.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasAssetLink.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasAssetLink.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasAssetLink.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasAssetLink.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasAssetLink.MainView = this.gvMasterAssetLink;
            this.gCtlMasAssetLink.Name = "gCtlMasAssetLink";
            this.gCtlMasAssetLink.UseEmbeddedNavigator = true;
            this.gCtlMasAssetLink.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAssetLink,
            this.gridView23});

            this.gvMasterAssetLink.GridControl = this.gCtlMasAssetLink;
            this.gvMasterAssetLink.Name = "gvMasterAssetLink";
            this.gvMasterAssetLink.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAssetLink.OptionsBehavior.Editable = false;

            this.gridView23.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn26});
            this.gridView23.GridControl = this.gCtlMasAssetLink;
            this.gridView23.Name = "gridView23";

            resources.ApplyResources(this.gridColumn26, "gridColumn26");
            this.gridColumn26.Name = "gridColumn26";

            this.xtraTabPgMasAccType.Controls.Add(this.gCtlMasAccType);
            this.xtraTabPgMasAccType.Name = "xtraTabPgMasAccType";
            this.xtraTabPgMasAccType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasAccType, "xtraTabPgMasAccType");

            resources.ApplyResources(this.gCtlMasAccType, "gCtlMasAccType");
            this.gCtlMasAccType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasAccType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasAccType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasAccType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasAccType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasAccType.MainView = this.gvMasterAccType;
            this.gCtlMasAccType.Name = "gCtlMasAccType";
            this.gCtlMasAccType.UseEmbeddedNavigator = true;
            this.gCtlMasAccType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAccType,
            this.gridView3});

            this.gvMasterAccType.GridControl = this.gCtlMasAccType;
            this.gvMasterAccType.Name = "gvMasterAccType";
            this.gvMasterAccType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAccType.OptionsBehavior.Editable = false;

            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8});
            this.gridView3.GridControl = this.gCtlMasAccType;
            this.gridView3.Name = "gridView3";

            resources.ApplyResources(this.gridColumn8, "gridColumn8");
            this.gridColumn8.Name = "gridColumn8";

            this.xtraTabPgMasArea.Controls.Add(this.gCtlMasArea);
            this.xtraTabPgMasArea.Name = "xtraTabPgMasArea";
            this.xtraTabPgMasArea.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasArea, "xtraTabPgMasArea");

            resources.ApplyResources(this.gCtlMasArea, "gCtlMasArea");
            this.gCtlMasArea.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasArea.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasArea.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasArea.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasArea.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasArea.MainView = this.gvMasterArea;
            this.gCtlMasArea.Name = "gCtlMasArea";
            this.gCtlMasArea.UseEmbeddedNavigator = true;
            this.gCtlMasArea.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterArea,
            this.gridView7});

            this.gvMasterArea.GridControl = this.gCtlMasArea;
            this.gvMasterArea.Name = "gvMasterArea";
            this.gvMasterArea.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterArea.OptionsBehavior.Editable = false;

            this.gridView7.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10});
            this.gridView7.GridControl = this.gCtlMasArea;
            this.gridView7.Name = "gridView7";

            resources.ApplyResources(this.gridColumn10, "gridColumn10");
            this.gridColumn10.Name = "gridColumn10";

            this.xtraTabPgMasCNType.Controls.Add(this.gCtlMasCNType);
            this.xtraTabPgMasCNType.Name = "xtraTabPgMasCNType";
            this.xtraTabPgMasCNType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasCNType, "xtraTabPgMasCNType");

            resources.ApplyResources(this.gCtlMasCNType, "gCtlMasCNType");
            this.gCtlMasCNType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasCNType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasCNType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasCNType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasCNType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasCNType.MainView = this.gvMasterCNType;
            this.gCtlMasCNType.Name = "gCtlMasCNType";
            this.gCtlMasCNType.UseEmbeddedNavigator = true;
            this.gCtlMasCNType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterCNType,
            this.gridView5});

            this.gvMasterCNType.GridControl = this.gCtlMasCNType;
            this.gvMasterCNType.Name = "gvMasterCNType";
            this.gvMasterCNType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCNType.OptionsBehavior.Editable = false;

            this.gridView5.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11});
            this.gridView5.GridControl = this.gCtlMasCNType;
            this.gridView5.Name = "gridView5";

            resources.ApplyResources(this.gridColumn11, "gridColumn11");
            this.gridColumn11.Name = "gridColumn11";

            this.xtraTabPgMasCreditor.Controls.Add(this.gCtlMasCreditor);
            this.xtraTabPgMasCreditor.Name = "xtraTabPgMasCreditor";
            this.xtraTabPgMasCreditor.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasCreditor, "xtraTabPgMasCreditor");

            this.xtraTabPgMasCreditorType.Controls.Add(this.gCtlMasCreditorType);
            this.xtraTabPgMasCreditorType.Name = "xtraTabPgMasCreditorType";
            this.xtraTabPgMasCreditorType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasCreditorType, "xtraTabPgMasCreditorType");

            resources.ApplyResources(this.gCtlMasCreditorType, "gCtlMasCreditorType");
            this.gCtlMasCreditorType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasCreditorType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasCreditorType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasCreditorType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasCreditorType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasCreditorType.MainView = this.gvMasterCreditorType;
            this.gCtlMasCreditorType.Name = "gCtlMasCreditorType";
            this.gCtlMasCreditorType.UseEmbeddedNavigator = true;
            this.gCtlMasCreditorType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterCreditorType,
            this.gridView12});

            this.gvMasterCreditorType.GridControl = this.gCtlMasCreditorType;
            this.gvMasterCreditorType.Name = "gvMasterCreditorType";
            this.gvMasterCreditorType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCreditorType.OptionsBehavior.Editable = false;

            this.gridView12.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn13});
            this.gridView12.GridControl = this.gCtlMasCreditorType;
            this.gridView12.Name = "gridView12";

            resources.ApplyResources(this.gridColumn13, "gridColumn13");
            this.gridColumn13.Name = "gridColumn13";

            this.xtraTabPgMasCurrency.Controls.Add(this.gCtlMasCurrency);
            this.xtraTabPgMasCurrency.Name = "xtraTabPgMasCurrency";
            this.xtraTabPgMasCurrency.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasCurrency, "xtraTabPgMasCurrency");

            resources.ApplyResources(this.gCtlMasCurrency, "gCtlMasCurrency");
            this.gCtlMasCurrency.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasCurrency.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasCurrency.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasCurrency.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasCurrency.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasCurrency.MainView = this.gvMasterCurrency;
            this.gCtlMasCurrency.Name = "gCtlMasCurrency";
            this.gCtlMasCurrency.UseEmbeddedNavigator = true;
            this.gCtlMasCurrency.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterCurrency,
            this.gridView8});

            this.gvMasterCurrency.GridControl = this.gCtlMasCurrency;
            this.gvMasterCurrency.Name = "gvMasterCurrency";
            this.gvMasterCurrency.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterCurrency.OptionsBehavior.Editable = false;

            this.gridView8.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn14});
            this.gridView8.GridControl = this.gCtlMasCurrency;
            this.gridView8.Name = "gridView8";

            resources.ApplyResources(this.gridColumn14, "gridColumn14");
            this.gridColumn14.Name = "gridColumn14";

            this.xtraTabPgMasDebtor.Controls.Add(this.gCtlMasDebtor);
            this.xtraTabPgMasDebtor.Name = "xtraTabPgMasDebtor";
            this.xtraTabPgMasDebtor.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDebtor, "xtraTabPgMasDebtor");

            this.xtraTabPgMasDebtorType.Controls.Add(this.gCtlMasDebtorType);
            this.xtraTabPgMasDebtorType.Name = "xtraTabPgMasDebtorType";
            this.xtraTabPgMasDebtorType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDebtorType, "xtraTabPgMasDebtorType");

            resources.ApplyResources(this.gCtlMasDebtorType, "gCtlMasDebtorType");
            this.gCtlMasDebtorType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDebtorType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDebtorType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDebtorType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDebtorType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasDebtorType.MainView = this.gvMasterDebtorType;
            this.gCtlMasDebtorType.Name = "gCtlMasDebtorType";
            this.gCtlMasDebtorType.UseEmbeddedNavigator = true;
            this.gCtlMasDebtorType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterDebtorType,
            this.gridView13});

            this.gvMasterDebtorType.GridControl = this.gCtlMasDebtorType;
            this.gvMasterDebtorType.Name = "gvMasterDebtorType";
            this.gvMasterDebtorType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDebtorType.OptionsBehavior.Editable = false;

            this.gridView13.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn15});
            this.gridView13.GridControl = this.gCtlMasDebtorType;
            this.gridView13.Name = "gridView13";

            resources.ApplyResources(this.gridColumn15, "gridColumn15");
            this.gridColumn15.Name = "gridColumn15";

            this.xtraTabPgMasDept.Controls.Add(this.gCtlMasDept);
            this.xtraTabPgMasDept.Name = "xtraTabPgMasDept";
            this.xtraTabPgMasDept.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDept, "xtraTabPgMasDept");

            resources.ApplyResources(this.gCtlMasDept, "gCtlMasDept");
            this.gCtlMasDept.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDept.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDept.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDept.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDept.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasDept.MainView = this.gvMasterDepartment;
            this.gCtlMasDept.Name = "gCtlMasDept";
            this.gCtlMasDept.UseEmbeddedNavigator = true;
            this.gCtlMasDept.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterDepartment,
            this.gridView15});

            this.gvMasterDepartment.GridControl = this.gCtlMasDept;
            this.gvMasterDepartment.Name = "gvMasterDepartment";
            this.gvMasterDepartment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDepartment.OptionsBehavior.Editable = false;

            this.gridView15.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn16});
            this.gridView15.GridControl = this.gCtlMasDept;
            this.gridView15.Name = "gridView15";

            resources.ApplyResources(this.gridColumn16, "gridColumn16");
            this.gridColumn16.Name = "gridColumn16";

            this.xtraTabPgMasDisplayTerm.Controls.Add(this.gCtlMasDisplayTerm);
            this.xtraTabPgMasDisplayTerm.Name = "xtraTabPgMasDisplayTerm";
            this.xtraTabPgMasDisplayTerm.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDisplayTerm, "xtraTabPgMasDisplayTerm");

            resources.ApplyResources(this.gCtlMasDisplayTerm, "gCtlMasDisplayTerm");
            this.gCtlMasDisplayTerm.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDisplayTerm.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDisplayTerm.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDisplayTerm.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDisplayTerm.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasDisplayTerm.MainView = this.gvMasterDisplayTerm;
            this.gCtlMasDisplayTerm.Name = "gCtlMasDisplayTerm";
            this.gCtlMasDisplayTerm.UseEmbeddedNavigator = true;
            this.gCtlMasDisplayTerm.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterDisplayTerm});

            this.gvMasterDisplayTerm.GridControl = this.gCtlMasDisplayTerm;
            this.gvMasterDisplayTerm.Name = "gvMasterDisplayTerm";
            this.gvMasterDisplayTerm.OptionsBehavior.AllowIncrementalSearch = true;

            this.xtraTabPgMasDNType.Controls.Add(this.gCtlMasDNType);
            this.xtraTabPgMasDNType.Name = "xtraTabPgMasDNType";
            this.xtraTabPgMasDNType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDNType, "xtraTabPgMasDNType");

            resources.ApplyResources(this.gCtlMasDNType, "gCtlMasDNType");
            this.gCtlMasDNType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDNType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDNType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDNType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDNType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasDNType.MainView = this.gvMasterDNType;
            this.gCtlMasDNType.Name = "gCtlMasDNType";
            this.gCtlMasDNType.UseEmbeddedNavigator = true;
            this.gCtlMasDNType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterDNType,
            this.gridView16});

            this.gvMasterDNType.GridControl = this.gCtlMasDNType;
            this.gvMasterDNType.Name = "gvMasterDNType";
            this.gvMasterDNType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDNType.OptionsBehavior.Editable = false;

            this.gridView16.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn18});
            this.gridView16.GridControl = this.gCtlMasDNType;
            this.gridView16.Name = "gridView16";

            resources.ApplyResources(this.gridColumn18, "gridColumn18");
            this.gridColumn18.Name = "gridColumn18";

            this.xtraTabPgMasDocNoFormat.Controls.Add(this.gCtlMasDocNoFormat);
            this.xtraTabPgMasDocNoFormat.Name = "xtraTabPgMasDocNoFormat";
            this.xtraTabPgMasDocNoFormat.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasDocNoFormat, "xtraTabPgMasDocNoFormat");

            resources.ApplyResources(this.gCtlMasDocNoFormat, "gCtlMasDocNoFormat");
            this.gCtlMasDocNoFormat.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasDocNoFormat.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasDocNoFormat.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasDocNoFormat.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasDocNoFormat.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasDocNoFormat.MainView = this.gvMasterDocNoFormat;
            this.gCtlMasDocNoFormat.Name = "gCtlMasDocNoFormat";
            this.gCtlMasDocNoFormat.UseEmbeddedNavigator = true;
            this.gCtlMasDocNoFormat.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterDocNoFormat,
            this.gridView18});

            this.gvMasterDocNoFormat.GridControl = this.gCtlMasDocNoFormat;
            this.gvMasterDocNoFormat.Name = "gvMasterDocNoFormat";
            this.gvMasterDocNoFormat.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterDocNoFormat.OptionsBehavior.Editable = false;

            this.gridView18.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn19});
            this.gridView18.GridControl = this.gCtlMasDocNoFormat;
            this.gridView18.Name = "gridView18";

            resources.ApplyResources(this.gridColumn19, "gridColumn19");
            this.gridColumn19.Name = "gridColumn19";

            this.xtraTabPgMasFontStyle.Controls.Add(this.gCtlMasFontStyle);
            this.xtraTabPgMasFontStyle.Name = "xtraTabPgMasFontStyle";
            this.xtraTabPgMasFontStyle.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasFontStyle, "xtraTabPgMasFontStyle");

            resources.ApplyResources(this.gCtlMasFontStyle, "gCtlMasFontStyle");
            this.gCtlMasFontStyle.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasFontStyle.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasFontStyle.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasFontStyle.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasFontStyle.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasFontStyle.MainView = this.gvMasterFontStyle;
            this.gCtlMasFontStyle.Name = "gCtlMasFontStyle";
            this.gCtlMasFontStyle.UseEmbeddedNavigator = true;
            this.gCtlMasFontStyle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterFontStyle,
            this.gridView35});

            this.gvMasterFontStyle.GridControl = this.gCtlMasFontStyle;
            this.gvMasterFontStyle.Name = "gvMasterFontStyle";
            this.gvMasterFontStyle.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterFontStyle.OptionsBehavior.Editable = false;

            this.gridView35.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn29});
            this.gridView35.GridControl = this.gCtlMasFontStyle;
            this.gridView35.Name = "gridView35";

            resources.ApplyResources(this.gridColumn29, "gridColumn29");
            this.gridColumn29.Name = "gridColumn29";

            this.xtraTabPgMasFooter.Controls.Add(this.gCtlMasFooter);
            this.xtraTabPgMasFooter.Name = "xtraTabPgMasFooter";
            this.xtraTabPgMasFooter.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasFooter, "xtraTabPgMasFooter");

            resources.ApplyResources(this.gCtlMasFooter, "gCtlMasFooter");
            this.gCtlMasFooter.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasFooter.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasFooter.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasFooter.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasFooter.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasFooter.MainView = this.gvMasterFooter;
            this.gCtlMasFooter.Name = "gCtlMasFooter";
            this.gCtlMasFooter.UseEmbeddedNavigator = true;
            this.gCtlMasFooter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterFooter,
            this.gridView47});

            this.gvMasterFooter.GridControl = this.gCtlMasFooter;
            this.gvMasterFooter.Name = "gvMasterFooter";
            this.gvMasterFooter.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterFooter.OptionsBehavior.Editable = false;

            this.gridView47.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn34});
            this.gridView47.GridControl = this.gCtlMasFooter;
            this.gridView47.Name = "gridView47";

            resources.ApplyResources(this.gridColumn34, "gridColumn34");
            this.gridColumn34.Name = "gridColumn34";
            this.xtraTabPgMasItem.Controls.Add(this.gCtlMasItem);
            this.xtraTabPgMasItem.Name = "xtraTabPgMasItem";
            this.xtraTabPgMasItem.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItem, "xtraTabPgMasItem");

            this.xtraTabPgMasItemBrand.Controls.Add(this.gCtlMasItemBrand);
            this.xtraTabPgMasItemBrand.Name = "xtraTabPgMasItemBrand";
            this.xtraTabPgMasItemBrand.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemBrand, "xtraTabPgMasItemBrand");

            resources.ApplyResources(this.gCtlMasItemBrand, "gCtlMasItemBrand");
            this.gCtlMasItemBrand.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemBrand.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemBrand.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemBrand.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemBrand.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemBrand.MainView = this.gvMasterItemBrand;
            this.gCtlMasItemBrand.Name = "gCtlMasItemBrand";
            this.gCtlMasItemBrand.UseEmbeddedNavigator = true;
            this.gCtlMasItemBrand.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemBrand,
            this.gridView42});

            this.gvMasterItemBrand.GridControl = this.gCtlMasItemBrand;
            this.gvMasterItemBrand.Name = "gvMasterItemBrand";
            this.gvMasterItemBrand.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemBrand.OptionsBehavior.Editable = false;

            this.gridView42.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5});
            this.gridView42.GridControl = this.gCtlMasItemBrand;
            this.gridView42.Name = "gridView42";

            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.Name = "gridColumn5";

            this.xtraTabPgMasItemCurrencyPrice.Controls.Add(this.gCtlMasItemCurrencyPrice);
            this.xtraTabPgMasItemCurrencyPrice.Name = "xtraTabPgMasItemCurrencyPrice";
            this.xtraTabPgMasItemCurrencyPrice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemCurrencyPrice, "xtraTabPgMasItemCurrencyPrice");

            resources.ApplyResources(this.gCtlMasItemCurrencyPrice, "gCtlMasItemCurrencyPrice");
            this.gCtlMasItemCurrencyPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemCurrencyPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemCurrencyPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemCurrencyPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemCurrencyPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemCurrencyPrice.MainView = this.gvMasterItemCurrencyPrice;
            this.gCtlMasItemCurrencyPrice.Name = "gCtlMasItemCurrencyPrice";
            this.gCtlMasItemCurrencyPrice.UseEmbeddedNavigator = true;
            this.gCtlMasItemCurrencyPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemCurrencyPrice,
            this.gridView57});

            this.gvMasterItemCurrencyPrice.GridControl = this.gCtlMasItemCurrencyPrice;
            this.gvMasterItemCurrencyPrice.Name = "gvMasterItemCurrencyPrice";
            this.gvMasterItemCurrencyPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemCurrencyPrice.OptionsBehavior.Editable = false;

            this.gridView57.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn47});
            this.gridView57.GridControl = this.gCtlMasItemCurrencyPrice;
            this.gridView57.Name = "gridView57";

            resources.ApplyResources(this.gridColumn47, "gridColumn47");
            this.gridColumn47.Name = "gridColumn47";

            this.xtraTabPgMasItemGroup.Controls.Add(this.gCtlMasItemGroup);
            this.xtraTabPgMasItemGroup.Name = "xtraTabPgMasItemGroup";
            this.xtraTabPgMasItemGroup.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemGroup, "xtraTabPgMasItemGroup");

            resources.ApplyResources(this.gCtlMasItemGroup, "gCtlMasItemGroup");
            this.gCtlMasItemGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemGroup.MainView = this.gvMasterItemGroup;
            this.gCtlMasItemGroup.Name = "gCtlMasItemGroup";
            this.gCtlMasItemGroup.UseEmbeddedNavigator = true;
            this.gCtlMasItemGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemGroup,
            this.gridView43});

            this.gvMasterItemGroup.GridControl = this.gCtlMasItemGroup;
            this.gvMasterItemGroup.Name = "gvMasterItemGroup";
            this.gvMasterItemGroup.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemGroup.OptionsBehavior.Editable = false;

            this.gridView43.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12});
            this.gridView43.GridControl = this.gCtlMasItemGroup;
            this.gridView43.Name = "gridView43";

            resources.ApplyResources(this.gridColumn12, "gridColumn12");
            this.gridColumn12.Name = "gridColumn12";

            this.xtraTabPgMasItemLocationPrice.Controls.Add(this.gCtlMasItemLocationPrice);
            this.xtraTabPgMasItemLocationPrice.Name = "xtraTabPgMasItemLocationPrice";
            this.xtraTabPgMasItemLocationPrice.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemLocationPrice, "xtraTabPgMasItemLocationPrice");

            resources.ApplyResources(this.gCtlMasItemLocationPrice, "gCtlMasItemLocationPrice");
            this.gCtlMasItemLocationPrice.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemLocationPrice.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemLocationPrice.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemLocationPrice.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemLocationPrice.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemLocationPrice.MainView = this.gvMasterItemLocationPrice;
            this.gCtlMasItemLocationPrice.Name = "gCtlMasItemLocationPrice";
            this.gCtlMasItemLocationPrice.UseEmbeddedNavigator = true;
            this.gCtlMasItemLocationPrice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemLocationPrice,
            this.gridView56});

            this.gvMasterItemLocationPrice.GridControl = this.gCtlMasItemLocationPrice;
            this.gvMasterItemLocationPrice.Name = "gvMasterItemLocationPrice";
            this.gvMasterItemLocationPrice.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemLocationPrice.OptionsBehavior.Editable = false;

            this.gridView56.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn46});
            this.gridView56.GridControl = this.gCtlMasItemLocationPrice;
            this.gridView56.Name = "gridView56";

            resources.ApplyResources(this.gridColumn46, "gridColumn46");
            this.gridColumn46.Name = "gridColumn46";

            this.xtraTabPgMasItemModel.Controls.Add(this.gCtlMasItemModel);
            this.xtraTabPgMasItemModel.Name = "xtraTabPgMasItemModel";
            this.xtraTabPgMasItemModel.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemModel, "xtraTabPgMasItemModel");

            resources.ApplyResources(this.gCtlMasItemModel, "gCtlMasItemModel");
            this.gCtlMasItemModel.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemModel.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemModel.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemModel.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemModel.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemModel.MainView = this.gvMasterItemModel;
            this.gCtlMasItemModel.Name = "gCtlMasItemModel";
            this.gCtlMasItemModel.UseEmbeddedNavigator = true;
            this.gCtlMasItemModel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemModel,
            this.gridView44});

            this.gvMasterItemModel.GridControl = this.gCtlMasItemModel;
            this.gvMasterItemModel.Name = "gvMasterItemModel";
            this.gvMasterItemModel.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemModel.OptionsBehavior.Editable = false;

            this.gridView44.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn27});
            this.gridView44.GridControl = this.gCtlMasItemModel;
            this.gridView44.Name = "gridView44";

            resources.ApplyResources(this.gridColumn27, "gridColumn27");
            this.gridColumn27.Name = "gridColumn27";

            this.xtraTabPgMasItemSerialNumber.Controls.Add(this.gCtlMasItemSerialNo);
            this.xtraTabPgMasItemSerialNumber.Name = "xtraTabPgMasItemSerialNumber";
            this.xtraTabPgMasItemSerialNumber.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemSerialNumber, "xtraTabPgMasItemSerialNumber");

            this.xtraTabPgMasItemType.Controls.Add(this.gCtlMasItemType);
            this.xtraTabPgMasItemType.Name = "xtraTabPgMasItemType";
            this.xtraTabPgMasItemType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasItemType, "xtraTabPgMasItemType");

            resources.ApplyResources(this.gCtlMasItemType, "gCtlMasItemType");
            this.gCtlMasItemType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasItemType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasItemType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasItemType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasItemType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasItemType.MainView = this.gvMasterItemType;
            this.gCtlMasItemType.Name = "gCtlMasItemType";
            this.gCtlMasItemType.UseEmbeddedNavigator = true;
            this.gCtlMasItemType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterItemType,
            this.gridView46});

            this.gvMasterItemType.GridControl = this.gCtlMasItemType;
            this.gvMasterItemType.Name = "gvMasterItemType";
            this.gvMasterItemType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterItemType.OptionsBehavior.Editable = false;

            this.gridView46.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn33});
            this.gridView46.GridControl = this.gCtlMasItemType;
            this.gridView46.Name = "gridView46";

            resources.ApplyResources(this.gridColumn33, "gridColumn33");
            this.gridColumn33.Name = "gridColumn33";

            this.xtraTabPgMasJournalType.Controls.Add(this.gCtlMasJournalType);
            this.xtraTabPgMasJournalType.Name = "xtraTabPgMasJournalType";
            this.xtraTabPgMasJournalType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasJournalType, "xtraTabPgMasJournalType");

            resources.ApplyResources(this.gCtlMasJournalType, "gCtlMasJournalType");
            this.gCtlMasJournalType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasJournalType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasJournalType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasJournalType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasJournalType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasJournalType.MainView = this.gvMasterJournalType;
            this.gCtlMasJournalType.Name = "gCtlMasJournalType";
            this.gCtlMasJournalType.UseEmbeddedNavigator = true;
            this.gCtlMasJournalType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterJournalType,
            this.gridView11});

            this.gvMasterJournalType.GridControl = this.gCtlMasJournalType;
            this.gvMasterJournalType.Name = "gvMasterJournalType";
            this.gvMasterJournalType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterJournalType.OptionsBehavior.Editable = false;

            this.gridView11.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn17});
            this.gridView11.GridControl = this.gCtlMasJournalType;
            this.gridView11.Name = "gridView11";

            resources.ApplyResources(this.gridColumn17, "gridColumn17");
            this.gridColumn17.Name = "gridColumn17";

            this.xtraTabPgMasLocation.Controls.Add(this.gCtlMasLocation);
            this.xtraTabPgMasLocation.Name = "xtraTabPgMasLocation";
            this.xtraTabPgMasLocation.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasLocation, "xtraTabPgMasLocation");

            resources.ApplyResources(this.gCtlMasLocation, "gCtlMasLocation");
            this.gCtlMasLocation.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasLocation.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasLocation.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasLocation.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasLocation.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasLocation.MainView = this.gvMasterLocation;
            this.gCtlMasLocation.Name = "gCtlMasLocation";
            this.gCtlMasLocation.UseEmbeddedNavigator = true;
            this.gCtlMasLocation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterLocation,
            this.gridView17});

            this.gvMasterLocation.GridControl = this.gCtlMasLocation;
            this.gvMasterLocation.Name = "gvMasterLocation";
            this.gvMasterLocation.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterLocation.OptionsBehavior.Editable = false;

            this.gridView17.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn24});
            this.gridView17.GridControl = this.gCtlMasLocation;
            this.gridView17.Name = "gridView17";

            resources.ApplyResources(this.gridColumn24, "gridColumn24");
            this.gridColumn24.Name = "gridColumn24";

            this.xtraTabPgMasPackage.Controls.Add(this.gCtlMasPackage);
            this.xtraTabPgMasPackage.Name = "xtraTabPgMasPackage";
            this.xtraTabPgMasPackage.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasPackage, "xtraTabPgMasPackage");

            this.xtraTabPgMasPaymentMethod.Controls.Add(this.gCtlMasPaymentMethod);
            this.xtraTabPgMasPaymentMethod.Name = "xtraTabPgMasPaymentMethod";
            this.xtraTabPgMasPaymentMethod.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasPaymentMethod, "xtraTabPgMasPaymentMethod");

            resources.ApplyResources(this.gCtlMasPaymentMethod, "gCtlMasPaymentMethod");
            this.gCtlMasPaymentMethod.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasPaymentMethod.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasPaymentMethod.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasPaymentMethod.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasPaymentMethod.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasPaymentMethod.MainView = this.gvMasterPaymentMethod;
            this.gCtlMasPaymentMethod.Name = "gCtlMasPaymentMethod";
            this.gCtlMasPaymentMethod.UseEmbeddedNavigator = true;
        }

    }
}
