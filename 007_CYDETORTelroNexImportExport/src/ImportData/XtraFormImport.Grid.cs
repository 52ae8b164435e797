/*
 * Fills the import preview grids for three POS data sets and supplies the column helpers and reset
 * routines they share. Each loader returns early when its main table has no rows. Otherwise it
 * shows its tab page, links child tables to the master with DataRelations, registers one grid
 * level per relation name, and then sets column order and visibility through
 * VisibleGridColumnOrder or InvisibleGridColumn. The column lists map a field name to its display
 * position, so a field that is missing from a list ends up hidden. ClearDataGrid unbinds the
 * document and master-data grids and hides their tabs. FormatGridColumn registers display formats
 * by field name and then applies them to the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ImportExport.ImportData {
    public partial class XtraFormImport {

        #region LoadPosSalesTrans

        /// <summary>
        /// Shows POS sales transactions as a master grid with four detail levels. The DataSet must
        /// hold tables named master, detail, payment, detail delivery and detail promotion, and
        /// each child table links to master through a foreignKey0 column that matches master.DocNo.
        /// </summary>
        private void LoadPosSalesTrans(DataSet ds)
        {

            // An empty master table returns before anything runs, which leaves the tab hidden and
            // the grid unbound.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }

            xtraTabPgPosSalesTrans.PageVisible = true;

            // Each list gives the visible order of its view's columns, and a name that is absent
            // gets index -1 and is hidden. For example, DocNo shows first and ImportAction shows
            // tenth.
            List<string> masterVisibleColumn = new List<string>();
            masterVisibleColumn.AddRange(new string[] { "DocNo", "TotalQty", "Total", "NetTotal", "Tax", "UserID",
                 "TerminalID", "CreatedTime", "Cancelled", "ImportAction"});

            // Only these master columns get a Sum summary.
            List<string> colSummaryList = new List<string>(new string[] { "Total", "NetTotal"});

            List<string> detailVisibleColumn = new List<string>();
            List<string> paymentVisibleColumn = new List<string>();
            List<string> detailDeliveryVisibleColumn = new List<string>();
            List<string> detailPromotionVisibleColumn = new List<string>();

            // Detail rows show item, quantity and pricing columns, with PromoterID last at visible
            // index 7.
            detailVisibleColumn.AddRange(new string[] { "ItemCode", "Description", "UOM", "Qty", "UnitPrice", 
                "Discount", "SubTotal", "PromoterID"});

            // The payment view lists twenty columns. Any payment column that is not named here,
            // such as foreignKey0, is hidden.
            paymentVisibleColumn.AddRange(new string[] { "PaymentTime", "PaymentType", "CurrencyCode", "CurrencyRate",
                "OriAmt", "PaymentAmt", "LocalPaymentAmt", "CashChange", "CustomerCharge", "VendorCharge", "PaymentNo", 
                "CCType", "DCType", "VCType", "CCExpiryDate", "CCApprovalCode", "VoucherRemaining", "IsVoucherChange",
                "PointPaid", "Remarks"});

            detailDeliveryVisibleColumn.AddRange(new string[] { "DateTime", "ItemCode", "UOM", "BatchNo", "Description",
                     "Qty", "Void", "DeliveredValue", "TaxType", "Tax"});

            detailPromotionVisibleColumn.AddRange(new string[] { "ItemCode", "UOM", "Description", "Qty", "Amount", "PromotionType"});

            // The grid level tree below is keyed by these relation names, so the strings here and
            // in LevelTree.Nodes.Add must match exactly.
            DataRelation masterDetail = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation masterPayment = new DataRelation("Payment", ds.Tables["master"].Columns["DocNo"], ds.Tables["payment"].Columns["foreignKey0"]);
            DataRelation masterDelivery = new DataRelation("Detail Delivery", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail delivery"].Columns["foreignKey0"]);
            DataRelation masterPromotion = new DataRelation("Detail Promotion", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail promotion"].Columns["foreignKey0"]);

            // The DataRelation constructor used here creates constraints, so DocNo must be unique
            // in master and each non-null foreignKey0 must match a DocNo, or Add fails. Relation
            // names must also be unique within a DataSet, so adding them again to the same DataSet
            // throws.
            ds.Relations.Add(masterDetail);
            ds.Relations.Add(masterPayment);
            ds.Relations.Add(masterDelivery);
            ds.Relations.Add(masterPromotion);

            // Master is bound after the relations exist, and each level node pairs a relation name
            // with the view that renders that relation's child rows.
            gCtlPosSalesTrans.DataSource = ds.Tables["master"];
            gCtlPosSalesTrans.LevelTree.Nodes.Add("Detail", gvDetailPosSalesTrans);
            gCtlPosSalesTrans.LevelTree.Nodes.Add("Payment", gvPayment);
            gCtlPosSalesTrans.LevelTree.Nodes.Add("Detail Delivery", gvDetailDelivery);
            gCtlPosSalesTrans.LevelTree.Nodes.Add("Detail Promotion", gvDetailPromotion);

            // The master view uses the summary overload, which reorders the columns the view
            // already holds rather than rebuilding them.
            VisibleGridColumnOrder(masterVisibleColumn, gvMasterPosSalesTrans, colSummaryList);
            // Child views are rebuilt column by column from their tables, so their layout does not
            // depend on what the views held before.
            VisibleGridColumnOrder(detailVisibleColumn, gvDetailPosSalesTrans, ds.Tables["detail"]);
            VisibleGridColumnOrder(paymentVisibleColumn, gvPayment, ds.Tables["payment"]);
            VisibleGridColumnOrder(detailDeliveryVisibleColumn, gvDetailDelivery, ds.Tables["detail delivery"]);
            VisibleGridColumnOrder(detailPromotionVisibleColumn, gvDetailPromotion, ds.Tables["detail promotion"]);
        }

        #endregion

        #region LoadPosPromotion

        /// <summary>
        /// Shows promotions with five child levels keyed on PromotionKey. It also has two nested
        /// levels: MixMatchDetail under MixMatch by MMKey, and PWPDetail under PWP by PWPKey.
        /// </summary>
        private void LoadPosPromotion(DataSet ds)
        {
            // With no promotion rows the tab stays hidden and nothing is bound.
            if (ds.Tables["Promotion"].Rows.Count <= 0)
            {
                return;
            }

            xtraTabPgPosPromotion.PageVisible = true;

            var masterDetail = new DataRelation("Promotion Detail", ds.Tables["Promotion"].Columns["PromotionKey"], ds.Tables["Detail"].Columns["PromotionKey"]);
            var masterItemGroup = new DataRelation("Promotion Item Group", ds.Tables["Promotion"].Columns["PromotionKey"], ds.Tables["ItemGroupDetail"].Columns["PromotionKey"]);
            var masterItemType = new DataRelation("Promotion Item Type", ds.Tables["Promotion"].Columns["PromotionKey"], ds.Tables["ItemTypeDetail"].Columns["PromotionKey"]);
            var masterMixMatch = new DataRelation("Promotion Mix Match", ds.Tables["Promotion"].Columns["PromotionKey"], ds.Tables["MixMatch"].Columns["PromotionKey"]);
            var masterMixMatchDetail = new DataRelation("Promotion Mix Match Detail", ds.Tables["MixMatch"].Columns["MMKey"], ds.Tables["MixMatchDetail"].Columns["MMKey"]);
            var masterPWP = new DataRelation("Promotion PWP", ds.Tables["Promotion"].Columns["PromotionKey"], ds.Tables["PWP"].Columns["PromotionKey"]);
            var masterPWPDetail = new DataRelation("Promotion PWP Detail", ds.Tables["PWP"].Columns["PWPKey"], ds.Tables["PWPDetail"].Columns["PWPKey"]);

            // AddRange adds the relations in array order, and the same constraint rules as in the
            // sales loader apply. PromotionKey must be unique in Promotion, MMKey in MixMatch and
            // PWPKey in PWP, and each child key must match a parent.
            ds.Relations.AddRange(new[] {
                masterDetail, masterItemGroup, masterItemType, masterMixMatch, masterMixMatchDetail, masterPWP, masterPWPDetail
            });

            // As in the sales loader, the table is bound only after its relations have been added.
            gctrPosPromotion.DataSource = ds.Tables["Promotion"];
            // Clearing first means a repeated load starts from an empty level tree.
            gctrPosPromotion.LevelTree.Nodes.Clear();

            // Each node uses its relation's own RelationName, which keeps every level key
            // identical to the name of its relation.
            gctrPosPromotion.LevelTree.Nodes.Add(masterDetail.RelationName, gvPromotionDtl);
            gctrPosPromotion.LevelTree.Nodes.Add(masterItemGroup.RelationName, gvPromotionItemGroupDtl);
            gctrPosPromotion.LevelTree.Nodes.Add(masterItemType.RelationName, gvPromotionItemTypeDtl);
            gctrPosPromotion.LevelTree.Nodes.Add(masterMixMatch.RelationName, gvPromotionMixMatch);
            gctrPosPromotion.LevelTree.Nodes.Add(masterMixMatchDetail.RelationName, gvPromotionMixMatchDtl);
            gctrPosPromotion.LevelTree.Nodes.Add(masterPWP.RelationName, gvPromotionPWP);
            gctrPosPromotion.LevelTree.Nodes.Add(masterPWPDetail.RelationName, gvPromotionPWPDtl);


            List<string> masterVisibleColumn = new List<string>();
            List<string> detailVisibleColumn = new List<string>();
            List<string> itemGroupDetailVisibleColumn = new List<string>();
            List<string> itemTypeDetailVisibleColumn = new List<string>();
            List<string> mixMatchVisibleColumn = new List<string>();
            List<string> mixMatchDetailVisibleColumn = new List<string>();
            List<string> pwpVisibleColumn = new List<string>();
            List<string> pwpDetailVisibleColumn = new List<string>();

            // Master columns follow this order, with ValidOnWeekDay1 to ValidOnWeekDay7 at visible
            // indexes 7 to 13.
            masterVisibleColumn.AddRange(new string[] { "PromotionCode", "Description", "Priority", "FromDate", "ToDate", "FromTime", "ToTime", "ValidOnWeekDay1",
                        "ValidOnWeekDay2", "ValidOnWeekDay3", "ValidOnWeekDay4", "ValidOnWeekDay5", "ValidOnWeekDay6", "ValidOnWeekDay7", "ValidOnBirthday", "ValidOnBirthMonth",
                        "ValidForAllOutlet", "ValidForAllMember", "ValidForAllAccount", "ValidForNonMember", "ValidForNonAccount", "IsActive", "CreatedTime", "CreatedUserID",
                        "LastModified", "LastModifiedUserID", "ImportAction" });
            detailVisibleColumn.AddRange(new string[] { "ItemCode", "UOM", "Description", "UnitPrice", "Discount", "MemberPrice1", "MemberPrice2", "MemberPrice3", "MemberDiscount1", "MemberDiscount2", "MemberDiscount3" });
            itemGroupDetailVisibleColumn.AddRange(new string[] { "ItemGroup", "Description", "MinPurchasedQty", "Discount", "MemberDiscount1", "MemberDiscount2", "MemberDiscount3", "MaxPurchasedQty" });
            itemTypeDetailVisibleColumn.AddRange(new string[] { "ItemType", "Description", "MinPurchasedQty", "Discount", "MemberDiscount1", "MemberDiscount2", "MemberDiscount3", "MaxPurchasedQty" });
            mixMatchVisibleColumn.AddRange(new string[] { "Description", "Qty", "Qty2", "UnitPrice", "UnitPrice2", "Discount", "Discount2", "Type", "Type2", "TotalPrice", "TotalPrice2", "PurchaseMultipleQty", "PurchaseMultipleQty2" });
            mixMatchDetailVisibleColumn.AddRange(new string[] { "ItemCode", "UOM", "Description" });
            pwpVisibleColumn.AddRange(new string[] { "ItemCode", "UOM", "Description", "PurchasedQty", "PurchasedAmt", "MatchOnce" });
            pwpDetailVisibleColumn.AddRange(new string[] { "ItemCode", "UOM", "Description", "IsFOC", "Qty", "UnitPrice", "Discount" });

            // Every view here, the master included, is rebuilt from its table through the
            // DataTable overload, so none of them gets a footer summary.
            VisibleGridColumnOrder(masterVisibleColumn, gvPromotion, ds.Tables["Promotion"]);
            VisibleGridColumnOrder(detailVisibleColumn, gvPromotionDtl, ds.Tables["Detail"]);
            VisibleGridColumnOrder(itemGroupDetailVisibleColumn, gvPromotionItemGroupDtl, ds.Tables["ItemGroupDetail"]);
            VisibleGridColumnOrder(itemTypeDetailVisibleColumn, gvPromotionItemTypeDtl, ds.Tables["ItemTypeDetail"]);
            VisibleGridColumnOrder(mixMatchVisibleColumn, gvPromotionMixMatch, ds.Tables["MixMatch"]);
            VisibleGridColumnOrder(mixMatchDetailVisibleColumn, gvPromotionMixMatchDtl, ds.Tables["MixMatchDetail"]);
            VisibleGridColumnOrder(pwpVisibleColumn, gvPromotionPWP, ds.Tables["PWP"]);
            VisibleGridColumnOrder(pwpDetailVisibleColumn, gvPromotionPWPDtl, ds.Tables["PWPDetail"]);
        }

        #endregion

        #region LoadPosStaffAttendance

        /// <summary>
        /// Shows staff attendance as a flat grid with no detail levels.
        /// </summary>
        private void LoadPosStaffAttendance(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }

            xtraTabPgPosStaffAttendance.PageVisible = true;

            List<string> gridInvisibleCol = new List<string>();

            gridInvisibleCol.AddRange(new string[] { "DocKey", "Guid"});

            // InvisibleGridColumn only touches columns the view already has, so it runs after
            // binding. DocKey and Guid stay bound but are not shown.
            gCtlPosStaffAttendance.DataSource = ds.Tables["master"];

            InvisibleGridColumn(gridInvisibleCol, gvPosStaffAttendance);
        }

        #endregion

        #region General

        /// <summary>
        /// Reorders the columns already in the view without adding or removing any. Each column's
        /// VisibleIndex becomes its position in gridVisibleCol, or -1 when absent, which hides it.
        /// A column whose field is in colSummaryList also gets a Sum summary. For example, with the
        /// sales master list TotalQty gets 1 and NetTotal gets 3, and Total and NetTotal are both
        /// summed.
        /// </summary>
        private void VisibleGridColumnOrder(List<string> gridVisibleCol, GridView gv, List<string> colSummaryList)
        {
            foreach (GridColumn gc in gv.Columns)
            {
                gc.VisibleIndex = gridVisibleCol.IndexOf(gc.FieldName);

                if (colSummaryList.Contains(gc.FieldName))
                {
                    // Only the summary type is set here. Columns not in colSummaryList keep
                    // whatever summary they had.
                    gc.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                }
            }
        }

        /// <summary>
        /// Replaces every column in the view with one column per column of dataSource, captioned
        /// with the raw column name. A null table leaves the view with no columns. Visible order
        /// comes from gridVisibleCol as in the other overload, so unlisted columns exist but are
        /// hidden.
        /// </summary>
        private void VisibleGridColumnOrder(List<string> gridVisibleCol, GridView gv, DataTable dataSource)
        {
            gv.Columns.Clear();
            if (dataSource == null)
            {
                return;
            }

            foreach (DataColumn dc in dataSource.Columns)
            {
                GridColumn gc = new GridColumn();
                gc.FieldName = dc.ColumnName;
                gc.Caption = dc.ColumnName;
                // IndexOf compares names case-sensitively, so a column named docno would not match
                // DocNo and would stay hidden.
                gc.VisibleIndex = gridVisibleCol.IndexOf(dc.ColumnName);
                gv.Columns.Add(gc);

                // Key and sequence columns are also left out of the customization form, so a user
                // cannot bring them back into view from there. Other unlisted columns can still be
                // shown from that form.
                if (dc.ColumnName == "foreignKey0" || dc.ColumnName == "foreignKey1" || dc.ColumnName == "Seq" ||
                    dc.ColumnName == "DtlKey" || dc.ColumnName == "ParentDtlKey")
                {
                    gc.OptionsColumn.ShowInCustomizationForm = false;
                }
            }
        }

        /// <summary>
        /// Hides each view column whose field name is in gridInvisibleCol. Names with no matching
        /// column are ignored, and all other columns keep their current visibility.
        /// </summary>
        private void InvisibleGridColumn(List<string> gridInvisibleCol, GridView gv)
        {
            foreach (GridColumn gc in gv.Columns)
            {
                if (gridInvisibleCol.Contains(gc.FieldName))
                {
                    gc.Visible = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the view from dataSource, leaving out the excluded columns entirely rather than
        /// hiding them. The remaining columns get consecutive visible indexes in table order: for
        /// columns DocKey, DocNo and DocDate with DocKey excluded, DocNo gets 0 and DocDate gets 1.
        /// A null table leaves the view empty.
        /// </summary>
        private void AssignGridColumn(List<string> gridInvisibleCol, DataTable dataSource, GridView gv)
        {
            gv.Columns.Clear();
            if (dataSource == null)
            {
                return;
            }

            int index = 0;
            foreach (DataColumn dc in dataSource.Columns)
            {
                if (!gridInvisibleCol.Contains(dc.ColumnName))
                {
                    GridColumn gc = new GridColumn();
                    gc.FieldName = dc.ColumnName;
                    gc.Caption = dc.ColumnName;
                    // The index advances only for kept columns, so excluded ones leave no gaps in
                    // the order.
                    gc.VisibleIndex = index++;
                    gc.Visible = true;
                    gv.Columns.Add(gc);
                }
            }
        }

        #endregion

        #region ClearDataGrid

        /// <summary>
        /// Resets the form between imports by unbinding every listed grid and hiding every listed
        /// tab page. A listed tab shows again only when a later load makes it visible.
        /// </summary>
        private void ClearDataGrid()
        {
            gCtlGLCashBook.DataSource = null;
            gCtlGLJE.DataSource = null;
            gCtlAPCN.DataSource = null;
            gCtlAPDeposit.DataSource = null;
            gCtlAPDN.DataSource = null;
            gCtlAPInvoice.DataSource = null;
            gCtlAPPayment.DataSource = null;
            gCtlAPRefund.DataSource = null;
            gCtlARAPContra.DataSource = null;
            gCtlARCN.DataSource = null;
            gCtlARDeposit.DataSource = null;
            gCtlARDN.DataSource = null;
            gCtlARInvoice.DataSource = null;
            gCtlARPayment.DataSource = null;
            gCtlARRefund.DataSource = null;
            gCtlStockAdjustment.DataSource = null;
            gCtlStockAssembly.DataSource = null;
            gCtlStockAssemblyOrder.DataSource = null;
            gCtlStockBOMOptional.DataSource = null;
            gCtlStockIssue.DataSource = null;
            gCtlStockReceive.DataSource = null;
            gCtlStockTransfer.DataSource = null;
            gCtlStockUOMConversion.DataSource = null;
            gCtlStockUpdateCost.DataSource = null;
            gCtlStockWriteOff.DataSource = null;
            gCtlBonusPointRedemption.DataSource = null;
            gCtlCancelSalesOrder.DataSource = null;
            gCtlCashSale.DataSource = null;
            gCtlCreditNote.DataSource = null;
            gCtlDebitNote.DataSource = null;
            gCtlDeliveryOrder.DataSource = null;
            gCtlDeliveryReturn.DataSource = null;
            gCtlSalesInvoice.DataSource = null;
            gCtlSalesOrder.DataSource = null;
            gCtlSalesQuotation.DataSource = null;
            gCtlCsgn.DataSource = null;
            gCtlARPayment.DataSource = null;
            gCtlRQ.DataSource = null;
            gCtlPO.DataSource = null;
            gCtlGR.DataSource = null;
            gCtlPI.DataSource = null;
            gCtlCP.DataSource = null;
            gCtlPR.DataSource = null;
            gCtlGT.DataSource = null;
            gCtlXP.DataSource = null;
            gCtlAPPayment.DataSource = null;
            gCtlSupplierCsgn.DataSource = null;
            gCtlMasAccount.DataSource = null;
            gCtlMasAccType.DataSource = null;
            gCtlMasArea.DataSource = null;
            gCtlMasAssetLink.DataSource = null;
            gCtlMasMember.DataSource = null;
            gCtlMasMemberType.DataSource = null;
            gCtlMasRace.DataSource = null;
            gCtlMasCNType.DataSource = null;
            gCtlMasCreditor.DataSource = null;
            gCtlMasCreditorType.DataSource = null;
            gCtlMasCurrency.DataSource = null;
            gCtlMasDebtor.DataSource = null;
            gCtlMasDebtorType.DataSource = null;
            gCtlMasDept.DataSource = null;
            gCtlMasDisplayTerm.DataSource = null;
            gCtlMasDNType.DataSource = null;
            gCtlMasDocNoFormat.DataSource = null;
            gCtlMasFontStyle.DataSource = null;
            gCtlMasFooter.DataSource = null;
            gCtlMasItem.DataSource = null;
            gCtlMasItemBrand.DataSource = null;
            gCtlMasItemGroup.DataSource = null;
            gCtlMasItemModel.DataSource = null;
            gCtlMasItemSerialNo.DataSource = null;
            gCtlMasItemType.DataSource = null;
            gCtlMasJournalType.DataSource = null;
            gCtlMasLocation.DataSource = null;
            gCtlMasPackage.DataSource = null;
            gCtlMasPaymentMethod.DataSource = null;
            gCtlMasPostAccGroup.DataSource = null;
            gCtlMasPriceCateg.DataSource = null;
            gCtlMasProject.DataSource = null;
            gCtlMasPurchaseAgent.DataSource = null;
            gCtlMasSalesAgent.DataSource = null;
            gCtlMasShippingMethod.DataSource = null;
            gCtlMasTaxType.DataSource = null;
            gCtlMasWithholdingTax.DataSource = null;
            gCtlMasUsers.DataSource = null;
            gCtlMasAccessRight.DataSource = null;
            gCtlMasUserGroup.DataSource = null;
            gCtlMasItemLocationPrice.DataSource = null;
            gCtlMasItemCurrencyPrice.DataSource = null;

            // The tab pages are hidden after their grids are unbound, so no empty tab is left
            // visible.
            xtraTabPgDocAPCN.PageVisible = false;
            xtraTabPgDocAPDeposit.PageVisible = false;
            xtraTabPgDocAPDN.PageVisible = false;
            xtraTabPgDocAPInvoice.PageVisible = false;
            xtraTabPgDocAPPayment.PageVisible = false;
            xtraTabPgDocAPRefund.PageVisible = false;
            xtraTabPgDocARAPContra.PageVisible = false;
            xtraTabPgDocARCN.PageVisible = false;
            xtraTabPgDocARDeposit.PageVisible = false;
            xtraTabPgDocARDN.PageVisible = false;
            xtraTabPgDocARInvoice.PageVisible = false;
            xtraTabPgDocARPayment.PageVisible = false;
            xtraTabPgDocARRefund.PageVisible = false;
            xtraTabPgDocGLCashBook.PageVisible = false;
            xtraTabPgDocGLJE.PageVisible = false;
            xtraTabPgDocStockAdjustment.PageVisible = false;
            xtraTabPgDocStockAssembly.PageVisible = false;
            xtraTabPgDocStockAssemblyOrder.PageVisible = false;
            xtraTabPgDocStockBOMOptional.PageVisible = false;
            xtraTabPgDocStockIssue.PageVisible = false;
            xtraTabPgDocStockReceive.PageVisible = false;
            xtraTabPgDocStockTransfer.PageVisible = false;
            xtraTabPgDocStockUOMConversion.PageVisible = false;
            xtraTabPgDocStockUpdateCost.PageVisible = false;
            xtraTabPgDocStockWriteOff.PageVisible = false;
            xtraTabPgDocBonusPointRedemption.PageVisible = false;
            xtraTabPgDocCancelSalesOrder.PageVisible = false;
            xtraTabPgDocCashSale.PageVisible = false;
            xtraTabPgDocCreditNote.PageVisible = false;
            xtraTabPgDocDebitNote.PageVisible = false;
            xtraTabPgDocDeliveryOrder.PageVisible = false;
            xtraTabPgDocDeliveryReturn.PageVisible = false;
            xtraTabPgDocSalesInvoice.PageVisible = false;
            xtraTabPgDocSalesOrder.PageVisible = false;
            xtraTabPgDocSalesQuotation.PageVisible = false;
            xtraTabPgDocARPayment.PageVisible = false;
            xtraTabPgDocCsgn.PageVisible = false;
            xtraTabPgDocCancelPO.PageVisible = false;
            xtraTabPgDocCashPurchase.PageVisible = false;
            xtraTabPgDocPurchaseReturn.PageVisible = false;
            xtraTabPgDocGoodsReceivedNote.PageVisible = false;
            xtraTabPgDocGoodsReturn.PageVisible = false;
            xtraTabPgDocPurchaseInvoice.PageVisible = false;
            xtraTabPgDocPurchaseOrder.PageVisible = false;
            xtraTabPgDocRequestQuotation.PageVisible = false;
            xtraTabPgDocAPPayment.PageVisible = false;
            xtraTabPageDocSupplierCsgn.PageVisible = false;
            xtraTabPgMasAccount.PageVisible = false;
            xtraTabPgMasAccType.PageVisible = false;
            xtraTabPgMasArea.PageVisible = false;
            xtraTabPgMasAssetLink.PageVisible = false;
            xtraTabPgMasMember.PageVisible = false;
            xtraTabPgMasMemberType.PageVisible = false;
            xtraTabPgMasRace.PageVisible = false;
            xtraTabPgMasCNType.PageVisible = false;
            xtraTabPgMasCreditor.PageVisible = false;
            xtraTabPgMasCreditorType.PageVisible = false;
            xtraTabPgMasCurrency.PageVisible = false;
            xtraTabPgMasDebtor.PageVisible = false;
            xtraTabPgMasDebtorType.PageVisible = false;
            xtraTabPgMasDept.PageVisible = false;
            xtraTabPgMasDisplayTerm.PageVisible = false;
            xtraTabPgMasDNType.PageVisible = false;
            xtraTabPgMasDocNoFormat.PageVisible = false;
            xtraTabPgMasFontStyle.PageVisible = false;
            xtraTabPgMasFooter.PageVisible = false;
            xtraTabPgMasItem.PageVisible = false;
            xtraTabPgMasItemBrand.PageVisible = false;
            xtraTabPgMasItemGroup.PageVisible = false;
            xtraTabPgMasItemModel.PageVisible = false;
            xtraTabPgMasItemSerialNumber.PageVisible = false;
            xtraTabPgMasItemType.PageVisible = false;
            xtraTabPgMasPackage.PageVisible = false;
            xtraTabPgMasJournalType.PageVisible = false;
            xtraTabPgMasLocation.PageVisible = false;
            xtraTabPgMasPaymentMethod.PageVisible = false;
            xtraTabPgMasPostingAccGroup.PageVisible = false;
            xtraTabPgMasPriceCategory.PageVisible = false;
            xtraTabPgMasProject.PageVisible = false;
            xtraTabPgMasPurchaseAgent.PageVisible = false;
            xtraTabPgMasSalesAgent.PageVisible = false;
            xtraTabPgMasShippingMethod.PageVisible = false;
            xtraTabPgMasTaxType.PageVisible = false;
            xtraTabPgMasWithholdingTax.PageVisible = false;
            xtraTabPgMasUsers.PageVisible = false;
            xtraTabPgMasUserAccessRight.PageVisible = false;
            xtraTabPgMasUserGroup.PageVisible = false;
            xtraTabPgMasItemLocationPrice.PageVisible = false;
            xtraTabPgMasItemCurrencyPrice.PageVisible = false;
        }

        #endregion

        #region FormatGridColumn

        /// <summary>
        /// Pairs each field name with a display format kind (Date, DateTime, Currency, CurrencyRate
        /// or Percent) on a helper built from myDBSetting. It then passes this form to
        /// InitControls, after every pair has been added.
        /// </summary>
        private void FormatGridColumn()
        {
            FormControlUtil controlUtil = new FormControlUtil(myDBSetting, false);

            controlUtil.AddField("DocDate", "Date");
            // Exchange, tax and bank rates share the CurrencyRate kind, which is kept separate
            // from the Currency kind used for amounts.
            controlUtil.AddField("CurrencyRate", "CurrencyRate");
            controlUtil.AddField("ToDebtorRate", "CurrencyRate");
            controlUtil.AddField("ToHomeRate", "CurrencyRate");
            controlUtil.AddField("RevalueRate", "CurrencyRate");
            controlUtil.AddField("ToCreditorRate", "CurrencyRate");
            controlUtil.AddField("ToDepositRate", "CurrencyRate");
            controlUtil.AddField("BankBuyRate", "CurrencyRate");
            controlUtil.AddField("BankSellRate", "CurrencyRate");
            controlUtil.AddField("TaxRate", "CurrencyRate");
            controlUtil.AddField("WithholdingTaxRate", "CurrencyRate");
            controlUtil.AddField("TotalPayment", "Currency");
            controlUtil.AddField("Total", "Currency");
            controlUtil.AddField("LocalTotal", "Currency");
            controlUtil.AddField("Tax", "Currency");
            controlUtil.AddField("WithholdingTax", "Currency");
            controlUtil.AddField("LocalTax", "Currency");
            controlUtil.AddField("NetTotal", "Currency");
            controlUtil.AddField("LocalNetTotal", "Currency");
            controlUtil.AddField("ExTax", "Currency");
            controlUtil.AddField("LocalExTax", "Currency");
            controlUtil.AddField("TotalCR", "Currency");
            controlUtil.AddField("TotalDR", "Currency");
            controlUtil.AddField("Outstanding", "Currency");
            controlUtil.AddField("LocalTotal2", "Currency");
            controlUtil.AddField("PaymentAmt", "Currency");
            controlUtil.AddField("LocalPaymentAmt", "Currency");
            controlUtil.AddField("Total2", "Currency");
            controlUtil.AddField("ForfeitedAmt", "Currency");
            controlUtil.AddField("TransferedAmt", "Currency");
            controlUtil.AddField("ARLocalNetTotal", "Currency");
            controlUtil.AddField("APLocalNetTotal", "Currency");
            controlUtil.AddField("ARKnockOffAmt", "Currency");
            controlUtil.AddField("APKnockOffAmt", "Currency");
            controlUtil.AddField("CreditLimit", "Currency");
            controlUtil.AddField("OverdueLimit", "Currency");
            controlUtil.AddField("CreditLimit", "Currency");
            controlUtil.AddField("ODLimit", "Currency");
            controlUtil.AddField("KnockOffAmt", "Currency");
            controlUtil.AddField("LocalUnappliedAmount", "Currency");
            controlUtil.AddField("RefundAmt", "Currency");
            controlUtil.AddField("TotalRevalueGainLoss", "Currency");
            controlUtil.AddField("HandOverDate", "Date");
            // LastModified and CreatedTimeStamp use the DateTime kind, while the other date fields
            // use Date.
            controlUtil.AddField("LastModified", "DateTime");
            controlUtil.AddField("CreatedTimeStamp", "DateTime");
            controlUtil.AddField("DueDate", "Date");
            controlUtil.AddField("AgingDate", "Date");
            controlUtil.AddField("ForecastDueDate", "Date");
            controlUtil.AddField("ForfeitedDate", "Date");
            controlUtil.AddField("RefundDate", "Date");
            controlUtil.AddField("ForecastDueDate", "Date");
            controlUtil.AddField("ExpiryDate", "Date");
            // Discount and bank charge percentages are the only fields given the Percent kind.
            controlUtil.AddField("DiscountPercent", "Percent");
            controlUtil.AddField("BankChargePercent", "Percent");
            controlUtil.AddField("CancelledDocTotal", "Currency");
            controlUtil.AddField("UncancelledDocTotal", "Currency");
            
            controlUtil.InitControls(this);
        }

        #endregion
    }
}
