/*
 * Puts grids into tab pages for master and POS data, applies resource text and layout, hides the
 * grid navigators' edit buttons, and starts most pages hidden.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {

    
        #region FormInit
        /// <summary>
        /// The controls must already exist when this runs, because it only sets properties on
        /// existing fields.
        /// </summary>
        private void InitializeComponentPart8() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormImport));
            this.gCtlMasPaymentMethod.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterPaymentMethod});
            this.gvMasterPaymentMethod.GridControl = this.gCtlMasPaymentMethod;
            this.gvMasterPaymentMethod.Name = "gvMasterPaymentMethod";
            this.gvMasterPaymentMethod.OptionsBehavior.AllowIncrementalSearch = true;
            //
            // xtraTabPgMasPostingAccGroup
            //
            this.xtraTabPgMasPostingAccGroup.Controls.Add(this.gCtlMasPostAccGroup);
            this.xtraTabPgMasPostingAccGroup.Name = "xtraTabPgMasPostingAccGroup";
            this.xtraTabPgMasPostingAccGroup.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasPostingAccGroup, "xtraTabPgMasPostingAccGroup");
            //
            // gCtlMasPostAccGroup
            //
            resources.ApplyResources(this.gCtlMasPostAccGroup, "gCtlMasPostAccGroup");
            this.gCtlMasPostAccGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasPostAccGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasPostAccGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasPostAccGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasPostAccGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasPostAccGroup.MainView = this.gvMasterPostAccGroup;
            this.gCtlMasPostAccGroup.Name = "gCtlMasPostAccGroup";
            this.gCtlMasPostAccGroup.UseEmbeddedNavigator = true;
            this.gCtlMasPostAccGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterPostAccGroup});
            this.gvMasterPostAccGroup.GridControl = this.gCtlMasPostAccGroup;
            this.gvMasterPostAccGroup.Name = "gvMasterPostAccGroup";
            this.gvMasterPostAccGroup.OptionsBehavior.AllowIncrementalSearch = true;
            //
            // xtraTabPgMasPriceCategory
            //
            this.xtraTabPgMasPriceCategory.Controls.Add(this.gCtlMasPriceCateg);
            this.xtraTabPgMasPriceCategory.Name = "xtraTabPgMasPriceCategory";
            this.xtraTabPgMasPriceCategory.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasPriceCategory, "xtraTabPgMasPriceCategory");
            //
            // gCtlMasPriceCateg
            //
            resources.ApplyResources(this.gCtlMasPriceCateg, "gCtlMasPriceCateg");
            this.gCtlMasPriceCateg.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasPriceCateg.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasPriceCateg.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasPriceCateg.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasPriceCateg.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasPriceCateg.MainView = this.gvMasterPriceCateg;
            this.gCtlMasPriceCateg.Name = "gCtlMasPriceCateg";
            this.gCtlMasPriceCateg.UseEmbeddedNavigator = true;
            this.gCtlMasPriceCateg.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterPriceCateg,
            this.gridView20});
            this.gvMasterPriceCateg.GridControl = this.gCtlMasPriceCateg;
            this.gvMasterPriceCateg.Name = "gvMasterPriceCateg";
            this.gvMasterPriceCateg.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPriceCateg.OptionsBehavior.Editable = false;
            //
            // gridView20
            //
            this.gridView20.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn21});
            this.gridView20.GridControl = this.gCtlMasPriceCateg;
            this.gridView20.Name = "gridView20";
            //
            // gridColumn21
            //
            resources.ApplyResources(this.gridColumn21, "gridColumn21");
            this.gridColumn21.Name = "gridColumn21";
            //
            // xtraTabPgMasProject
            //
            this.xtraTabPgMasProject.Controls.Add(this.gCtlMasProject);
            this.xtraTabPgMasProject.Name = "xtraTabPgMasProject";
            this.xtraTabPgMasProject.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasProject, "xtraTabPgMasProject");
            //
            // gCtlMasProject
            //
            resources.ApplyResources(this.gCtlMasProject, "gCtlMasProject");
            this.gCtlMasProject.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasProject.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasProject.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasProject.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasProject.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasProject.MainView = this.gvMasterProject;
            this.gCtlMasProject.Name = "gCtlMasProject";
            this.gCtlMasProject.UseEmbeddedNavigator = true;
            this.gCtlMasProject.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterProject,
            this.gridView22});
            this.gvMasterProject.GridControl = this.gCtlMasProject;
            this.gvMasterProject.Name = "gvMasterProject";
            this.gvMasterProject.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterProject.OptionsBehavior.Editable = false;
            //
            // gridView22
            //
            this.gridView22.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn22});
            this.gridView22.GridControl = this.gCtlMasProject;
            this.gridView22.Name = "gridView22";
            //
            // gridColumn22
            //
            resources.ApplyResources(this.gridColumn22, "gridColumn22");
            this.gridColumn22.Name = "gridColumn22";
            //
            // xtraTabPgMasPurchaseAgent
            //
            this.xtraTabPgMasPurchaseAgent.Controls.Add(this.gCtlMasPurchaseAgent);
            this.xtraTabPgMasPurchaseAgent.Name = "xtraTabPgMasPurchaseAgent";
            this.xtraTabPgMasPurchaseAgent.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasPurchaseAgent, "xtraTabPgMasPurchaseAgent");
            //
            // gCtlMasPurchaseAgent
            //
            resources.ApplyResources(this.gCtlMasPurchaseAgent, "gCtlMasPurchaseAgent");
            this.gCtlMasPurchaseAgent.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasPurchaseAgent.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasPurchaseAgent.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasPurchaseAgent.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasPurchaseAgent.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasPurchaseAgent.MainView = this.gvMasterPurchaseAgent;
            this.gCtlMasPurchaseAgent.Name = "gCtlMasPurchaseAgent";
            this.gCtlMasPurchaseAgent.UseEmbeddedNavigator = true;
            this.gCtlMasPurchaseAgent.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterPurchaseAgent,
            this.gridView19});
            this.gvMasterPurchaseAgent.GridControl = this.gCtlMasPurchaseAgent;
            this.gvMasterPurchaseAgent.Name = "gvMasterPurchaseAgent";
            this.gvMasterPurchaseAgent.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterPurchaseAgent.OptionsBehavior.Editable = false;
            //
            // gridView19
            //
            this.gridView19.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn23});
            this.gridView19.GridControl = this.gCtlMasPurchaseAgent;
            this.gridView19.Name = "gridView19";
            //
            // gridColumn23
            //
            resources.ApplyResources(this.gridColumn23, "gridColumn23");
            this.gridColumn23.Name = "gridColumn23";
            //
            // xtraTabPgMasStockSet
            //
            this.xtraTabPgMasStockSet.Controls.Add(this.gCtlMasStockSet);
            this.xtraTabPgMasStockSet.Name = "xtraTabPgMasStockSet";
            this.xtraTabPgMasStockSet.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasStockSet, "xtraTabPgMasStockSet");
            //
            // gCtlMasStockSet
            //
            resources.ApplyResources(this.gCtlMasStockSet, "gCtlMasStockSet");
            this.gCtlMasStockSet.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasStockSet.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasStockSet.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasStockSet.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasStockSet.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasStockSet.MainView = this.gvMasterStockSet;
            this.gCtlMasStockSet.Name = "gCtlMasStockSet";
            this.gCtlMasStockSet.UseEmbeddedNavigator = true;
            this.gCtlMasStockSet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterStockSet,
            this.gridView24});
            this.gvMasterStockSet.GridControl = this.gCtlMasStockSet;
            this.gvMasterStockSet.Name = "gvMasterStockSet";
            this.gvMasterStockSet.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterStockSet.OptionsBehavior.Editable = false;
            //
            // gridView24
            //
            this.gridView24.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn35});
            this.gridView24.GridControl = this.gCtlMasStockSet;
            this.gridView24.Name = "gridView24";
            //
            // gridColumn35
            //
            resources.ApplyResources(this.gridColumn35, "gridColumn35");
            this.gridColumn35.Name = "gridColumn35";
            //
            // xtraTabPgMasShippingMethod
            //
            this.xtraTabPgMasShippingMethod.Controls.Add(this.gCtlMasShippingMethod);
            this.xtraTabPgMasShippingMethod.Name = "xtraTabPgMasShippingMethod";
            this.xtraTabPgMasShippingMethod.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasShippingMethod, "xtraTabPgMasShippingMethod");
            //
            // gCtlMasShippingMethod
            //
            resources.ApplyResources(this.gCtlMasShippingMethod, "gCtlMasShippingMethod");
            this.gCtlMasShippingMethod.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasShippingMethod.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasShippingMethod.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasShippingMethod.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasShippingMethod.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasShippingMethod.MainView = this.gvMasterShippingMethod;
            this.gCtlMasShippingMethod.Name = "gCtlMasShippingMethod";
            this.gCtlMasShippingMethod.UseEmbeddedNavigator = true;
            this.gCtlMasShippingMethod.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterShippingMethod,
            this.gridView38});
            this.gvMasterShippingMethod.GridControl = this.gCtlMasShippingMethod;
            this.gvMasterShippingMethod.Name = "gvMasterShippingMethod";
            this.gvMasterShippingMethod.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterShippingMethod.OptionsBehavior.Editable = false;
            //
            // gridView38
            //
            this.gridView38.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn31});
            this.gridView38.GridControl = this.gCtlMasShippingMethod;
            this.gridView38.Name = "gridView38";
            //
            // gridColumn31
            //
            resources.ApplyResources(this.gridColumn31, "gridColumn31");
            this.gridColumn31.Name = "gridColumn31";
            //
            // xtraTabPgMasTaxType
            //
            this.xtraTabPgMasTaxType.Controls.Add(this.gCtlMasTaxType);
            this.xtraTabPgMasTaxType.Name = "xtraTabPgMasTaxType";
            this.xtraTabPgMasTaxType.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasTaxType, "xtraTabPgMasTaxType");
            //
            // gCtlMasTaxType
            //
            resources.ApplyResources(this.gCtlMasTaxType, "gCtlMasTaxType");
            this.gCtlMasTaxType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasTaxType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasTaxType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasTaxType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasTaxType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasTaxType.MainView = this.gvMasterTaxType;
            this.gCtlMasTaxType.Name = "gCtlMasTaxType";
            this.gCtlMasTaxType.UseEmbeddedNavigator = true;
            this.gCtlMasTaxType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterTaxType,
            this.gridView14});
            this.gvMasterTaxType.GridControl = this.gCtlMasTaxType;
            this.gvMasterTaxType.Name = "gvMasterTaxType";
            this.gvMasterTaxType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterTaxType.OptionsBehavior.Editable = false;
            //
            // gridView14
            //
            this.gridView14.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn20});
            this.gridView14.GridControl = this.gCtlMasTaxType;
            this.gridView14.Name = "gridView14";
            //
            // gridColumn20
            //
            resources.ApplyResources(this.gridColumn20, "gridColumn20");
            this.gridColumn20.Name = "gridColumn20";
            //
            // xtraTabPgMasUsers
            //
            this.xtraTabPgMasUsers.Controls.Add(this.gCtlMasUsers);
            this.xtraTabPgMasUsers.Name = "xtraTabPgMasUsers";
            this.xtraTabPgMasUsers.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasUsers, "xtraTabPgMasUsers");
            //
            // xtraTabPgMasUserAccessRight
            //
            this.xtraTabPgMasUserAccessRight.Controls.Add(this.gCtlMasAccessRight);
            this.xtraTabPgMasUserAccessRight.Name = "xtraTabPgMasUserAccessRight";
            this.xtraTabPgMasUserAccessRight.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasUserAccessRight, "xtraTabPgMasUserAccessRight");
            //
            // gCtlMasAccessRight
            //
            resources.ApplyResources(this.gCtlMasAccessRight, "gCtlMasAccessRight");
            this.gCtlMasAccessRight.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasAccessRight.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasAccessRight.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasAccessRight.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasAccessRight.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasAccessRight.MainView = this.gvMasterAccessRight;
            this.gCtlMasAccessRight.Name = "gCtlMasAccessRight";
            this.gCtlMasAccessRight.UseEmbeddedNavigator = true;
            this.gCtlMasAccessRight.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterAccessRight,
            this.gridView59});
            this.gvMasterAccessRight.GridControl = this.gCtlMasAccessRight;
            this.gvMasterAccessRight.Name = "gvMasterAccessRight";
            this.gvMasterAccessRight.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterAccessRight.OptionsBehavior.Editable = false;
            //
            // gridView59
            //
            this.gridView59.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn49});
            this.gridView59.GridControl = this.gCtlMasAccessRight;
            this.gridView59.Name = "gridView59";
            //
            // gridColumn49
            //
            resources.ApplyResources(this.gridColumn49, "gridColumn49");
            this.gridColumn49.Name = "gridColumn49";
            //
            // xtraTabPgMasUserGroup
            //
            this.xtraTabPgMasUserGroup.Controls.Add(this.gCtlMasUserGroup);
            this.xtraTabPgMasUserGroup.Name = "xtraTabPgMasUserGroup";
            this.xtraTabPgMasUserGroup.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasUserGroup, "xtraTabPgMasUserGroup");
            //
            // gCtlMasUserGroup
            //
            resources.ApplyResources(this.gCtlMasUserGroup, "gCtlMasUserGroup");
            this.gCtlMasUserGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasUserGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasUserGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasUserGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasUserGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasUserGroup.MainView = this.gvMasterUserGroup;
            this.gCtlMasUserGroup.Name = "gCtlMasUserGroup";
            this.gCtlMasUserGroup.UseEmbeddedNavigator = true;
            this.gCtlMasUserGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterUserGroup,
            this.gridView58});
            this.gvMasterUserGroup.GridControl = this.gCtlMasUserGroup;
            this.gvMasterUserGroup.Name = "gvMasterUserGroup";
            this.gvMasterUserGroup.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterUserGroup.OptionsBehavior.Editable = false;
            //
            // gridView58
            //
            this.gridView58.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn48});
            this.gridView58.GridControl = this.gCtlMasUserGroup;
            this.gridView58.Name = "gridView58";
            //
            // gridColumn48
            //
            resources.ApplyResources(this.gridColumn48, "gridColumn48");
            this.gridColumn48.Name = "gridColumn48";
            //
            // xtraTabPgMasMember
            //
            this.xtraTabPgMasMember.Controls.Add(this.gCtlMasMember);
            this.xtraTabPgMasMember.Name = "xtraTabPgMasMember";
            resources.ApplyResources(this.xtraTabPgMasMember, "xtraTabPgMasMember");
            //
            // gCtlMasMember
            //
            resources.ApplyResources(this.gCtlMasMember, "gCtlMasMember");
            this.gCtlMasMember.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasMember.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasMember.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasMember.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasMember.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasMember.MainView = this.gvMasterMember;
            this.gCtlMasMember.Name = "gCtlMasMember";
            this.gCtlMasMember.UseEmbeddedNavigator = true;
            this.gCtlMasMember.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterMember,
            this.gridView68});
            this.gvMasterMember.GridControl = this.gCtlMasMember;
            this.gvMasterMember.Name = "gvMasterMember";
            this.gvMasterMember.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterMember.OptionsBehavior.Editable = false;
            //
            // gridView68
            //
            this.gridView68.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn52});
            this.gridView68.GridControl = this.gCtlMasMember;
            this.gridView68.Name = "gridView68";
            //
            // gridColumn52
            //
            resources.ApplyResources(this.gridColumn52, "gridColumn52");
            this.gridColumn52.Name = "gridColumn52";
            //
            // xtraTabPgMasMemberType
            //
            this.xtraTabPgMasMemberType.Controls.Add(this.gCtlMasMemberType);
            this.xtraTabPgMasMemberType.Name = "xtraTabPgMasMemberType";
            resources.ApplyResources(this.xtraTabPgMasMemberType, "xtraTabPgMasMemberType");
            //
            // gCtlMasMemberType
            //
            resources.ApplyResources(this.gCtlMasMemberType, "gCtlMasMemberType");
            this.gCtlMasMemberType.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasMemberType.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasMemberType.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasMemberType.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasMemberType.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasMemberType.MainView = this.gvMasterMemberType;
            this.gCtlMasMemberType.Name = "gCtlMasMemberType";
            this.gCtlMasMemberType.UseEmbeddedNavigator = true;
            this.gCtlMasMemberType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterMemberType,
            this.gridView67});
            this.gvMasterMemberType.GridControl = this.gCtlMasMemberType;
            this.gvMasterMemberType.Name = "gvMasterMemberType";
            this.gvMasterMemberType.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterMemberType.OptionsBehavior.Editable = false;
            //
            // gridView67
            //
            this.gridView67.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn51});
            this.gridView67.GridControl = this.gCtlMasMemberType;
            this.gridView67.Name = "gridView67";
            //
            // gridColumn51
            //
            resources.ApplyResources(this.gridColumn51, "gridColumn51");
            this.gridColumn51.Name = "gridColumn51";
            //
            // xtraTabPgMasRace
            //
            this.xtraTabPgMasRace.Controls.Add(this.gCtlMasRace);
            this.xtraTabPgMasRace.Name = "xtraTabPgMasRace";
            resources.ApplyResources(this.xtraTabPgMasRace, "xtraTabPgMasRace");
            //
            // gCtlMasRace
            //
            resources.ApplyResources(this.gCtlMasRace, "gCtlMasRace");
            this.gCtlMasRace.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasRace.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasRace.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasRace.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasRace.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasRace.MainView = this.gvMasterRace;
            this.gCtlMasRace.Name = "gCtlMasRace";
            this.gCtlMasRace.UseEmbeddedNavigator = true;
            this.gCtlMasRace.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterRace,
            this.gridView63});
            this.gvMasterRace.GridControl = this.gCtlMasRace;
            this.gvMasterRace.Name = "gvMasterRace";
            this.gvMasterRace.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterRace.OptionsBehavior.Editable = false;
            //
            // gridView63
            //
            this.gridView63.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn50});
            this.gridView63.GridControl = this.gCtlMasRace;
            this.gridView63.Name = "gridView63";
            //
            // gridColumn50
            //
            resources.ApplyResources(this.gridColumn50, "gridColumn50");
            this.gridColumn50.Name = "gridColumn50";
            //
            // xtraTabPgMasWithholdingTax
            //
            this.xtraTabPgMasWithholdingTax.Controls.Add(this.gCtlMasWithholdingTax);
            this.xtraTabPgMasWithholdingTax.Name = "xtraTabPgMasWithholdingTax";
            this.xtraTabPgMasWithholdingTax.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgMasWithholdingTax, "xtraTabPgMasWithholdingTax");
            //
            // gCtlMasWithholdingTax
            //
            resources.ApplyResources(this.gCtlMasWithholdingTax, "gCtlMasWithholdingTax");
            this.gCtlMasWithholdingTax.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlMasWithholdingTax.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlMasWithholdingTax.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlMasWithholdingTax.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlMasWithholdingTax.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlMasWithholdingTax.MainView = this.gvMasterWithholdingTax;
            this.gCtlMasWithholdingTax.Name = "gCtlMasWithholdingTax";
            this.gCtlMasWithholdingTax.UseEmbeddedNavigator = true;
            this.gCtlMasWithholdingTax.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMasterWithholdingTax,
            this.gridView75});
            this.gvMasterWithholdingTax.GridControl = this.gCtlMasWithholdingTax;
            this.gvMasterWithholdingTax.Name = "gvMasterWithholdingTax";
            this.gvMasterWithholdingTax.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMasterWithholdingTax.OptionsBehavior.Editable = false;
            //
            // gridView75
            //
            this.gridView75.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn59});
            this.gridView75.GridControl = this.gCtlMasWithholdingTax;
            this.gridView75.Name = "gridView75";
            //
            // gridColumn59
            //
            resources.ApplyResources(this.gridColumn59, "gridColumn59");
            this.gridColumn59.Name = "gridColumn59";
            //
            // xtraTabPgPos
            //
            this.xtraTabPgPos.Controls.Add(this.xtraTabCtlPos);
            this.xtraTabPgPos.Name = "xtraTabPgPos";
            resources.ApplyResources(this.xtraTabPgPos, "xtraTabPgPos");
            //
            // xtraTabCtlPos
            //
            resources.ApplyResources(this.xtraTabCtlPos, "xtraTabCtlPos");
            this.xtraTabCtlPos.Name = "xtraTabCtlPos";
            this.xtraTabCtlPos.SelectedTabPage = this.xtraTabPgPosSalesTrans;
            this.xtraTabCtlPos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgPosCashInOutTrans,
            this.xtraTabPgPosCloseCashTrans,
            this.xtraTabPgPosCommission,
            this.xtraTabPgPosCreditCard,
            this.xtraTabPgPosDebitCard,
            this.xtraTabPgPosVoucher,
            this.xtraTabPgPosPromoter,
            this.xtraTabPgPosSalesTrans,
            this.xtraTabPgPosTable,
            this.xtraTabPgPosTerminal,
            this.xtraTabPgPosTerminalProfile,
            this.xtraTabPgPosUser,
            this.xtraTabPgPosUserGroup,
            this.xtraTabPgPosPromotion,
            this.xtraTabPgPosPricePlan,
            this.xtraTabPgPosAutoPrompt,
            this.xtraTabPgPosMemberPrice,
            this.xtraTabPgPosFastSelectionMenu,
            this.xtraTabPgPosStaffAttendance});
            //
            // xtraTabPgPosSalesTrans
            //
            this.xtraTabPgPosSalesTrans.Controls.Add(this.gCtlPosSalesTrans);
            this.xtraTabPgPosSalesTrans.Name = "xtraTabPgPosSalesTrans";
            this.xtraTabPgPosSalesTrans.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosSalesTrans, "xtraTabPgPosSalesTrans");
            //
            // xtraTabPgPosCashInOutTrans
            //
            this.xtraTabPgPosCashInOutTrans.Controls.Add(this.gCtlPosCashInOut);
            this.xtraTabPgPosCashInOutTrans.Name = "xtraTabPgPosCashInOutTrans";
            this.xtraTabPgPosCashInOutTrans.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosCashInOutTrans, "xtraTabPgPosCashInOutTrans");
            //
            // gCtlPosCashInOut
            //
            resources.ApplyResources(this.gCtlPosCashInOut, "gCtlPosCashInOut");
            this.gCtlPosCashInOut.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosCashInOut.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosCashInOut.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosCashInOut.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosCashInOut.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosCashInOut.MainView = this.gvPosCashInOut;
            this.gCtlPosCashInOut.Name = "gCtlPosCashInOut";
            this.gCtlPosCashInOut.UseEmbeddedNavigator = true;
            this.gCtlPosCashInOut.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosCashInOut,
            this.gridView27});
            this.gvPosCashInOut.GridControl = this.gCtlPosCashInOut;
            this.gvPosCashInOut.Name = "gvPosCashInOut";
            this.gvPosCashInOut.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosCashInOut.OptionsBehavior.Editable = false;
            //
            // gridView27
            //
            this.gridView27.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn36});
            this.gridView27.GridControl = this.gCtlPosCashInOut;
            this.gridView27.Name = "gridView27";
            //
            // gridColumn36
            //
            resources.ApplyResources(this.gridColumn36, "gridColumn36");
            this.gridColumn36.Name = "gridColumn36";
            //
            // xtraTabPgPosCloseCashTrans
            //
            this.xtraTabPgPosCloseCashTrans.Controls.Add(this.gCtlPosCloseCounter);
            this.xtraTabPgPosCloseCashTrans.Name = "xtraTabPgPosCloseCashTrans";
            this.xtraTabPgPosCloseCashTrans.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosCloseCashTrans, "xtraTabPgPosCloseCashTrans");
            //
            // gCtlPosCloseCounter
            //
            resources.ApplyResources(this.gCtlPosCloseCounter, "gCtlPosCloseCounter");
            this.gCtlPosCloseCounter.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosCloseCounter.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosCloseCounter.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosCloseCounter.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosCloseCounter.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosCloseCounter.MainView = this.gvPosCloseCounter;
            this.gCtlPosCloseCounter.Name = "gCtlPosCloseCounter";
            this.gCtlPosCloseCounter.UseEmbeddedNavigator = true;
            this.gCtlPosCloseCounter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosCloseCounter,
            this.gridView34});
            this.gvPosCloseCounter.GridControl = this.gCtlPosCloseCounter;
            this.gvPosCloseCounter.Name = "gvPosCloseCounter";
            this.gvPosCloseCounter.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosCloseCounter.OptionsBehavior.Editable = false;
            //
            // gridView34
            //
            this.gridView34.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn37});
            this.gridView34.GridControl = this.gCtlPosCloseCounter;
            this.gridView34.Name = "gridView34";
            //
            // gridColumn37
            //
            resources.ApplyResources(this.gridColumn37, "gridColumn37");
            this.gridColumn37.Name = "gridColumn37";
            //
            // xtraTabPgPosCommission
            //
            this.xtraTabPgPosCommission.Controls.Add(this.gCtlPosCommission);
            this.xtraTabPgPosCommission.Name = "xtraTabPgPosCommission";
            this.xtraTabPgPosCommission.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosCommission, "xtraTabPgPosCommission");
            //
            // xtraTabPgPosCreditCard
            //
            this.xtraTabPgPosCreditCard.Controls.Add(this.gCtlPosCreditCard);
            this.xtraTabPgPosCreditCard.Name = "xtraTabPgPosCreditCard";
            this.xtraTabPgPosCreditCard.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosCreditCard, "xtraTabPgPosCreditCard");
            //
            // gCtlPosCreditCard
            //
            resources.ApplyResources(this.gCtlPosCreditCard, "gCtlPosCreditCard");
            this.gCtlPosCreditCard.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosCreditCard.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosCreditCard.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosCreditCard.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosCreditCard.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosCreditCard.MainView = this.gvPosCreditCard;
            this.gCtlPosCreditCard.Name = "gCtlPosCreditCard";
            this.gCtlPosCreditCard.UseEmbeddedNavigator = true;
            this.gCtlPosCreditCard.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosCreditCard,
            this.gridView49});
            this.gvPosCreditCard.GridControl = this.gCtlPosCreditCard;
            this.gvPosCreditCard.Name = "gvPosCreditCard";
            this.gvPosCreditCard.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosCreditCard.OptionsBehavior.Editable = false;
            //
            // gridView49
            //
            this.gridView49.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn39});
            this.gridView49.GridControl = this.gCtlPosCreditCard;
            this.gridView49.Name = "gridView49";
            //
            // gridColumn39
            //
            resources.ApplyResources(this.gridColumn39, "gridColumn39");
            this.gridColumn39.Name = "gridColumn39";
            //
            // xtraTabPgPosDebitCard
            //
            this.xtraTabPgPosDebitCard.Controls.Add(this.gCtlPosDebitCard);
            this.xtraTabPgPosDebitCard.Name = "xtraTabPgPosDebitCard";
            this.xtraTabPgPosDebitCard.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosDebitCard, "xtraTabPgPosDebitCard");
            //
            // gCtlPosDebitCard
            //
            resources.ApplyResources(this.gCtlPosDebitCard, "gCtlPosDebitCard");
            this.gCtlPosDebitCard.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosDebitCard.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosDebitCard.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosDebitCard.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosDebitCard.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosDebitCard.MainView = this.gvPosDebitCard;
            this.gCtlPosDebitCard.Name = "gCtlPosDebitCard";
            this.gCtlPosDebitCard.UseEmbeddedNavigator = true;
            this.gCtlPosDebitCard.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosDebitCard,
            this.gridView69});
            this.gvPosDebitCard.GridControl = this.gCtlPosDebitCard;
            this.gvPosDebitCard.Name = "gvPosDebitCard";
            this.gvPosDebitCard.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosDebitCard.OptionsBehavior.Editable = false;
            //
            // gridView69
            //
            this.gridView69.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn53});
            this.gridView69.GridControl = this.gCtlPosDebitCard;
            this.gridView69.Name = "gridView69";
            //
            // gridColumn53
            //
            resources.ApplyResources(this.gridColumn53, "gridColumn53");
            this.gridColumn53.Name = "gridColumn53";
            //
            // xtraTabPgPosVoucher
            //
            this.xtraTabPgPosVoucher.Controls.Add(this.gCtlPosVoucher);
            this.xtraTabPgPosVoucher.Name = "xtraTabPgPosVoucher";
            this.xtraTabPgPosVoucher.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosVoucher, "xtraTabPgPosVoucher");
            //
            // xtraTabPgPosPromoter
            //
            this.xtraTabPgPosPromoter.Controls.Add(this.gCtlPosPromoter);
            this.xtraTabPgPosPromoter.Name = "xtraTabPgPosPromoter";
            this.xtraTabPgPosPromoter.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosPromoter, "xtraTabPgPosPromoter");
            //
            // gCtlPosPromoter
            //
            resources.ApplyResources(this.gCtlPosPromoter, "gCtlPosPromoter");
            this.gCtlPosPromoter.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosPromoter.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosPromoter.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosPromoter.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosPromoter.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosPromoter.MainView = this.gvPosPromoter;
            this.gCtlPosPromoter.Name = "gCtlPosPromoter";
            this.gCtlPosPromoter.UseEmbeddedNavigator = true;
            this.gCtlPosPromoter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosPromoter,
            this.gridView50});
            this.gvPosPromoter.GridControl = this.gCtlPosPromoter;
            this.gvPosPromoter.Name = "gvPosPromoter";
            this.gvPosPromoter.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosPromoter.OptionsBehavior.Editable = false;
            //
            // gridView50
            //
            this.gridView50.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn40});
            this.gridView50.GridControl = this.gCtlPosPromoter;
            this.gridView50.Name = "gridView50";
            //
            // gridColumn40
            //
            resources.ApplyResources(this.gridColumn40, "gridColumn40");
            this.gridColumn40.Name = "gridColumn40";
            //
            // xtraTabPgPosTable
            //
            this.xtraTabPgPosTable.Controls.Add(this.gCtlPosTable);
            this.xtraTabPgPosTable.Name = "xtraTabPgPosTable";
            this.xtraTabPgPosTable.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosTable, "xtraTabPgPosTable");
            //
            // gCtlPosTable
            //
            resources.ApplyResources(this.gCtlPosTable, "gCtlPosTable");
            this.gCtlPosTable.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosTable.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosTable.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosTable.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosTable.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosTable.MainView = this.gvPosTable;
            this.gCtlPosTable.Name = "gCtlPosTable";
            this.gCtlPosTable.UseEmbeddedNavigator = true;
            this.gCtlPosTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosTable,
            this.gridView51});
            this.gvPosTable.GridControl = this.gCtlPosTable;
            this.gvPosTable.Name = "gvPosTable";
            this.gvPosTable.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosTable.OptionsBehavior.Editable = false;
            //
            // gridView51
            //
            this.gridView51.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn41});
            this.gridView51.GridControl = this.gCtlPosTable;
            this.gridView51.Name = "gridView51";
            //
            // gridColumn41
            //
            resources.ApplyResources(this.gridColumn41, "gridColumn41");
            this.gridColumn41.Name = "gridColumn41";
            //
            // xtraTabPgPosTerminal
            //
            this.xtraTabPgPosTerminal.Controls.Add(this.gCtlPosTerminal);
            this.xtraTabPgPosTerminal.Name = "xtraTabPgPosTerminal";
            this.xtraTabPgPosTerminal.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosTerminal, "xtraTabPgPosTerminal");
            //
            // gCtlPosTerminal
            //
            resources.ApplyResources(this.gCtlPosTerminal, "gCtlPosTerminal");
            this.gCtlPosTerminal.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosTerminal.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosTerminal.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosTerminal.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosTerminal.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosTerminal.MainView = this.gvPosTerminal;
            this.gCtlPosTerminal.Name = "gCtlPosTerminal";
            this.gCtlPosTerminal.UseEmbeddedNavigator = true;
            this.gCtlPosTerminal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosTerminal,
            this.gridView52});
            this.gvPosTerminal.GridControl = this.gCtlPosTerminal;
            this.gvPosTerminal.Name = "gvPosTerminal";
            this.gvPosTerminal.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosTerminal.OptionsBehavior.Editable = false;
            //
            // gridView52
            //
            this.gridView52.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn42});
            this.gridView52.GridControl = this.gCtlPosTerminal;
            this.gridView52.Name = "gridView52";
            //
            // gridColumn42
            //
            resources.ApplyResources(this.gridColumn42, "gridColumn42");
            this.gridColumn42.Name = "gridColumn42";
            //
            // xtraTabPgPosTerminalProfile
            //
            this.xtraTabPgPosTerminalProfile.Controls.Add(this.gCtlPosTerminalProfile);
            this.xtraTabPgPosTerminalProfile.Name = "xtraTabPgPosTerminalProfile";
            this.xtraTabPgPosTerminalProfile.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosTerminalProfile, "xtraTabPgPosTerminalProfile");
            //
            // gCtlPosTerminalProfile
            //
            resources.ApplyResources(this.gCtlPosTerminalProfile, "gCtlPosTerminalProfile");
            this.gCtlPosTerminalProfile.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosTerminalProfile.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosTerminalProfile.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosTerminalProfile.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosTerminalProfile.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosTerminalProfile.MainView = this.gvPosTerminalProfile;
            this.gCtlPosTerminalProfile.Name = "gCtlPosTerminalProfile";
            this.gCtlPosTerminalProfile.UseEmbeddedNavigator = true;
            this.gCtlPosTerminalProfile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosTerminalProfile,
            this.gridView53});
            this.gvPosTerminalProfile.GridControl = this.gCtlPosTerminalProfile;
            this.gvPosTerminalProfile.Name = "gvPosTerminalProfile";
            this.gvPosTerminalProfile.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosTerminalProfile.OptionsBehavior.Editable = false;
            //
            // gridView53
            //
            this.gridView53.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn43});
            this.gridView53.GridControl = this.gCtlPosTerminalProfile;
            this.gridView53.Name = "gridView53";
            //
            // gridColumn43
            //
            resources.ApplyResources(this.gridColumn43, "gridColumn43");
            this.gridColumn43.Name = "gridColumn43";
            //
            // xtraTabPgPosUser
            //
            this.xtraTabPgPosUser.Controls.Add(this.gCtlPosUser);
            this.xtraTabPgPosUser.Name = "xtraTabPgPosUser";
            this.xtraTabPgPosUser.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosUser, "xtraTabPgPosUser");
            //
            // gCtlPosUser
            //
            resources.ApplyResources(this.gCtlPosUser, "gCtlPosUser");
            this.gCtlPosUser.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosUser.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosUser.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosUser.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosUser.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosUser.MainView = this.gvPosUser;
            this.gCtlPosUser.Name = "gCtlPosUser";
            this.gCtlPosUser.UseEmbeddedNavigator = true;
            this.gCtlPosUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosUser,
            this.gridView54});
            this.gvPosUser.GridControl = this.gCtlPosUser;
            this.gvPosUser.Name = "gvPosUser";
            this.gvPosUser.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosUser.OptionsBehavior.Editable = false;
            //
            // gridView54
            //
            this.gridView54.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn44});
            this.gridView54.GridControl = this.gCtlPosUser;
            this.gridView54.Name = "gridView54";
            //
            // gridColumn44
            //
            resources.ApplyResources(this.gridColumn44, "gridColumn44");
            this.gridColumn44.Name = "gridColumn44";
            //
            // xtraTabPgPosUserGroup
            //
            this.xtraTabPgPosUserGroup.Controls.Add(this.gCtlPosUserGroup);
            this.xtraTabPgPosUserGroup.Name = "xtraTabPgPosUserGroup";
            this.xtraTabPgPosUserGroup.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosUserGroup, "xtraTabPgPosUserGroup");
            //
            // gCtlPosUserGroup
            //
            resources.ApplyResources(this.gCtlPosUserGroup, "gCtlPosUserGroup");
            this.gCtlPosUserGroup.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosUserGroup.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlPosUserGroup.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlPosUserGroup.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlPosUserGroup.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlPosUserGroup.MainView = this.gvPosUserGroup;
            this.gCtlPosUserGroup.Name = "gCtlPosUserGroup";
            this.gCtlPosUserGroup.UseEmbeddedNavigator = true;
            this.gCtlPosUserGroup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPosUserGroup,
            this.gridView55});
            this.gvPosUserGroup.GridControl = this.gCtlPosUserGroup;
            this.gvPosUserGroup.Name = "gvPosUserGroup";
            this.gvPosUserGroup.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPosUserGroup.OptionsBehavior.Editable = false;
            //
            // gridView55
            //
            this.gridView55.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn45});
            this.gridView55.GridControl = this.gCtlPosUserGroup;
            this.gridView55.Name = "gridView55";
            //
            // gridColumn45
            //
            resources.ApplyResources(this.gridColumn45, "gridColumn45");
            this.gridColumn45.Name = "gridColumn45";
            //
            // xtraTabPgPosPromotion
            //
            this.xtraTabPgPosPromotion.Controls.Add(this.gctrPosPromotion);
            this.xtraTabPgPosPromotion.Name = "xtraTabPgPosPromotion";
            this.xtraTabPgPosPromotion.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosPromotion, "xtraTabPgPosPromotion");
            //
            // xtraTabPgPosPricePlan
            //
            this.xtraTabPgPosPricePlan.Controls.Add(this.gCtlPosPricePlan);
            this.xtraTabPgPosPricePlan.Name = "xtraTabPgPosPricePlan";
            this.xtraTabPgPosPricePlan.PageVisible = false;
            resources.ApplyResources(this.xtraTabPgPosPricePlan, "xtraTabPgPosPricePlan");
            //
            // gCtlPosPricePlan
            //
            resources.ApplyResources(this.gCtlPosPricePlan, "gCtlPosPricePlan");
            this.gCtlPosPricePlan.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlPosPricePlan.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
        }
        #endregion

    }
}
