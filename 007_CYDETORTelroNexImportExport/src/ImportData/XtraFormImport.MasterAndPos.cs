/*
 * Fills the import form's preview grids from DataSets that hold one data type each. Every Load
 * method returns at once when its driving table is empty. Otherwise it shows the matching tab
 * page, binds the table to a grid and passes column-name lists to the helpers InvisibleGridColumn,
 * AssignGridColumn or VisibleGridColumnOrder. Types with child tables first join them to their
 * parent through named DataRelations, then register a detail view under the same name in the
 * grid's LevelTree so the grid can expand master rows into child rows. Most loaders read tables
 * called "master" and "detail"; the voucher, auto prompt and fast selection menu loaders use their
 * own table names and skip relations that already exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;

using CYDETOR.TelroNex.ImportExport;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.POS;
using CYDETOR.TelroNex.Stock;

using ICSharpCode.SharpZipLib.Zip;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using DevExpress.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm
    {
        #region Stock

        /// <summary>
        /// Previews item currency prices by binding the "master" table to gCtlMasItemCurrencyPrice.
        /// ds must contain a table named "master": the DataSet table indexer returns null for an
        /// unknown name, so the row count check would throw.
        /// </summary>
        private void LoadItemCurrencyPrice(DataSet ds)
        {
            // A row count is never negative, so this only returns for an empty table. Nothing is
            // bound then, and the tab page keeps whatever visibility it already had.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            // The page is only made visible here, after the empty check, so types with no rows
            // contribute no tab.
            xtraTabPgMasItemCurrencyPrice.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            // "LastUpdate" is the one name handed to InvisibleGridColumn for this view, as in most
            // single-table loaders below.
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasItemCurrencyPrice.DataSource = ds.Tables["master"];
            // The helper runs after DataSource is set, so the grid has already been bound to the
            // table when it receives the names.
            InvisibleGridColumn(invisibleGridColumn, gvMasterItemCurrencyPrice);
        }

        /// <summary>
        /// Previews item models with the same single-table steps: empty check, show tab, bind
        /// "master", pass "LastUpdate" for gvMasterItemModel.
        /// </summary>
        private void LoadItemModel(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasItemModel.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasItemModel.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterItemModel);
        }

        /// <summary>
        /// Previews item serial numbers as master-detail, joining "master" to "detail" on a
        /// two-column key.
        /// </summary>
        private void LoadItemSerialNo(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasItemSerialNumber.PageVisible = true;

            List<string> invisibleGridColumn = new List<string>();
            // The list is empty, so InvisibleGridColumn receives no names for
            // gvMasterItemSerialNo.
            invisibleGridColumn.AddRange(new string[] { });

            List<string> visibleGridColumnOrder = new List<string>();
            // Names for the detail view in the order given. The two link columns foreignKey0 and
            // foreignKey1 come after SerialNumber and ItemCode.
            visibleGridColumnOrder.AddRange(new string[] { "SerialNumber", "ItemCode", "foreignKey0", "foreignKey1" });

            // Columns pair up by position: ItemCode to foreignKey0 and SerialNumber to
            // foreignKey1. A master row with ItemCode "A1" and SerialNumber "S9" owns the detail
            // rows whose foreignKey0 is "A1" and foreignKey1 is "S9". This constructor also
            // creates constraints, so the master key pairs must be unique and each detail pair
            // must match a master row.
            DataRelation dr = new DataRelation("SerialNo Detail", new DataColumn[] {
                ds.Tables["master"].Columns["ItemCode"], ds.Tables["master"].Columns["SerialNumber"] },
                new DataColumn[] { ds.Tables["detail"].Columns["foreignKey0"], ds.Tables["detail"].Columns["foreignKey1"] });

            // The relation is added without a Contains check, so this method runs once per
            // DataSet. A second call fails because "SerialNo Detail" is already in ds.Relations.
            ds.Relations.Add(dr);

            gCtlMasItemSerialNo.DataSource = ds.Tables["master"];
            // The node name must equal the relation name. That is how the grid knows to show
            // gvDetailSerialNo for the child rows of "SerialNo Detail".
            gCtlMasItemSerialNo.LevelTree.Nodes.Add("SerialNo Detail", gvDetailSerialNo);

            InvisibleGridColumn(invisibleGridColumn, gvMasterItemSerialNo);
            // Unlike InvisibleGridColumn, AssignGridColumn also receives the detail table along
            // with the view.
            AssignGridColumn(visibleGridColumnOrder, ds.Tables["detail"], gvDetailSerialNo);
        }

        /// <summary>
        /// Previews item types: bind "master" to gCtlMasItemType and pass "LastUpdate" for
        /// gvMasterItemType.
        /// </summary>
        private void LoadItemType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasItemType.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasItemType.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterItemType);
        }

        #endregion

        #region GL

        /// <summary>
        /// Previews journal types with the single-table pattern, binding "master" to
        /// gCtlMasJournalType.
        /// </summary>
        private void LoadJournalType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasJournalType.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasJournalType.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterJournalType);
        }

        #endregion

        #region Master Files

        /// <summary>
        /// Previews locations: empty check, show xtraTabPgMasLocation, bind "master", pass
        /// "LastUpdate" for gvMasterLocation.
        /// </summary>
        private void LoadLocation(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasLocation.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasLocation.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterLocation);
        }

        /// <summary>
        /// Previews packages with their detail lines, joined by a single-column relation.
        /// </summary>
        private void LoadPackage(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasPackage.PageVisible = true;

            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            List<string> visibleGridColumnOrder = new List<string>();
            // Detail view order puts the link column foreignKey0 first, then DtlKey, Seq and
            // PrintOut.
            visibleGridColumnOrder.AddRange(new string[] { "foreignKey0", "DtlKey", "Seq", "PrintOut" });

            // Master PackageCode is the parent key and detail foreignKey0 the child. A package
            // "P01" shows every detail row whose foreignKey0 is "P01". Because constraints are
            // created, PackageCode values must be unique in "master".
            DataRelation dr = new DataRelation("Detail",
                ds.Tables["master"].Columns["PackageCode"],
                ds.Tables["detail"].Columns["foreignKey0"]);

            // Added unconditionally, so a DataSet that already has a relation named "Detail" makes
            // this call fail.
            ds.Relations.Add(dr);

            gCtlMasPackage.DataSource = ds.Tables["master"];
            // The node name "Detail" matches the relation name so gvDetailPackage is used for the
            // child rows.
            gCtlMasPackage.LevelTree.Nodes.Add("Detail", gvDetailPackage);

            InvisibleGridColumn(invisibleGridColumn, gvMasterPackage);
            AssignGridColumn(visibleGridColumnOrder, ds.Tables["detail"], gvDetailPackage);
        }

        /// <summary>
        /// Previews payment methods: bind "master" to gCtlMasPaymentMethod and pass "LastUpdate".
        /// </summary>
        private void LoadPaymentMethod(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasPaymentMethod.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasPaymentMethod.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterPaymentMethod);
        }

        /// <summary>
        /// Previews posting account groups. The grid control here is gCtlMasPostAccGroup and its
        /// view gvMasterPostAccGroup.
        /// </summary>
        private void LoadPostingAccGroup(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasPostingAccGroup.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasPostAccGroup.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterPostAccGroup);
        }

        /// <summary>
        /// Previews price categories with the single-table pattern on gCtlMasPriceCateg.
        /// </summary>
        private void LoadPriceCategory(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasPriceCategory.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasPriceCateg.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterPriceCateg);
        }

        /// <summary>
        /// Previews projects: bind "master" to gCtlMasProject and pass "LastUpdate" for
        /// gvMasterProject.
        /// </summary>
        private void LoadProject(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasProject.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasProject.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterProject);
        }

        /// <summary>
        /// Previews purchase agents with the single-table pattern on gCtlMasPurchaseAgent.
        /// </summary>
        private void LoadPurchaseAgent(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasPurchaseAgent.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasPurchaseAgent.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterPurchaseAgent);
        }

        /// <summary>
        /// Previews tax types: bind "master" to gCtlMasTaxType and pass "LastUpdate".
        /// </summary>
        private void LoadTaxType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasTaxType.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasTaxType.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterTaxType);
        }

        /// <summary>
        /// Previews withholding tax codes with the single-table pattern on gCtlMasWithholdingTax.
        /// </summary>
        private void LoadWithholdingTax(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasWithholdingTax.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasWithholdingTax.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterWithholdingTax);
        }

        /// <summary>
        /// Previews sales agents. The name passed here is "Signature" rather than "LastUpdate".
        /// </summary>
        private void LoadSalesAgent(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasSalesAgent.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Signature" });

            gCtlMasSalesAgent.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterSalesAgent);
        }

        /// <summary>
        /// Previews stock sets. The name passed is the key column "StockSetKey", not "LastUpdate".
        /// </summary>
        private void LoadStockSet(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasStockSet.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "StockSetKey" });

            gCtlMasStockSet.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterStockSet);
        }

        /// <summary>
        /// Previews shipping methods with the single-table pattern on gCtlMasShippingMethod.
        /// </summary>
        private void LoadShippingMethod(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasShippingMethod.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate" });

            gCtlMasShippingMethod.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterShippingMethod);

        }
      
        /// <summary>
        /// Previews users together with three child tables: user groups, sales agents and purchase
        /// agents, each linked back by UserID.
        /// </summary>
        private void LoadUsers(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgMasUsers.PageVisible = true;

            List<string> invisibleGridColumn = new List<string>();
            // Every name in this list goes to InvisibleGridColumn for the master users view,
            // covering the password, signature, filter flags, branch export flags and main page
            // columns.
            invisibleGridColumn.AddRange(new string[] { "Passwd", "Signature", "FilterBySalesAgent", 
                "FilterByPurchaseAgent", "FilterByAccNo", "IsActive", "IsExportDebtorToBranch", 
                "IsExportCreditorToBranch", "IsExportItemToBranch", "IsExportPriceHistoryToBranch",
                "IsExportQTToBranch", "IsExportSOToBranch", "IsExportDOToBranch", "IsExportIVToBranch",
                "IsExportCSToBranch", "MainPage" });


            // The three lists hold the same names, but each detail view gets its own list object.
            List<string> visibleGridColumnOrder1 = new List<string>();
            visibleGridColumnOrder1.AddRange(new string[] { "UserID", "foreignKey0" });

            List<string> visibleGridColumnOrder2 = new List<string>();
            visibleGridColumnOrder2.AddRange(new string[] { "UserID", "foreignKey0" });

            List<string> visibleGridColumnOrder3 = new List<string>();
            visibleGridColumnOrder3.AddRange(new string[] { "UserID", "foreignKey0" });

            // All three relations use master UserID as the parent key and foreignKey0 of the child
            // table. A user "ADMIN" owns the rows in each child table whose foreignKey0 is
            // "ADMIN". UserID must be unique because constraints are created.
            DataRelation dr1 = new DataRelation("Users Group Detail",
                ds.Tables["master"].Columns["UserID"],
                ds.Tables["usersGroupDetail"].Columns["foreignKey0"]);

            DataRelation dr2 = new DataRelation("Users Sales Agent",
                ds.Tables["master"].Columns["UserID"],
                ds.Tables["salesAgentDetail"].Columns["foreignKey0"]);

            DataRelation dr3 = new DataRelation("Users Purchase Agent",
                ds.Tables["master"].Columns["UserID"],
                ds.Tables["purchaseAgentDetail"].Columns["foreignKey0"]);

            // Added without Contains checks, so this runs once per DataSet. If any of the three
            // names is already present, the add fails.
            ds.Relations.Add(dr1);
            ds.Relations.Add(dr2);
            ds.Relations.Add(dr3);

            // Here DataSource is set before the level nodes are added. Each node name matches one
            // relation name exactly.
            gCtlMasUsers.DataSource = ds.Tables["master"];
            gCtlMasUsers.LevelTree.Nodes.Add("Users Group Detail", gvDetailUsersGroup);
            gCtlMasUsers.LevelTree.Nodes.Add("Users Sales Agent", gvDetailUserSalesAgent);
            gCtlMasUsers.LevelTree.Nodes.Add("Users Purchase Agent", gvDetailUserPurchaseAgent); 

            InvisibleGridColumn(invisibleGridColumn, gvMasterUsers);
            // Each AssignGridColumn call pairs a child table with its own detail view, in the same
            // order as the relations above.
            AssignGridColumn(visibleGridColumnOrder1, ds.Tables["usersGroupDetail"], gvDetailUsersGroup);
            AssignGridColumn(visibleGridColumnOrder2, ds.Tables["salesAgentDetail"], gvDetailUserSalesAgent);
            AssignGridColumn(visibleGridColumnOrder3, ds.Tables["purchaseAgentDetail"], gvDetailUserPurchaseAgent);         
        }

        /// <summary>
        /// Previews user access rights. The name list is empty, so nothing is passed for
        /// gvMasterAccessRight.
        /// </summary>
        private void LoadUserAccessRight(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgMasUserAccessRight.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { });

            gCtlMasAccessRight.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterAccessRight);
        }

        /// <summary>
        /// Previews user groups: bind "master" to gCtlMasUserGroup and pass "LastUpdate".
        /// </summary>
        private void LoadUserGroup(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgMasUserGroup.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate", });

            gCtlMasUserGroup.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvMasterUserGroup);
        }
        #endregion

        #region Invoicing

        #region POS

        /// <summary>
        /// Previews POS credit cards. In the POS loaders below, "Guid" is the usual name handed to
        /// InvisibleGridColumn.
        /// </summary>
        private void LoadPosCreditCard(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgPosCreditCard.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosCreditCard.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosCreditCard);
        }

        /// <summary>
        /// Previews POS debit cards: bind "master" to gCtlPosDebitCard and pass "Guid".
        /// </summary>
        private void LoadPosDebitCard(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgPosDebitCard.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosDebitCard.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosDebitCard);
        }

        /// <summary>
        /// Previews POS vouchers with two child tables. This loader reads "PosVoucher",
        /// "PosVoucherDetail" and "PosVoucherLocation" instead of "master" and "detail".
        /// </summary>
        private void LoadPosVoucher(DataSet ds)
        {
            if (ds.Tables["PosVoucher"].Rows.Count <= 0)
                return;
            xtraTabPgPosVoucher.PageVisible = true;

            // Both relations are constructed on every call, even when a relation of that name
            // already exists and they end up unused. All three tables are linked on VoucherKey.
            DataRelation dr1 = new DataRelation("Voucher Detail",
                new DataColumn[] { ds.Tables["PosVoucher"].Columns["VoucherKey"] },
                new DataColumn[] { ds.Tables["PosVoucherDetail"].Columns["VoucherKey"] });
            DataRelation dr2 = new DataRelation("Voucher Location",
                new DataColumn[] { ds.Tables["PosVoucher"].Columns["VoucherKey"] },
                new DataColumn[] { ds.Tables["PosVoucherLocation"].Columns["VoucherKey"] });

            // The Contains checks let this method run again on the same DataSet without failing on
            // duplicate relation names.
            if (!ds.Relations.Contains("Voucher Detail"))
                ds.Relations.Add(dr1);
            if (!ds.Relations.Contains("Voucher Location"))
                ds.Relations.Add(dr2);

            List<string> visibleGridColumnOrder1 = new List<string>();
            List<string> visibleGridColumnOrder2 = new List<string>();
            List<string> visibleGridColumnOrder3 = new List<string>();

            // Master voucher columns in display order, passed to VisibleGridColumnOrder for
            // gvPosVoucher.
            visibleGridColumnOrder1.AddRange(new string[] { "VoucherType", "VoucherNoFormat", "StartNumber", "EndNumber",
            "Description", "FromDate", "ToDate", "CashValue", "PurchasedAmt", "ValidForAllOutlet", "PaymentMethod",
            "BalQty", "IsFree", "IsInternal", "IsActive", "CreatedTime", "CreatedUserID", "LastModified", "LastModifiedUserID" }); 
            visibleGridColumnOrder2.AddRange(new string[] { "VoucherNo", "Qty" });
            visibleGridColumnOrder3.Add("Location");

            // Clearing first keeps repeated calls from stacking duplicate level nodes. The nodes
            // are registered before DataSource is set.
            gCtlPosVoucher.LevelTree.Nodes.Clear();
            gCtlPosVoucher.LevelTree.Nodes.Add("Voucher Detail", gvVoucherDetail);
            gCtlPosVoucher.LevelTree.Nodes.Add("Voucher Location", gvVoucherLocation);
            gCtlPosVoucher.DataSource = ds.Tables["PosVoucher"];
            // VisibleGridColumnOrder takes the list, then the view, then the table, which is a
            // different order from AssignGridColumn.
            VisibleGridColumnOrder(visibleGridColumnOrder1, gvPosVoucher, ds.Tables["PosVoucher"]);
            VisibleGridColumnOrder(visibleGridColumnOrder2, gvVoucherDetail, ds.Tables["PosVoucherDetail"]);
            VisibleGridColumnOrder(visibleGridColumnOrder3, gvVoucherLocation, ds.Tables["PosVoucherLocation"]);
        }

        /// <summary>
        /// Previews POS price plans. Both "LastUpdate" and "Guid" are passed to
        /// InvisibleGridColumn.
        /// </summary>
        private void LoadPosPricePlan(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;
            xtraTabPgPosPricePlan.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "LastUpdate", "Guid" });

            gCtlPosPricePlan.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosPricePlan);
        }

        /// <summary>
        /// Previews POS auto prompts with their items. The tables are "PosAutoPrompt" and "Detail",
        /// linked on AutoPromptID.
        /// </summary>
        private void LoadPosAutoPrompt(DataSet ds)
        {
            if (ds.Tables["PosAutoPrompt"].Rows.Count <= 0)
                return;
            xtraTabPgPosAutoPrompt.PageVisible = true;

            // Unlike the voucher loader, the relation is only constructed when it is absent, so
            // repeat calls do no extra work.
            if (!ds.Relations.Contains("Auto Prompt Detail"))
                ds.Relations.Add(new DataRelation("Auto Prompt Detail",
                    new DataColumn[] { ds.Tables["PosAutoPrompt"].Columns["AutoPromptID"] },
                    new DataColumn[] { ds.Tables["Detail"].Columns["AutoPromptID"] }));

            List<string> visibleGridColumnOrder1 = new List<string>();
            List<string> visibleGridColumnOrder2 = new List<string>();
            // AutoPromptID appears in both lists, so the key column is among the names for the
            // parent view and the detail view.
            visibleGridColumnOrder1.AddRange(new string[] { "AutoPromptID", "AutoPromptType", "IsEnable", "AutoPromptSeq" });
            visibleGridColumnOrder2.AddRange(new string[] { "AutoPromptID", "ItemCode", "UOM" });

            // Here DataSource is assigned before the level tree is cleared and rebuilt.
            gCtlPosAutoPrompt.DataSource = ds.Tables["PosAutoPrompt"];
            gCtlPosAutoPrompt.LevelTree.Nodes.Clear();
            gCtlPosAutoPrompt.LevelTree.Nodes.Add("Auto Prompt Detail", gvAutoPromptDetail);
            VisibleGridColumnOrder(visibleGridColumnOrder1, gvPosAutoPrompt, ds.Tables["PosAutoPrompt"]);
            VisibleGridColumnOrder(visibleGridColumnOrder2, gvAutoPromptDetail, ds.Tables["Detail"]);
        }

        /// <summary>
        /// Previews POS member prices. The key MemberPriceKey is passed along with "LastUpdate" and
        /// "Guid".
        /// </summary>
        private void LoadPosMemberPrice(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosMemberPrice.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "MemberPriceKey", "LastUpdate", "Guid" });

            gCtlPosMemberPrice.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosMemberPrice);
        }

        /// <summary>
        /// Previews the fast selection menu as a three-level chain: PosMenu to PosSubMenu on
        /// MenuKey, then PosSubMenu to PosSubMenuItem on SubMenuKey.
        /// </summary>
        private void LoadPosFastSelectionMenu(DataSet ds)
        {
            if (ds.Tables["PosMenu"].Rows.Count <= 0)
                return;

            xtraTabPgPosFastSelectionMenu.PageVisible = true;

            // A menu with MenuKey 5 owns the sub menus whose MenuKey is 5. A sub menu with
            // SubMenuKey 12 owns the items whose SubMenuKey is 12. Each relation is only added
            // when missing.
            if (!ds.Relations.Contains("Pos Sub Menu"))
                ds.Relations.Add(new DataRelation("Pos Sub Menu", 
                    ds.Tables["PosMenu"].Columns["MenuKey"], 
                    ds.Tables["PosSubMenu"].Columns["MenuKey"]));
            if (!ds.Relations.Contains("Pos Sub Menu Item"))
                ds.Relations.Add(new DataRelation("Pos Sub Menu Item",
                    ds.Tables["PosSubMenu"].Columns["SubMenuKey"],
                    ds.Tables["PosSubMenuItem"].Columns["SubMenuKey"]));

            List<string> visibleGridColumnOrder1 = new List<string>(); 
            List<string> visibleGridColumnOrder2 = new List<string>();
            List<string> visibleGridColumnOrder3 = new List<string>();
            // The three lists give display order for the menu, sub menu and sub menu item views in
            // turn.
            visibleGridColumnOrder1.AddRange(new string[] { "Description", "IsDefault" }); 
            visibleGridColumnOrder2.AddRange(new string[] { "Description", "Seq", "ShowOption", "FontSize", "ForeColour", "BackColour", "FontBold" });
            visibleGridColumnOrder3.AddRange(new string[] { "ItemCode", "UOM", "Description", "Seq", "ShowOption", "FontSize", "ForeColour", "BackColour", "FontBold", "IsCombo" });

            // The level tree is cleared before use so a repeat call does not keep the old nodes.
            // Node names match the two relation names.
            gCtlPosFastSelectionMenu.LevelTree.Nodes.Clear();
            gCtlPosFastSelectionMenu.LevelTree.Nodes.Add("Pos Sub Menu", gvPosSubMenu);
            gCtlPosFastSelectionMenu.LevelTree.Nodes.Add("Pos Sub Menu Item", gvPosSubMenuItem);
            gCtlPosFastSelectionMenu.DataSource = ds.Tables["PosMenu"];
            VisibleGridColumnOrder(visibleGridColumnOrder1, gvPosMenu, ds.Tables["PosMenu"]);
            VisibleGridColumnOrder(visibleGridColumnOrder2, gvPosSubMenu, ds.Tables["PosSubMenu"]); 
            VisibleGridColumnOrder(visibleGridColumnOrder3, gvPosSubMenuItem, ds.Tables["PosSubMenuItem"]);
        }

        /// <summary>
        /// Previews POS promoters: bind "master" to gCtlPosPromoter and pass "Guid".
        /// </summary>
        private void LoadPosPromoter(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosPromoter.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosPromoter.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosPromoter);
        }

        /// <summary>
        /// Previews POS commission rules with three child rate tables keyed by CommissionID: per
        /// item, per item type and per item group.
        /// </summary>
        private void LoadPosCommission(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosCommission.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            List<string> visibleGridColumnOrder1 = new List<string>();
            visibleGridColumnOrder1.AddRange(new string[] { "foreignKey0" });
            List<string> visibleGridColumnOrder2 = new List<string>();
            visibleGridColumnOrder2.AddRange(new string[] { "foreignKey0" });
            List<string> visibleGridColumnOrder3 = new List<string>();
            visibleGridColumnOrder3.AddRange(new string[] { "foreignKey0" });

            // Every relation uses master CommissionID as parent and foreignKey0 as child. A
            // commission "C1" owns the rate rows in each child table whose foreignKey0 is "C1".
            DataRelation dr1 = new DataRelation("Item Rate Detail",
                    ds.Tables["master"].Columns["CommissionID"],
                    ds.Tables["itemCommDetail"].Columns["foreignKey0"]);

            DataRelation dr2 = new DataRelation("Item Type Rate Detail",
                    ds.Tables["master"].Columns["CommissionID"],
                    ds.Tables["itemTypeCommDetail"].Columns["foreignKey0"]);

            DataRelation dr3 = new DataRelation("Item Group Rate Detail",
                    ds.Tables["master"].Columns["CommissionID"],
                    ds.Tables["itemGroupCommDetail"].Columns["foreignKey0"]);

            // Added unconditionally, so as with LoadUsers this must run only once per DataSet.
            ds.Relations.Add(dr1);
            ds.Relations.Add(dr2);
            ds.Relations.Add(dr3);

            gCtlPosCommission.DataSource = ds.Tables["master"];
            // Node names repeat the relation names so each child table opens in its own detail
            // view.
            gCtlPosCommission.LevelTree.Nodes.Add("Item Rate Detail", gvDetailItemRate);
            gCtlPosCommission.LevelTree.Nodes.Add("Item Type Rate Detail", gvDetailItemTypeRate);
            gCtlPosCommission.LevelTree.Nodes.Add("Item Group Rate Detail", gvDetailItemGroupRate);

            InvisibleGridColumn(invisibleGridColumn, gvMasterItem);
            AssignGridColumn(visibleGridColumnOrder1, ds.Tables["itemCommDetail"], gvDetailItemRate);
            AssignGridColumn(visibleGridColumnOrder2, ds.Tables["itemTypeCommDetail"], gvDetailItemTypeRate);
            AssignGridColumn(visibleGridColumnOrder3, ds.Tables["itemGroupCommDetail"], gvDetailItemGroupRate);
        }

        /// <summary>
        /// Previews POS user groups: bind "master" to gCtlPosUserGroup and pass "Guid".
        /// </summary>
        private void LoadPosUserGroup(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosUserGroup.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosUserGroup.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosUserGroup);
        }

        /// <summary>
        /// Previews POS users with the single-table pattern on gCtlPosUser.
        /// </summary>
        private void LoadPosUser(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosUser.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosUser.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosUser);
        }

        /// <summary>
        /// Previews POS terminal profiles: bind "master" to gCtlPosTerminalProfile and pass "Guid".
        /// </summary>
        private void LoadPosTerminalProfile(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosTerminalProfile.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosTerminalProfile.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosTerminalProfile);
        }

        /// <summary>
        /// Previews POS terminals with the single-table pattern on gCtlPosTerminal.
        /// </summary>
        private void LoadPosTerminal(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosTerminal.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosTerminal.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosTerminal);
        }

        /// <summary>
        /// Previews POS cash records. They show on xtraTabPgPosCashInOutTrans in gCtlPosCashInOut.
        /// </summary>
        private void LoadPosCashRecord(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosCashInOutTrans.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosCashInOut.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosCashInOut);
        }

        /// <summary>
        /// Previews POS closed cash records. They show on xtraTabPgPosCloseCashTrans in
        /// gCtlPosCloseCounter.
        /// </summary>
        private void LoadPosClosedCash(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgPosCloseCashTrans.PageVisible = true;
            List<string> invisibleGridColumn = new List<string>();
            invisibleGridColumn.AddRange(new string[] { "Guid" });

            gCtlPosCloseCounter.DataSource = ds.Tables["master"];
            InvisibleGridColumn(invisibleGridColumn, gvPosCloseCounter);
        }

        #endregion

        #endregion


    }
}
